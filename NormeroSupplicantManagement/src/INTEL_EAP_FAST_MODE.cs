/*
 * Provisioning and authentication phases numbered 1 to 3; zero, eFastModeUnkown, is the default.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_EAP_FAST_MODE
    {
        eFastModeUnkown = 0,
        eFastUnauthenticatedProvisioning,
        eFastAuthenticatedProvisioning,
        eFastAuthenticating
    }
}
