/*
 * Band preference choices numbered 0 to 8; zero is unknown and eAutoBand is eight.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_BAND_PREFERENCE
    {
        eUnknownBandPref = 0,
        e11aOnly,
        e11bOnly,
        e11gOnly,
        e11a_11g,
        e11b_11g,
        e11aOver11b,
        e11bOver11a,
        eAutoBand
    }
}
