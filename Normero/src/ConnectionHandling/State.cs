/*
 * Names connection, login, logout, registration, update, message and profile-update states in one
 * enum.
 */
namespace Normero.ConnectionHandling
{
	public enum State
	{
		/// <summary>
		/// Values are implicit, from zero in declaration order, so reordering renumbers later
		/// members.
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
		RegistrationUnknown,
		RegistrationComplete,
		RegistrationPending,
		RegistrationFailed,
		RegistrationException,
		SoftwareUpdateAvailable,
		MessageToDisplay,
		URLToDisplay,
		UpdateProfileFailed,
		UpdateProfileCompleted,
		UpdateProfileNothing,
		UpdateProfileProgress
	}
}
