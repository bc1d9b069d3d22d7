/*
 * Access modes, memory at 1 and I/O at 2; zero is unknown.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_MEMORY_MODE
    {
        eUnknownMemoryMode = 0,
        eMemoryMode,
        eIOMode
    }
}
