/*
 * Band indices from zero, one below INTEL_BAND_TYPE's values; INTEL_VOW_MAX_BANDS is three.
 */
namespace Normero.SupplicantManagement
{
    public enum  INTEL_VOW_BAND_TYPE
    {
        INTEL_VOW_24GHZ_BAND,
        INTEL_VOW_52GHZ_BAND,
        INTEL_VOW_MIXED_BAND,
        INTEL_VOW_MAX_BANDS
    }
}
