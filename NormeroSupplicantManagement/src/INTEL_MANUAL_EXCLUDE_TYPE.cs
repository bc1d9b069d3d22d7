/*
 * Exclusion sources sit on separate bits, 1 and 65536 (bit 16), so both can be combined.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_MANUAL_EXCLUDE_TYPE
    {
        eUnknownManualExcludeType = 0,
        eUserExcluded = 1,
        eItExcluded = 65536
    }
}
