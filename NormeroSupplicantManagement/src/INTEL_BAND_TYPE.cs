/*
 * Band kinds; zero is unknown, then two single bands and mixed, numbered 1 to 3.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_BAND_TYPE
    {
        eUnknownBandType = 0,
        e24_GHZ,
        e52_GHZ,
        eMixed_BandType
    }
}
