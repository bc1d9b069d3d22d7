/*
 * Eleven states numbered 0 to 10 in declaration order, unlike the spaced blocks of
 * INTEL_802_1X_STATUS; the default is eAuthStateUnknown.
 */
namespace Normero.SupplicantManagement
{
  public enum INTEL_802_1X_STATE
  {
    eAuthStateUnknown,
    eAuthStateStopped,
    eAuthStateStarted,
    eAuthStateLinkUp,
    eAuthStateLinkDown,
    eAuthStateConnecting,
    eAuthStateAuthenticating,
    eAuthStateAuthenticated,
    eAuthStateReauthenticating,
    eAuthStateUnauthenticated,
    eAuthStateNotRequired
  };
}
