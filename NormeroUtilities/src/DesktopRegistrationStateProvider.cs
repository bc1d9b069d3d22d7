/*
 * Keeps the registration state per user as a DWORD under the Hotspot registry key. Reading
 * tolerates missing or odd data. A missing value or any exception yields Unknown, and a value of
 * any other registry kind counts as Complete.
 */
using Microsoft.Win32;

namespace Normero.Utilities
{
	public class DesktopRegistrationStateProvider : IRegistrationStateProvider
	{
		public RegistrationState Retrieve()
		{
			RegistrationState result = ReadFromRegistry();
			return result;
		}

		public void Save(RegistrationState registrationState)
		{
			SaveToRegistry(registrationState);
		}

		private RegistrationState ReadFromRegistry()
		{
			RegistrationState result = RegistrationState.Unknown;

			RegistryKey hotspotKey = Registry.CurrentUser.OpenSubKey(RegistryConstants.Normero.keyHotspot, false);

			// The try also covers a missing subkey: hotspotKey is then null, GetValue throws, and
			// the empty catch leaves the result at Unknown.
			try
			{
				object registrationObject = hotspotKey.GetValue(RegistryConstants.Normero.valueRegistration);
				if ( registrationObject != null )
				{
					// We expect a DWord registration value.
					if ( hotspotKey.GetValueKind( RegistryConstants.Normero.valueRegistration ) == RegistryValueKind.DWord )
						result = (RegistrationState)registrationObject;
					else
						result = RegistrationState.Complete;
				}
			}
			catch
			{ }

			return result;
		}

		private void SaveToRegistry(RegistrationState registrationState)
		{
			RegistryKey hotspotKey = Registry.CurrentUser.CreateSubKey(RegistryConstants.Normero.keyHotspot);

			// CreateSubKey opens the key, or creates it when missing, so saving works before
			// anything has been stored.
			hotspotKey.SetValue(RegistryConstants.Normero.valueRegistration, registrationState, RegistryValueKind.DWord);
		}
	}
}
