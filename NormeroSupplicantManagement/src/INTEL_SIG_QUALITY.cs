/*
 * Signal quality values rise from ePoor at 3 to eExcellent at 7; zero is unknown.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_SIG_QUALITY
    {
        eUnknownQuality = 0,
        eNotConnected,
        eOutOfRange,
        ePoor,
        eFair,
        eGood,
        eVeryGood,
        eExcellent
    }
}
