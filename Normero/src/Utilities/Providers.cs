/*
 * Declares provider interfaces for persisted values (key bytes, registration state, UUID), for
 * model name and license data, for an app-up authorization check, and for external connect and
 * disconnect notices, plus their result enums.
 */
using System;

namespace Normero.Utilities
{
	public interface IKeyProvider
	{
		byte[] Create();
		byte[] Retrieve();
		void Save(byte[] keyBytes);
	}

	/// <summary>
	/// FAILURE alone is negative; SUCCESS is zero and other codes run from one to nine.
	/// </summary>
	public enum IntelAppUpCode
	{
		FAILURE = -1,
		SUCCESS = 0,
		NOT_INITIALIZED = 1,
		NOT_AVAILABLE = 2,
		INCOMPATIBLE_VERSION = 3,
		ERR_DATA_TOO_BIG = 4,
		AUTHORIZED = 5,
		NOT_AUTHORIZED = 6,
		AUTHORIZATION_EXPIRED = 7,
		NO_APP_BEGIN_EVENT = 8,
		TIMEOUT = 9
	}

	public interface IIntelAppUp
	{
		bool Enabled { get;	}
		int Debug { get; }
		IntelAppUpCode GetAuthStatus(bool Robust, int NumberOfRetries);
	}

	public interface IRegistrationStateProvider
	{
		RegistrationState Retrieve();
		void Save(RegistrationState registrationState);
	}

    public interface IUUIDProvider
    {
        Guid Create(Normero.VendorCustomization.IVendorLicense vendorLicense);
        Guid Retrieve();
        void Save(Guid uuid);
    }

	public interface IModelNameProvider
	{
        string ModelName { get; }
    }

    public interface ILicenseProvider
    {
        string PlatformName { get; }
        uint[] License { get; }
    }

    /// <summary>
    /// Unknown is zero, so an unset RegistrationState defaults to Unknown.
    /// </summary>
    public enum RegistrationState
	{
		Unknown,
		Pending,
		Complete
	}

	public interface IExternalNotificationProvider
	{
		void IndicateConnected();
		void IndicateDisconnected();
	}
}
