namespace Normero.Utilities
{
	/// <summary>
	/// Persisted form of registration progress. Failure states are not stored.
	/// </summary>
	public enum RegistrationState
	{
		Unknown,
		Pending,
		Complete
	} // RegistrationState

	/// <summary>
	/// Summary description for IRegistrationStateProvider.
	/// </summary>
	public interface IRegistrationStateProvider
	{
		RegistrationState Retrieve();
		void Save(RegistrationState registrationState);
	} // IRegistrationStateProvider
} // Normero.Utilities
