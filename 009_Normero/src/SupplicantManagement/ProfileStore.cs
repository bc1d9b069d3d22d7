using System;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using Normero.Networking;

namespace Normero.SupplicantManagement
{
	/// <summary>
	/// Persists wireless profiles as XML in the same application data folder as Settings.
	/// Subclasses supply Encrypt and Decrypt for the stored keys.
	/// </summary>
	public abstract class ProfileStore
	{
		private const string profileFileName = "profiles.xml";
		private const string addedProfilesFileName = "added.xml";
		private const string subfolderName = "Normero";

		private static string profileFilePathname;
		private static string addedProfilesFilePathname;

		#region constructor
		static ProfileStore()
		{
			string profileFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), subfolderName);
			if (!Directory.Exists(profileFolderPath))
			{
				Directory.CreateDirectory(profileFolderPath);
			}
			profileFilePathname = Path.Combine(profileFolderPath, profileFileName);
			addedProfilesFilePathname = Path.Combine(profileFolderPath, addedProfilesFileName);
		}
		#endregion

		#region reading

		/// <summary>
		/// Read the profiles from the file, set the Plaintext property in the profile as appropriate.
		/// </summary>
		/// <returns>A profile list that contains the profiles read from the profiles file.</returns>
		public ProfileList ReadProfiles()
		{
			// The true argument and SortWildProfiles apply only to the main profile list, not to
			// added networks.
			ProfileList profiles = new ProfileList(true);
			ReadProfileList(profileFilePathname, profiles);
			profiles.SortWildProfiles();
			return profiles;
		} // LoadProfiles()

		/// <summary>
		/// Read the profiles from the file, set the Plaintext property in the profile as appropriate.
		/// </summary>
		/// <returns>A profile list that contains the profiles read from the added networks file.</returns>
		public ProfileList ReadAddedNetworks()
		{
			ProfileList profiles = new ProfileList();
			ReadProfileList(addedProfilesFilePathname, profiles);
			return profiles;
		} // LoadAddedNetworks()

		/// <summary>
		/// Any failure, including a missing file or a key that will not decrypt, empties the whole
		/// list rather than keeping the profiles read so far.
		/// </summary>
		private void ReadProfileList(string pathname, ICollection<WirelessNetworkProfile> profiles)
		{
			XmlDocument profilesDoc = new XmlDocument();
			try
			{
				profilesDoc.Load(pathname);
				XmlNode topNode = profilesDoc.SelectSingleNode("/profile");

				foreach (XmlNode node in topNode.ChildNodes)
				{
					WirelessNetworkProfile wnp = new WirelessNetworkProfile();
					// Expects the encoded SSID form written by ToEncodedString. ReadableSSID is
					// written for people and never read back.
					wnp.SSID = new SSID(node["ssid"].InnerText.Trim());
					wnp.Priority = Int32.Parse(node["priority"].InnerText.Trim());

					// override defaults?
					wnp.HiddenSSID = !(node["hidden"] == null);
					wnp.Personal = !(node["personal"] == null);

					// set security options and key if applicable
					XmlElement wepKeyElement = node["wep_key0"];
					XmlElement pskElement = node["psk"];
					if (wepKeyElement != null)
					{
						wnp.Security.Add(Security.Type.WEP);
						wnp.Key = Decrypt(Convert.FromBase64String(wepKeyElement.InnerText.Trim()));
					}
					else if (pskElement != null)
					{
						try
						{
							// Files without SecurityType, or with an unparsable one, fall back to
							// WPAPSKAll.
							wnp.Security.Add(Security.ParseType(node["SecurityType"].InnerText.Trim()));
						}
						catch
						{
							// imports from legacy format of file - implies WPA/PSK all since we can't tell WPA from WPA2
							wnp.Security.Add(Security.Type.WPAPSKAll);
						}
						wnp.Key = Decrypt(Convert.FromBase64String(pskElement.InnerText.Trim()));
					}
					else
					{
						wnp.Security.Add(Security.Type.None);
					}

					profiles.Add(wnp);
				}
			}
			catch
			{
				// something bad happened
				profiles.Clear();
			}
		} // ReadProfileList

		#endregion

		#region writing

		/// <summary>
		/// Save the profiles in the list to the profile file.
		/// </summary>
		/// <param name="profiles">A list of profiles.</param>
		public void SaveAddedNetworks(ProfileList profiles)
		{
			WriteProfileList(profiles, addedProfilesFilePathname);
		} // SaveAddedNetworks()

		/// <summary>
		/// Imports plain XML with keys in hex and stores them encrypted through SaveProfiles.
		/// Setting XmlResolver to null stops external entities from resolving.
		/// </summary>
		public void SaveProfiles(Stream profileDataStream)
		{
			List<WirelessNetworkProfile> profiles = new List<WirelessNetworkProfile>();
			XmlDocument xmlSettings = new XmlDocument();
			xmlSettings.XmlResolver = null;
			xmlSettings.Load(profileDataStream);
			XmlNode topNode = xmlSettings.SelectSingleNode("/profile");
			foreach (XmlNode node in topNode.ChildNodes)
			{
				try
				{
					WirelessNetworkProfile wnp = new WirelessNetworkProfile();
					wnp.Priority = Int32.Parse(node["priority"].InnerText.Trim());
					XmlAttribute any = node.Attributes["type"];
					// An "any" entry matches every SSID through "%", is open, and skips hidden,
					// personal and key elements.
					if (any != null && any.Value.Equals("any"))
					{
						wnp.SSID = new SSID("%");
						wnp.Security.Add(Security.Type.None);
					}
					else
					{
						wnp.SSID = new SSID(node["ssid"].InnerText.Trim());

						// override defaults?
						wnp.HiddenSSID = !(node["hidden"] == null);
						wnp.Personal = !(node["personal"] == null);

						// BEGIN - add wep keys for minidoc here
						XmlElement wepKeyElement = node["wep_key0"];
						XmlElement pskElement = node["psk"];
						if (wepKeyElement != null)
						{
							wnp.Security.Add(Security.Type.WEP);
							wnp.Key = ParseHexString(wepKeyElement.InnerText.Trim());
						}
						else if (pskElement != null)
						{
							wnp.Security.Add(Security.Type.WPAPSKAll);
							// key is in hex string format - psk is actually 32 bytes
							wnp.Key = ParseHexString(pskElement.InnerText.Trim());
						}
						else
						{
							wnp.Security.Add(Security.Type.None);
						}
					} // not "any" ssid
					
					// Only entries that parse are added. A bad entry is dropped without error, so
					// the saved list replaces the old one even if it is shorter.
					profiles.Add(wnp);
				}
				catch
				{
				} // something bad happened

			}
			SaveProfiles(profiles);
		} // SaveProfiles()

		/// <summary>
		/// Save the profiles in the list to the profile file.
		/// </summary>
		/// <param name="profiles">A list of profiles.</param>
		public void SaveProfiles(ICollection<WirelessNetworkProfile> profiles)
		{
			// Writes to a temp file first so the live file is replaced only after a complete write
			// succeeds.
			string profileTempFilePathname = Path.GetTempFileName();

			WriteProfileList(profiles, profileTempFilePathname);

			string profileBackupFilePathname = String.Format("{0}.bak", profileFilePathname);
			try
			{
				// delete old backup, save prefs to new backup
				if (File.Exists(profileBackupFilePathname))
				{
					File.Delete(profileBackupFilePathname);
				}
				if (File.Exists(profileFilePathname))
				{
					// The current file is kept as .bak until the move succeeds, then deleted.
					File.Move(profileFilePathname, profileBackupFilePathname);
				}

				// finally, move the temp one to the real one
				File.Move(profileTempFilePathname, profileFilePathname);

				// delete the new backup
				if (File.Exists(profileBackupFilePathname))
				{
					File.Delete(profileBackupFilePathname);
				}
			}
			catch (Exception e)
			{
				// error - restore backup if exists from the new one
				if (File.Exists(profileBackupFilePathname))
				{
					// Restores the previous profiles when the swap fails. If the failure came
					// after the live file was moved, the live file is empty and this puts the old
					// one back.
					File.Move(profileBackupFilePathname, profileFilePathname);
				}
				throw new ApplicationException(String.Format("Error while saving profiles:  {0}", e.Message));
			}
		} // SaveProfiles()

		/// <summary>
		/// Two hex characters make one byte, e.g. "0aFF" gives {0x0A, 0xFF}. An odd trailing
		/// character is ignored, and an empty string gives an empty key.
		/// </summary>
		private byte[] ParseHexString(string hexString)
		{
			// must result in number of bytes - each pair of hex chars => 1 byte
			int hexBytesCount = hexString.Length / 2;
			byte[] key = new byte[hexBytesCount];

			for (int i = 0; i < hexBytesCount; i++)
			{
				// index i represents char offset in xml - every 2 chars in xml is one key byte
				try
				{
					key[i] = Byte.Parse(hexString.Substring(i * 2, 2), NumberStyles.HexNumber);
				}
				catch (Exception e)
				{
					throw new ApplicationException(String.Format("Error parsing hex key string:  {0}", e.Message));
				}
			}
			return key;
		}

		private void WriteProfileList(ICollection<WirelessNetworkProfile> profiles, string outputFileName)
		{
			XmlWriterSettings xmlSettings = new XmlWriterSettings();
			xmlSettings.Indent = true;
			xmlSettings.IndentChars = "\t";
			XmlWriter xmlWriter = XmlWriter.Create(outputFileName, xmlSettings);
			xmlWriter.WriteStartDocument();

			xmlWriter.WriteStartElement("profile");
			foreach (WirelessNetworkProfile wnp in profiles)
			{
				xmlWriter.WriteStartElement("network");
				xmlWriter.WriteElementString("ssid", wnp.SSID.ToEncodedString());
				xmlWriter.WriteElementString("ReadableSSID", wnp.SSID.ToString());
				xmlWriter.WriteElementString("priority", wnp.Priority.ToString());

				// write non-default settings only
				if (wnp.HiddenSSID) { xmlWriter.WriteElementString("hidden", null); }
				// Written as empty elements. The reader tests for presence, not content.
				if (wnp.Personal) { xmlWriter.WriteElementString("personal", null); }

				if (wnp.Security.Contains(Security.Type.WEP))
				{
					xmlWriter.WriteElementString("wep_key0", EncryptAndEncodeKey(wnp.Key));
					xmlWriter.WriteElementString("wep_tx_keyidx", "0");
				}
				else if (wnp.Security.Contains(Security.Type.WPAPSKAll))
				{
					xmlWriter.WriteElementString("SecurityType", wnp.Security.TypeToString());
					xmlWriter.WriteElementString("psk", EncryptAndEncodeKey(wnp.Key));
				}

				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteEndElement();

			xmlWriter.WriteEndDocument();
			xmlWriter.Close();
		}

		private string EncryptAndEncodeKey(byte[] key)
		{
			return Convert.ToBase64String(Encrypt(key));
		}

		#endregion

		#region encryption

		protected abstract byte[] Encrypt(byte[] data);

		protected abstract byte[] Decrypt(byte[] data);

		#endregion
	} // ProfileStore
} // Normero.SupplicantManagement
