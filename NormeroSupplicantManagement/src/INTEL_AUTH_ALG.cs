/*
 * Authentication methods numbered 0 to 7, where zero, the default, is eNoAuth.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_AUTH_ALG
    {
        eNoAuth = 0,
        eMd5,
        eLeap,
        eTls,
        eTtls,
        ePeap,
        eEapSim,
        eEapFast
    }
}
