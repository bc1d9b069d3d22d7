/*
 * Off is zero and on is one; eMixedModeMax, two, counts the real settings.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_MIXED_MODE
    {
        eMixedModeOff = 0,
        eMixedModeOn,
        eMixedModeMax
    }
}
