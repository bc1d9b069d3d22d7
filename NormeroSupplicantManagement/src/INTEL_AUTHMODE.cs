/*
 * Authentication modes numbered 0 to 7; zero marks an unknown mode.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_AUTHMODE
    {
        eUnknownAuth = 0,
        eOpen,
        eShared,
        eWpa,
        eWpa_Psk,
        eRsn,
        eRsn_Psk,
        eCcx,
    }
}
