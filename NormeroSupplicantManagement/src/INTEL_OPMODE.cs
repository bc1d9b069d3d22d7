/*
 * Operating modes, eBss at 1 and eIbss at 2; zero marks an unknown mode.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_OPMODE
    {
        eUnknownMode = 0,
        eBss,
        eIbss
    }
}
