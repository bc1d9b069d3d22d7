/*
 * Challenge kinds numbered 0 to 2; zero, the default, is eChallengeNone.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_DOT1X_CHALLENGE_TYPE
    {
        eChallengeNone = 0,
        eChallengeReenter,
        eChallengeImport
    }
}
