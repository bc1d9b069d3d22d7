/*
 * Two preamble settings: auto, the zero default, and long at one.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_PREAMBLE_MODE
    {
        ePreambleModeAuto = 0,
        ePreambleModeLong
    };
}
