using System;
using Normero.VendorCustomization;

namespace Normero.Utilities
{
	/// <summary>
	/// Identifies the device.
	/// </summary>
	public class DeviceIdentity {
		private Guid uuid;
		public Guid UUID { get { return uuid; } }

		private byte[] key = null;
		public byte[] Key { get { return key; } }
		
		private RegistrationState registrationState;
		public RegistrationState RegistrationState { get { return registrationState; } }
		
		private IUUIDProvider uuidProvider;
		public string ModelName { get { return modelNameProvider.ModelName; } }
		private IKeyProvider keyProvider;
		private IRegistrationStateProvider registrationStateProvider;
		private IModelNameProvider modelNameProvider;

		/// <summary>
		/// Read back as if it were an empty UUID, so a stored value equal to it makes a new UUID.
		/// </summary>
		static readonly Guid badGUID = new Guid("9ce8432e-76b8-f689-cdcd-c30ecbd25d3d");
		
		public DeviceIdentity(IUUIDProvider uuidProvider, IKeyProvider keyProvider, IRegistrationStateProvider registrationStateProvider, 
			IModelNameProvider modelNameProvider, IVendorLicense vendorLicense) {
			
			this.uuidProvider = uuidProvider;
			this.keyProvider = keyProvider;
			this.registrationStateProvider = registrationStateProvider;
			this.modelNameProvider = modelNameProvider;

			// The UUID is read in its own try, so if its read throws the key and state are
			// still read.
			try {
				uuid = uuidProvider.Retrieve();
			} catch (Exception) {
				// Ignoring this error and falling back to creating a UUID
			}
			try {
				key = keyProvider.Retrieve();
				registrationState = registrationStateProvider.Retrieve();
			} catch (Exception) {
				// Ignoring this error and falling back to creating a UUID
			}

			// the IUUIDProvider seems to be generating 9ce8432e-76b8-f689-cdcd-c30ecbd25d3d instead of empty
			// the app handles a failure to read this value in a way that works with 
			// earlier builds with this value written to EmptyUUID, set it empty here.
			// can't set it empty in the registry/node because older builds would overwrite it with the garbage
			if ( uuid == badGUID ) {
				uuid = Guid.Empty;
			}
			if (uuid == Guid.Empty) {
				// The new UUID is saved at once so the next start reads it instead of creating
				// another.
				uuid = uuidProvider.Create( vendorLicense );
				uuidProvider.Save( uuid );
			}  
			
			// A key the provider returns is kept as is; only a missing key is replaced and saved.
			if (key == null) {
				key = keyProvider.Create();
				keyProvider.Save(key);
			}
		}
		
		public void CreateNewKey() {
			key = keyProvider.Create();
			keyProvider.Save(key);
			// A new key clears the stored registration state, which must be saved along with it.
			this.SaveRegistrationState(Utilities.RegistrationState.Unknown);
			Settings.ResetRegistrationMessage();
		}
		
		public void SaveRegistrationState(RegistrationState registrationState) {
			this.registrationState = registrationState;
			registrationStateProvider.Save(registrationState);
		}


	}
}
