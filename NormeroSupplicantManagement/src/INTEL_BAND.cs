/*
 * Radio standards by letter, numbered 1 to 3; zero stands for unknown.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_BAND
    {
        eUnknownBand = 0,
        e802_11a,
        e802_11b,
        e802_11g
    }
}
