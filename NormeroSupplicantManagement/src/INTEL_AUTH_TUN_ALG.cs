/*
 * Tunnelled inner methods numbered 0 to 7; zero, eNoTun, is the default.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_AUTH_TUN_ALG
    {
        eNoTun = 0,
        eChapTun,
        eMd5Tun,
        eMsChapTun,
        eMsChapV2Tun,
        ePapTun,
        eGtcTun,
        eTlsTun
    }
}
