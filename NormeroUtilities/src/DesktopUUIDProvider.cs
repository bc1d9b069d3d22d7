/*
 * Derives a UUID for this user on this machine from the current user's SID and the machine's
 * cryptography MachineGuid, keyed by the vendor license for the detected platform, and logs the
 * inputs. Create builds the input bytes as the SID's binary form followed by the GUID's bytes. It
 * passes them, with the license words, to ConnectWrapper.GenerateUUID. Retrieve and Save keep a
 * UUID as a string value under the current user's Common key.
 */
using Normero.ConnectionHandling;
using Normero.VendorCustomization;

using System;
using System.Security.Principal;
using System.Text;

using Microsoft.Win32;

namespace Normero.Utilities
{
	public class DesktopUUIDProvider : IUUIDProvider
	{
		#region IUUIDProvider Members

		public Guid Create(IVendorLicense vendorLicense)
		{
			Guid machineGuid;
			SecurityIdentifier sid;
			try { sid = WindowsIdentity.GetCurrent().User; }
			// Where the platform gives no SID (Mono), the Unix user's: S-1-22-1-<uid>; Mono's Token is the uid.
			catch (NotImplementedException) { sid = new SecurityIdentifier("S-1-22-1-" + WindowsIdentity.GetCurrent().Token); }

			// Assemble the input data
			byte[] inputData;

			// Get SID and MachineGUID
			DesktopLicenseProvider licenseProvider = new DesktopLicenseProvider(vendorLicense);

			// Kept as text so the log shows what the registry held, even when parsing it fails.
			string rawMachineGuid = "";

			try
			{
				RegistryKey machineKey = Registry.LocalMachine.OpenSubKey(RegistryConstants.Microsoft.keyCryptography);

				rawMachineGuid = (string)machineKey.GetValue(RegistryConstants.Microsoft.valueMachineGUID);

				machineGuid = new Guid(rawMachineGuid);

				if (machineGuid.Equals(Guid.Empty))
				{
					throw new Exception("Machine GUID is empty");
				}
			}
			catch (Exception)
			{
				// Failing to open, read or parse the value, or finding an empty GUID, all fall
				// back to Guid.Empty, so the input still has its GUID part.
				machineGuid = Guid.Empty;
			}
			
			// Example: a SID with five subauthorities is 28 bytes, so with 16 GUID bytes the
			// buffer is 44 bytes and the GUID starts at offset 28.
			inputData = new byte[sid.BinaryLength + machineGuid.ToByteArray().Length];

			sid.GetBinaryForm(inputData, 0);
			machineGuid.ToByteArray().CopyTo(inputData, sid.BinaryLength);

			// Get the UUID
			Guid uuid = ConnectWrapper.GenerateUUID(licenseProvider.License, inputData);

			// Builds a bracketed, comma-separated list of the license words in eight-digit
			// lowercase hex for the log; each License access asks the vendor license again.
			StringBuilder licenseHexStringBuilder = new StringBuilder("[", 80);
			int count = 0;
			foreach (uint k in licenseProvider.License) {
				licenseHexStringBuilder.Append(String.Format("Ox{0:x8}", k));
				if (++count < licenseProvider.License.Length)
					licenseHexStringBuilder.Append(",");
			}
			licenseHexStringBuilder.Append("]");
			Connect.Log(
				String.Format(
					"DesktopUUIDProvider.Create (Bug:21918) UUID:{0} RegistryMachineGuid:{1} SID:{2} License:{3}:{4}",
					uuid.ToString(),
					rawMachineGuid,
					sid.ToString(),
					licenseProvider.PlatformName,
					licenseHexStringBuilder));

			return uuid;
		}

		public Guid Retrieve()
		{
			Guid result = ReadFromRegistry();
			return result;
		}

		public void Save(Guid uuid)
		{
			SaveToRegistry(uuid);
		}

		private Guid ReadFromRegistry()
		{
			RegistryKey uuidKey = Registry.CurrentUser.OpenSubKey(RegistryConstants.Normero.keyCommon, false);
			// Expects a UUID saved earlier; a missing key, a missing value or a malformed string
			// makes this throw rather than return a default.
			string uuid = (string)uuidKey.GetValue(RegistryConstants.Normero.valueUUID);
			return new Guid(uuid);
		}

		private void SaveToRegistry(Guid uuid)
		{
			RegistryKey uuidKey = Registry.CurrentUser.CreateSubKey(RegistryConstants.Normero.keyCommon);
			uuidKey.SetValue(RegistryConstants.Normero.valueUUID, uuid.ToString(), RegistryValueKind.String);
		}

		#endregion
	}
}
