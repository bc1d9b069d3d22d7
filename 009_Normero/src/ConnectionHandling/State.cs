/*
 * Enumerates connection states and notices: disconnect reasons, connect progress, credential
 * needs, logout results, registration outcomes and server messages.
 */
using Normero.VendorCustomization;
using Normero.UserInterface;
using Normero.Utilities;
using Normero.Networking;
using Normero.SupplicantManagement;

namespace Normero.ConnectionHandling
{
	public enum State
	{
		/// <summary>
		/// Values number implicitly from zero in declared order, so inserting a member renumbers
		/// every later one.
		/// </summary>
		DisconnectedLoginFailed,
		DisconnectedNoCredentials,

		DisconnectedGeneralFailure,

		Connecting,
		Connected,
		ConnectionRejected,

		NeedUsername,
		NeedPassword,
		NeedBothUsernameAndPassword,
		LoggedIn,

		LoggingOut,
		LogoutSucceeded,
		LogoutFailed,

		// registration messages
		RegistrationUnknown,
		RegistrationComplete,
		RegistrationPending,
		RegistrationFailed,
		RegistrationException,

		SoftwareUpdateAvailable,
		MessageToDisplay,
		URLToDisplay
	} // State
} // Normero.ConnectionHandling
