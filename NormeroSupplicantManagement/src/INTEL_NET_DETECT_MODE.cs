/*
 * Detection modes numbered 1 to 3, with eNetDetectEither last; zero is unknown.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_NET_DETECT_MODE
    {
        eNetDetectUnknown = 0,
        eNetDetectOpen,
        eNetDetectProfile,
        eNetDetectEither
    }
}
