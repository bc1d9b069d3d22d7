/*
 * Creates keys through ConnectWrapper and stores them per Windows user under the Hotspot registry
 * key. Saving Base64-encodes the key bytes, turns that text into ASCII bytes, encrypts them with
 * DPAPI for the current user and writes them as a binary value. Reading undoes the same steps in
 * reverse order, so the two methods must change together.
 */
using Normero.ConnectionHandling;
using Microsoft.Win32;
using System;
using System.Text;
using System.Security.Principal;
using System.Security.Cryptography;

namespace Normero.Utilities
{
	public class DesktopKeyProvider : IKeyProvider
	{
		public byte[] Create()
		{
			return ConnectWrapper.CreateKey();
		}

		public byte[] Retrieve()
		{
			byte[] result = ReadFromRegistry();
			return result;
		}

		public void Save(byte[] keyBytes)
		{
			SaveToRegistry(keyBytes);
		}

		private byte[] ReadFromRegistry()
		{
			// Expects Save to have run first; without the subkey, OpenSubKey gives null and the
			// GetValue call on the next line throws.
			RegistryKey hotspotKey = Registry.CurrentUser.OpenSubKey(RegistryConstants.Normero.keyHotspot, false);
			byte[] protectedKeyBytes = (byte[])hotspotKey.GetValue(RegistryConstants.Normero.valueKey);
			// Only the same Windows user can decrypt this, because Protect used CurrentUser scope.
			byte[] unprotectedKeyBytes = ProtectedData.Unprotect(protectedKeyBytes, null, DataProtectionScope.CurrentUser);
			ASCIIEncoding encoding = new ASCIIEncoding();
			string encodedKeyString = encoding.GetString(unprotectedKeyBytes);
			byte[] result = Convert.FromBase64String(encodedKeyString);
			return result;
		}

		private void SaveToRegistry(byte[] keyBytes)
		{
			RegistryKey hotspotKey = Registry.CurrentUser.CreateSubKey(RegistryConstants.Normero.keyHotspot);
			
			string encodedKeyString = Convert.ToBase64String(keyBytes);
			ASCIIEncoding encoding = new ASCIIEncoding();
			byte[] unprotectedKeyBytes = encoding.GetBytes(encodedKeyString);
			byte[] protectedKeyBytes = ProtectedData.Protect(unprotectedKeyBytes, null, DataProtectionScope.CurrentUser);
			hotspotKey.SetValue(RegistryConstants.Normero.valueKey, protectedKeyBytes, RegistryValueKind.Binary);
		}
	}
}
