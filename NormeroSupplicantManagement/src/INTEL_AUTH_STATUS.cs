/*
 * Authentication progress states; zero is unknown and eAuthSuccess is the highest, at four.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_AUTH_STATUS
    {
        eUnknownAuthStatus = 0,
        eAuthDisconnected,
        eDuringAuth,
        eAuthFailure,
        eAuthSuccess
    }
}
