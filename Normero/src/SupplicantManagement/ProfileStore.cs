using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Globalization;
using Normero.Networking;

namespace Normero.SupplicantManagement
{
	/// <summary>
	/// Contains methods for reading and writing WLAN profile lists to and from the XML format
	/// used to store such lists.
	/// </summary>
	public abstract class ProfileStore
	{
		// Initialize the name of the profile store file.
		private const string addedProfilesFileName = "added.xml";

		// Initialize the subfolder name for file storage.
		private const string subfolderName = "Normero";

		// Stored pathname of added.xml.
		private static string addedProfilesFilePathname;

		/// <summary>
		/// Derived classes supply the cipher for stored keys; Decrypt must reverse it exactly.
		/// </summary>
		protected abstract byte[] Encrypt(byte[] data);

		/// <summary>
		/// Two hex digits per byte; an odd trailing character is dropped, so "ABC" gives one byte,
		/// 0xAB. An empty string gives an empty array.
		/// </summary>
		public static byte[] ParseHexString(string hexString)
		{
			int byteCount = hexString.Length / 2;
			byte[] bytes = new byte[byteCount];
			for (int i = 0; i < byteCount; i++)
			{
				try
				{
					bytes[i] = byte.Parse(
					  hexString.Substring(i * 2, 2),
					  NumberStyles.HexNumber);
				}
				catch (Exception ex)
				{
					// Invalid hex digits are reported as an ApplicationException that carries the
					// parse message.
					throw new ApplicationException(
					  "Error parsing hex key string:  " + ex.Message);
				}
			}
			return bytes;
		}

		protected abstract byte[] Decrypt(byte[] data);

		// Class constructor
		static ProfileStore()
		{
			// Get the common application data as the source for the settings file path.
			string addedProfilesFileFolder =
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), subfolderName);

			// Create the settings file directory, if it doesn't exist.
			if (!Directory.Exists(addedProfilesFileFolder))
				Directory.CreateDirectory(addedProfilesFileFolder);

			// Create the settings file path name.
			addedProfilesFilePathname = Path.Combine(addedProfilesFileFolder, addedProfilesFileName);
		}

		/// <summary>
		/// Reads the user-specified profiles from the XML file at the default path.
		/// </summary>
		public ProfileList ReadAddedNetworks()
		{
			ProfileList profiles = new ProfileList();
			// A missing or unreadable file gives an empty list, not an exception.
			ReadProfileList(addedProfilesFilePathname, profiles);
			return profiles;
		}

		/// <summary>
		/// Writes the specified profiles to the XML file at the default path.
		/// </summary>
		/// <param name="profiles"></param>
		public void SaveAddedNetworks(ProfileList profiles)
		{
			WriteProfileList(profiles, addedProfilesFilePathname);
		}

		/// <summary>
		/// All or nothing: any bad network entry clears every profile read so far.
		/// </summary>
		private void ReadProfileList(string pathname, ICollection<WirelessNetworkProfile> profiles)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;

			try
			{
				// Load the relative path specified by pathname.
				doc.Load(pathname);

				// Get the root "profile" element
				XmlNode prof = doc.SelectSingleNode("/profile");

				// Read all network elements into WirelessNetworkProfile objects
				foreach (XmlNode network in prof.ChildNodes)
				{
					// Create new profile object
					WirelessNetworkProfile profile = new WirelessNetworkProfile();

					// Read SSID, priority, hidden flag, personal flag, key and security type
					profile.SSID = new SSID(network["ssid"].InnerText.Trim());
					// Priority is required; a missing element throws and discards the whole list.
					profile.Priority = int.Parse(network["priority"].InnerText.Trim());
					// Hidden and personal are marked by whether the element is present, not by its
					// text.
					profile.HiddenSSID = network["hidden"] != null;
					profile.Personal = network["personal"] != null;

					XmlElement wep = network["wep_key0"];
					XmlElement psk = network["psk"];

					// Parse security and key fields
					if (wep != null)
					{
						// WEP takes precedence when an entry has both wep_key0 and psk.
						profile.Security.Add(Security.Type.WEP);
						profile.Key = Decrypt(System.Convert.FromBase64String(wep.InnerText.Trim()));	
					}
					else if (psk != null)
					{
						try
						{
							// A missing or unparsable SecurityType falls back to WPAPSKAll.
							profile.Security.Add(Security.ParseType(network["SecurityType"].InnerText.Trim()));
						}
						catch
						{
							profile.Security.Add(Security.Type.WPAPSKAll);
						}

						profile.Key = Decrypt(System.Convert.FromBase64String(psk.InnerText.Trim()));
					}
					else
					{
						// No key element means an open network, and Key is not set.
						profile.Security.Add(Security.Type.None);
					}

					// Add profile to list
					profiles.Add(profile);
				}
			}
			catch
			{
				// Clear the profile list because we had a problem reading it.
				profiles.Clear();
			}
		}

		/// <summary>
		/// Unlike SaveSettings, exceptions from writing reach the caller.
		/// </summary>
		private void WriteProfileList(ICollection<WirelessNetworkProfile> profiles,
			string outputFileName)
		{
			// Create XML writer settings
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";

			// Create XML writer.  If file does not exist, it will create it.
			XmlWriter writer = XmlWriter.Create(outputFileName, settings);

			// Start document
			writer.WriteStartDocument();

			// Open root element
			writer.WriteStartElement("profile");

			// Save profiles
			foreach (WirelessNetworkProfile profile in profiles)
			{
				// Open network element
				writer.WriteStartElement("network");

				// Save SSID, priority, hidden flag, personal flag, key and security type
				writer.WriteElementString("ssid", profile.SSID.ToEncodedString());
				// Written for people reading the file only; ReadProfileList reads the encoded ssid
				// element instead.
				writer.WriteElementString("ReadableSSID", profile.SSID.ToString());
				writer.WriteElementString("priority", profile.Priority.ToString());

				if (profile.HiddenSSID)
				{
					// An empty element used as a flag; only its presence is checked when reading.
					writer.WriteElementString("hidden", null);
				}

				if (profile.Personal)
				{
					writer.WriteElementString("personal", null);
				}

				if (profile.Security.Contains(Security.Type.WEP))
				{
					writer.WriteElementString("wep_key0", EncryptAndEncodeKey(profile.Key));
					// Written alongside the key; ReadProfileList does not read it back.
					writer.WriteElementString("wep_tx_keyidx", "0");
				}
				else if (profile.Security.Contains(Security.Type.WPAPSKAll))
				{
					// The psk branch depends on Contains returning true for WPAPSKAll; profiles
					// that match neither branch are saved with no key, and load back as open
					// networks.
					writer.WriteElementString("SecurityType", profile.Security.TypeToString());
					writer.WriteElementString("psk", EncryptAndEncodeKey(profile.Key));
				}

				// Close "network" element
				writer.WriteEndElement();
			}

			// Close root element
			writer.WriteEndElement();

			// Close document and release resources
			writer.WriteEndDocument();
			writer.Close();
		}

	private string EncryptAndEncodeKey(byte[] key)
	{
		return Convert.ToBase64String(Encrypt(key));
	}

	} // public abstract class ProfileStore
} // namespace Normero.SupplicantManagement
