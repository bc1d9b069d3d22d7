/*
 * Implements ISupplicantManager on top of a native wireless adapter API and its profile manager.
 * The constructor rejects API major versions below 11 and logs the adapters it finds. Later calls
 * fetch a fresh adapter list and use the first enabled adapter. Preferred-list changes open the
 * profile manager, save or delete one entry per item, and close it; Close is also called before a
 * save or delete failure is thrown. After adding profiles, the code may apply the first preferred
 * profile if no adapter is associated. The read paths turn native authentication and cipher values
 * into Security types on WirelessNetworkProfile.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;
using Normero.Networking;
using Normero.ConnectionHandling;

namespace Normero.SupplicantManagement
{
	/// <summary>
	/// SSID adapter for Intel ProSet
	/// </summary>
	class IntelPROSetManager : ISupplicantManager
	{
		/// <summary>
		/// Success code returned by the profile manager. Every CProfileMgr result here is compared
		/// against it, while IntelPROSetWrapper calls treat 0 as success.
		/// </summary>
		const int ProfileManagerSuccess = 275095; // PROSET_ERROR_CODES.PROFILE_MANAGER_SUCCESS;
		/// <summary>
		/// Compared against the high word of the API version read in the constructor.
		/// </summary>
		const int MinimumVersionSupported = 11;
		
		/// <summary>
		/// A nonzero status throws. Otherwise the native structure at the returned pointer is
		/// copied into a managed IntelAdapterList, whose count field gives the number of valid
		/// entries.
		/// </summary>
		private IntelPROSetWrapper.IntelAdapterList GetAdapterList()
		{
			IntPtr inPtr;
			uint ret = IntelPROSetWrapper.GetAdapterList(out inPtr);
			if (ret != 0)
			{
				throw new ApplicationException(String.Format("Unable to get wireless network interfaces.  Error code:  {0}", ret));
			}
			
			return (IntelPROSetWrapper.IntelAdapterList)Marshal.PtrToStructure(inPtr, typeof(IntelPROSetWrapper.IntelAdapterList));
		}

		private IntelPROSetWrapper.IntelAssociationInfo GetAssociationInfo(UInt32 hAdapter)
		{
			IntelPROSetWrapper.IntelAssociationInfo assocInfo = new IntelPROSetWrapper.IntelAssociationInfo();
			uint ret = IntelPROSetWrapper.GetAssociationInfo(hAdapter, out assocInfo);
			if (ret != 0)
			{
				throw new ApplicationException(String.Format("Unable to get wireless association info.  Error code:  {0}", ret));
			}
			return assocInfo;
		}

		/// <summary>
		/// Returns the first entry in list order that has bPROSetEnabled set, and throws when there
		/// is none, including for an empty list. Every single-adapter operation here goes through
		/// this method.
		/// </summary>
		private IntelPROSetWrapper.IntelAdapterListEntry GetFirstInterface()
		{
			IntelPROSetWrapper.IntelAdapterList adapterList = GetAdapterList();
			for (int i = 0; i < adapterList.count; ++i)
			{
				if (adapterList.adapter[i].bPROSetEnabled)
				{
					return adapterList.adapter[i];
				}
			}
			throw new ApplicationException("No Intel PROSet-enabled adapters.");
		}

		/// <summary>
		/// The radio state is checked before scanning, so a switched-off radio raises its own
		/// exception instead of a scan error. Every failure path throws.
		/// </summary>
		private IntelPROSetWrapper.IntelScanList GetCachedScanList(uint adapter)
		{
			uint ret;
			bool state;
			ret = IntelPROSetWrapper.GetHwRadioState(adapter, out state);
			if (ret != 0)
			{
				throw new ApplicationException(String.Format("Unable to get HW radio state when getting scan list.  Error code:  {0}", ret));
			}
			else if (!state)
			{
				throw new ApplicationException("HW radio disabled when getting scan list.");
			}
			
			IntPtr cachedScanList;
			ret = IntelPROSetWrapper.GetCachedScanList(adapter, out cachedScanList);
			if (ret != 0)
			{
				throw new ApplicationException(String.Format("Unable to get wireless network scan list.  Error code:  {0}", ret));
			}
			
			return (IntelPROSetWrapper.IntelScanList)Marshal.PtrToStructure(cachedScanList, typeof(IntelPROSetWrapper.IntelScanList));
		}
		
		private IntelPROSetWrapper.IntelWlanProfile GetCurrentProfile(uint adapter)
		{
			IntelPROSetWrapper.IntelWlanProfile currentProfile = new IntelPROSetWrapper.IntelWlanProfile();
			uint ret = IntelPROSetWrapper.GetCurrentProfile(adapter, out currentProfile);
			if (ret != 0)
			{
				throw new ApplicationException(String.Format("Unable to get current profile.  Error code:  {0}", ret));
			}
			return currentProfile;
		}
		
		/// <summary>
		/// Initialize the SSID adapter.
		/// </summary>
		public IntelPROSetManager()
		{
			UInt32 version;
			string versionString;
			uint major = 0, minor = 0;
			if (IntelPROSetWrapper.GetAPIVersion(out version) == 0)
			{
				// major version in the high word, minor version in the low word
				major = (version & 0xffff0000) >> 16;
				minor = version & 0x0000ffff;
				versionString = major.ToString() + "." + minor.ToString();
				
				// log version
				Normero.ConnectionHandling.Connect.Log("PROSET: API version " + versionString);
			}
			else
			{
				Normero.ConnectionHandling.Connect.Log("PROSET: failed to get API version");
				throw new ApplicationException("Failed to get PROSet API version.");
			}
			
			// assert connection manager version
			if (major < MinimumVersionSupported)
			{
				// versionString is always assigned at this point, because the only path that skips
				// its assignment throws first.
				throw new UnsupportedVersionException("Unsupported connection manager version", ToString(), versionString, MinimumVersionSupported.ToString());
			}
			
			// list adapters
			IntelPROSetWrapper.IntelAdapterList adapterList =
				GetAdapterList();
			
			Normero.ConnectionHandling.Connect.Log(String.Format("PROSET: found {0} adapters", adapterList.count));
			
			if (adapterList.count > 0)
			{
				// If the list has entries but none is enabled, GetFirstInterface throws here and
				// construction fails. A failed driver-version query is only logged.
				IntelPROSetWrapper.IntelAdapterListEntry adapter = GetFirstInterface();
				
				// get version from first adapter
				IntelPROSetWrapper.IntelVersionInfo verInfo;
				if (IntelPROSetWrapper.GetVersionInfo(adapter.hAdapter, out verInfo) == 0)
				{
					Normero.ConnectionHandling.Connect.Log("PROSET: first adapter has driver version " + verInfo.szDriverVersion);
				}
				else
				{
					Normero.ConnectionHandling.Connect.Log("PROSET: failed to get driver version");
				}
			}
		}

		/// <summary> See ISupplicantManager.cs
		/// </summary>
		public bool CanConnectDirectly { get { return false; } }
		
		/// <summary> See ISupplicantManager.cs
		/// </summary>
		public void AddToPreferredList(List<WirelessNetworkProfile> networks)
		{
			CProfileMgr pm = new CProfileMgr();
			int ret = pm.Open();
			if (ret != ProfileManagerSuccess)
			{
				throw new ApplicationException(String.Format("Failed to open profile manager to add profiles.  Error code: {0}", ret));
			}
			
			foreach (WirelessNetworkProfile net in networks)
			{
				// SetDefaults fills every field first, so only the fields assigned below differ
				// from the profile manager's defaults. The profile name and the ESSID are both the
				// SSID text.
				INTEL_WLAN_PROFILE profile = new INTEL_WLAN_PROFILE();
				pm.SetDefaults(profile);
				profile.szProfileName = net.SSID.ToString();
				profile.szESSID = net.SSID.ToString();
				
				// Only the best available security type is written, so other types the network
				// supports are not saved in the profile.
				Security.Type sec = net.Security.BestAvailable;
				ASCIIEncoding encoding = new ASCIIEncoding();
				
				switch (sec)
				{
					case Security.Type.None:
						profile.eAuthMode = INTEL_AUTHMODE.eOpen;
						profile.eAlgorithm = INTEL_ALGORITHM.eNoWep;
						break;
					case Security.Type.WEP:
						profile.eAuthMode = INTEL_AUTHMODE.eOpen;
						// The WEP key goes into key slot 1 as ASCII text. A 10-character key (10
						// hex digits, 40 bits) selects 40-bit WEP, and any other length selects
						// 104-bit WEP.
						profile.usKeyID = 1;
						profile.szWep1 = encoding.GetString(net.Key);
						if (net.Key.Length == 10)
						{
							profile.eAlgorithm = INTEL_ALGORITHM.eWep40bit;
						}
						else
						{
							profile.eAlgorithm = INTEL_ALGORITHM.eWep104bit;
						}
						break;
					case Security.Type.WPAPSKTKIP:
						profile.eAuthMode = INTEL_AUTHMODE.eWpa_Psk;
						profile.eAlgorithm = INTEL_ALGORITHM.eTkip;
						break;
					case Security.Type.WPAPSKAES:
						profile.eAuthMode = INTEL_AUTHMODE.eWpa_Psk;
						profile.eAlgorithm = INTEL_ALGORITHM.eCcmp;
						break;
					case Security.Type.WPA2PSKTKIP:
						profile.eAuthMode = INTEL_AUTHMODE.eRsn_Psk;
						profile.eAlgorithm = INTEL_ALGORITHM.eTkip;
						break;
					case Security.Type.WPA2PSKAES:
						profile.eAuthMode = INTEL_AUTHMODE.eRsn_Psk;
						profile.eAlgorithm = INTEL_ALGORITHM.eCcmp;
						break;
				}
				
				// This second switch runs only for the four PSK types and sets bDot1xEnabled to 1
				// for each of them. A 64-character key is stored as a hex key; any other length is
				// stored as a passphrase. For example, a 13-character key becomes a passphrase.
				switch (sec)
				{
					case Security.Type.WPAPSKTKIP:
					case Security.Type.WPAPSKAES:
					case Security.Type.WPA2PSKTKIP:
					case Security.Type.WPA2PSKAES:
						profile.bDot1xEnabled = 1;
						if (net.Key.Length == 64)
						{
							profile.szPsk = encoding.GetString(net.Key);
							profile.sPskUserAlgorithm = INTEL_USER_ALGORITHM.eHexKey;
						}
						else
						{
							profile.szPskPassphrase = encoding.GetString(net.Key);
							profile.sPskUserAlgorithm = INTEL_USER_ALGORITHM.ePassphrase;
						}
						break;
				}
				
				ret = pm.Save(profile);
				if (ret != ProfileManagerSuccess)
				{
					// The manager is closed before throwing. Profiles saved earlier in this loop
					// stay saved.
					pm.Close();
					throw new ApplicationException(String.Format("Failed to save profile to profile manager.  Error code: {0}", ret));
				}
			}
			ret = pm.Close();
			if (ret != ProfileManagerSuccess)
			{
				throw new ApplicationException(String.Format("Failed to close profile manager after adding profiles.  Error code: {0}", ret));
			}
			// This runs after Close because BypassNonPreferredProfile opens its own
			// profile-manager session. An empty input list changes nothing.
			if (networks.Count > 0)
			{
				BypassNonPreferredProfile();
			}
		}
		
		/// <summary> See ISupplicantManager.cs
		/// </summary>
		public void RemoveFromPreferredList(List<SSID> ssids)
		{
			CProfileMgr pm = new CProfileMgr();
			int ret = pm.Open();
			if (ret != ProfileManagerSuccess)
			{
				throw new ApplicationException(String.Format("Failed to open profile manager to remove profiles.  Error code: {0}", ret));
			}
			
			foreach (SSID ssid in ssids)
			{
				// Profiles are deleted by a name equal to the SSID text, which matches the name
				// AddToPreferredList gives them.
				ret = pm.Delete(ssid.ToString());
				if (ret != ProfileManagerSuccess)
				{
					pm.Close();
					throw new ApplicationException(String.Format("Failed to delete profile from profile manager.  Error code: {0}", ret));
				}
			}
			ret = pm.Close();
			if (ret != ProfileManagerSuccess)
			{
				throw new ApplicationException(String.Format("Failed to close profile manager after removing profiles.  Error code: {0}", ret));
			}
		}
		
		/// <summary>
		/// When not connected and the current profile is not a preferred one, apply the first preferred profile.
		/// </summary>
		void BypassNonPreferredProfile()
		{
			// Nothing happens while any enabled adapter is associated, so an existing association
			// is left alone.
			if (!Connected)
			{
				IntelPROSetWrapper.IntelAdapterListEntry adapter = GetFirstInterface();
				string currentProfileName = GetCurrentProfile(adapter.hAdapter).szProfileName;
				
				CProfileMgr pm = new CProfileMgr();
				int ret = pm.Open();
				if (ret != ProfileManagerSuccess)
				{
					throw new ApplicationException(String.Format("Failed to open profile manager to acuire current profile.  Error code: {0}", ret));
				}
				
				CPreferredProfile preferredProfile = new CPreferredProfile();
				// Holds the name of the first preferred profile. It stays null when the preferred
				// list is empty, and then nothing is applied.
				string newProfileName = null;
				bool currentProfileInList = false;
				ret = pm.GetFirstPreferredProfile(preferredProfile);
				if (ret == ProfileManagerSuccess)
				{
					newProfileName = preferredProfile.Name();
				}
				// Walks the preferred list until the adapter's current profile name matches or the
				// manager returns a non-success code at the end of the list. Example: with current
				// profile "Cafe" and preferred profiles "Home" and "Work", nothing matches, so
				// "Home" is applied.
				while (ret == ProfileManagerSuccess && !currentProfileInList)
				{
					if (currentProfileName == preferredProfile.Name())
					{
						currentProfileInList = true;
					}
					ret = pm.GetNextPreferredProfile(preferredProfile);
				}
				
				if (!currentProfileInList && newProfileName != null)
				{
					INTEL_WLAN_PROFILE profileToApply = new INTEL_WLAN_PROFILE();
					// The full native profile is fetched from the manager by name, and its handle
					// is passed to ApplyProfile for the first enabled adapter. A nonzero result
					// throws.
					ret = pm.GetProfileToApply(newProfileName, profileToApply);
					if (ret != ProfileManagerSuccess)
					{
						throw new ApplicationException(String.Format("Failed to get profile to apply for {0}.  Error code: {1}", newProfileName, ret));
					}
					uint result = IntelPROSetWrapper.ApplyProfile(adapter.hAdapter, profileToApply.swigCPtr);
					if (result != 0)
					{
						throw new ApplicationException(String.Format("Failed to apply profile {0}.  Error code: {1}", newProfileName, result));
					}
				}
				
				ret = pm.Close();
			}
		}

		/// <summary>
		/// Not supported
		/// </summary>
		/// <param name="network">Profile to connect to</param>
		public void Connect(WirelessNetworkProfile network)
		{
			throw new NotSupportedException("Intel PROSet manager does support directly connecting.");
		}
		
		/// <summary> See ISupplicantManager.cs
		/// </summary>
		public void Disconnect()
		{
			// Acts only on the first enabled adapter, not on every associated adapter.
			IntelPROSetWrapper.Disassociate(GetFirstInterface().hAdapter);
		}

		/// <summary> See ISupplicantManager.cs
		/// </summary>
		public bool Connected
		{
			get
			{
				List<Guid> list = new List<Guid>();
				// Guid.Empty matches every enabled adapter in GetNetwork, so this reports whether
				// any enabled adapter is associated.
				list.Add(Guid.Empty);
				Network net = GetNetwork(list);
				// No BSSID (or an empty one) means no associated adapter was found.
				return net.BSSID != null && !net.BSSID.Empty;
			}
		}
		
		/// <summary> See ISupplicantManager.cs
		/// </summary>
		public SSID ConnectedSSID
		{
			get
			{
				List<Guid> list = new List<Guid>();
				list.Add(Guid.Empty);
				// Returns the SSID of the first associated enabled adapter. When none is
				// associated, it returns the SSID of a freshly constructed Network.
				Network net = GetNetwork(list);
				return net.SSID;
			}
		}

		string BSSIDToString(byte[] bssid)
		{
			StringBuilder builder = new StringBuilder(12, 12);
			foreach (byte b in bssid)
			{
				builder.Append(b.ToString("x2"));
			}
			return builder.ToString();
		}

		/// <summary> See ISupplicantManager.cs
		/// </summary>
		public Network GetNetwork(ICollection<Guid> interfaceGUIDs)
		{
			// The outer loop runs over the requested GUIDs and the inner loop over adapters, and
			// the first associated match is returned. net.Guid records the requested GUID, which
			// is Guid.Empty in the wildcard case rather than the adapter's own id.
			IntelPROSetWrapper.IntelAdapterList adapterList = GetAdapterList();
			Network net = new Network();
			
			// loop through all requested interfaces and adapters
			foreach (Guid interfaceGUID in interfaceGUIDs)
			{
				for (int i = 0; i < adapterList.count; ++i)
				{
					if (adapterList.adapter[i].bPROSetEnabled)
					{
						// Adapter names are compared case-insensitively with the GUID's braced "B"
						// format. Guid.Empty matches any enabled adapter.
						if (adapterList.adapter[i].szAdapterName.ToLower() == interfaceGUID.ToString("B").ToLower() || interfaceGUID == Guid.Empty)
						{
							try
							{
								// If the association query for an adapter throws, that adapter
								// counts as not associated and the search moves on.
								IntelPROSetWrapper.IntelAssociationInfo association = GetAssociationInfo(adapterList.adapter[i].hAdapter);
								if (association.bAssociated)
								{
									ASCIIEncoding encode = new ASCIIEncoding();
									net.BSSID = new BSSID(association.btApBssid);
									// The SSID bytes are the ASCII encoding of szSsid, and the
									// length is the string's character count.
									net.SSID = new SSID(encode.GetBytes(association.szSsid), (uint)association.szSsid.Length);
									net.Guid = interfaceGUID;
									return net;
								}
							}
							catch
							{
								// ignore errors - we just want no connection.
							}
						}
					}
				}
			}
			// With no associated adapter, this returns a default Network whose BSSID is null.
			return net;
		}
		
		/// <summary>
		/// Get a wireless network profile from a given SSID, authentication method, and encryption method.
		/// </summary>
		/// <param name="ssidString">Wireless SSID</param>
		/// <param name="authentication">Authentication method</param>
		/// <param name="encryption">Encryption method</param>
		/// <returns>Profile for the wireless network</returns>
		WirelessNetworkProfile ProfileFromSSIDAuthenticationEncryption(string ssidString, IntelPROSetWrapper.IntelAuthenticationBitmap authentication, IntelPROSetWrapper.IntelEncryptionBitmap encryption)
		{
			WirelessNetworkProfile net = new WirelessNetworkProfile();
			ASCIIEncoding encode = new ASCIIEncoding();
			net.SSID = new SSID(encode.GetBytes(ssidString), (uint)ssidString.Length);

			// Open authentication with no cipher gives None. Any WEP bit gives WEP regardless of
			// the other bits. Otherwise each PSK authentication bit adds one type per cipher bit,
			// AES before TKIP. Example: RSNPSK with CCMP|TKIP adds WPA2PSKAES and then
			// WPA2PSKTKIP. A value with no PSK bit and no WEP bit adds nothing and leaves Security
			// empty.
			if (encryption == IntelPROSetWrapper.IntelEncryptionBitmap.None &&
				authentication == IntelPROSetWrapper.IntelAuthenticationBitmap.Open)
			{
				net.Security.Add(Security.Type.None);
			}
			else if ((encryption & (IntelPROSetWrapper.IntelEncryptionBitmap.WEP40 |
			                        IntelPROSetWrapper.IntelEncryptionBitmap.WEP104)) == 0)
			{
				if ((authentication & IntelPROSetWrapper.IntelAuthenticationBitmap.WPAPSK) != 0)
				{
					if ((encryption & IntelPROSetWrapper.IntelEncryptionBitmap.CCMP) != 0)
					{
						net.Security.Add(Security.Type.WPAPSKAES);
					}
					if ((encryption & IntelPROSetWrapper.IntelEncryptionBitmap.TKIP) != 0)
					{
						net.Security.Add(Security.Type.WPAPSKTKIP);
					}
				}
				if ((authentication & IntelPROSetWrapper.IntelAuthenticationBitmap.RSNPSK) != 0)
				{
					if ((encryption & IntelPROSetWrapper.IntelEncryptionBitmap.CCMP) != 0)
					{
						net.Security.Add(Security.Type.WPA2PSKAES);
					}
					if ((encryption & IntelPROSetWrapper.IntelEncryptionBitmap.TKIP) != 0)
					{
						net.Security.Add(Security.Type.WPA2PSKTKIP);
					}
				}
			}
			else
			{
				net.Security.Add(Security.Type.WEP);
			}
			
			return net;
		}
		
		/// <summary>
		/// Get a wireless network profile from a given SSID, authentication method, and encryption method.
		/// </summary>
		/// <param name="ssidString">Wireless SSID</param>
		/// <param name="authentication">Authentication method</param>
		/// <param name="encryption">Encryption method</param>
		/// <returns>Profile for the wireless network</returns>
		WirelessNetworkProfile ProfileFromSSIDAuthenticationEncryption(string ssidString, INTEL_AUTHMODE authentication, INTEL_ALGORITHM encryption)
		{
			WirelessNetworkProfile net = new WirelessNetworkProfile();
			ASCIIEncoding encode = new ASCIIEncoding();
			net.SSID = new SSID(encode.GetBytes(ssidString), (uint)ssidString.Length);

			// Unlike the bitmap overload, this one matches single enum values, so at most one type
			// is added. For example, eRsn_Psk with eCcmp gives WPA2PSKAES. Pairings not listed,
			// such as eWpa_Psk with eNoWep, leave Security empty.
			if (encryption == INTEL_ALGORITHM.eNoWep &&
				authentication == INTEL_AUTHMODE.eOpen)
			{
				net.Security.Add(Security.Type.None);
			}
			else if (encryption != INTEL_ALGORITHM.eWep40bit &&
			         encryption != INTEL_ALGORITHM.eWep104bit)
			{
				if (authentication == INTEL_AUTHMODE.eWpa_Psk)
				{
					if (encryption == INTEL_ALGORITHM.eCcmp)
					{
						net.Security.Add(Security.Type.WPAPSKAES);
					}
					else if (encryption == INTEL_ALGORITHM.eTkip)
					{
						net.Security.Add(Security.Type.WPAPSKTKIP);
					}
				}
				else if (authentication == INTEL_AUTHMODE.eRsn_Psk)
				{
					if (encryption == INTEL_ALGORITHM.eCcmp)
					{
						net.Security.Add(Security.Type.WPA2PSKAES);
					}
					else if (encryption == INTEL_ALGORITHM.eTkip)
					{
						net.Security.Add(Security.Type.WPA2PSKTKIP);
					}
				}
			}
			else
			{
				net.Security.Add(Security.Type.WEP);
			}
			
			return net;
		}

		/// <summary>
		/// Get the list of visible networks
		/// </summary>
		/// <returns> List of visible networks.</returns>
		public ProfileList GetScanList()
		{
			// This call sits outside the try, so a missing enabled adapter still throws. Radio or
			// scan failures inside the try return an empty list instead.
			IntelPROSetWrapper.IntelAdapterListEntry adapter = GetFirstInterface();
			
			ProfileList networks = new ProfileList();
			try
			{
				IntelPROSetWrapper.IntelScanList scanList = GetCachedScanList(adapter.hAdapter);
				for (int i = 0; i < scanList.count; ++i)
				{
					IntelPROSetWrapper.IntelScanListEntry entry = scanList.network[i];
					// When the multicast cipher is None, the unicast cipher is used instead, so
					// the security type comes from the pairwise cipher.
					if (entry.multicastEncryptionLevel == IntelPROSetWrapper.IntelEncryptionBitmap.None)
					{
						entry.multicastEncryptionLevel = entry.unicastEncryptionLevel;
					}
					// Entries with an empty SSID are skipped. The sRssi value is copied unchanged
					// into SignalStrength.
					if (entry.szSsid.Length > 0)
					{
						WirelessNetworkProfile profile = ProfileFromSSIDAuthenticationEncryption(entry.szSsid, entry.authLevel, entry.multicastEncryptionLevel);
						profile.SignalStrength = entry.sRssi;
						profile.BSSID = new BSSID(entry.btBssid);
						networks.Add(profile);
					}
				}
			}
			catch
			{	
				// ignore errors - just return no networks.
			}
			
			return networks;
		}
		
		/// <summary> See ISupplicantManager.cs
		/// </summary>
		public ProfileList GetPreferredList()
		{
			int ret;
			
			CProfileMgr pm = new CProfileMgr();
			CPreferredProfile preferredProfile = new CPreferredProfile();
			ProfileList networks = new ProfileList();

			ret = pm.Open();
			if (ret != ProfileManagerSuccess)
			{
				throw new ApplicationException(String.Format("Failed to open profile manager to get preferred list.  Error code: {0}", ret));
			}

			// One CPreferredProfile is reused, and each GetNextPreferredProfile call refills it.
			// The loop ends at the first non-success code. Only the SSID, auth mode and algorithm
			// are read, so no keys appear in the returned profiles.
			ret = pm.GetFirstPreferredProfile(preferredProfile);
			while (ret == ProfileManagerSuccess)
			{
				WirelessNetworkProfile profile = ProfileFromSSIDAuthenticationEncryption(preferredProfile.Ssid(), preferredProfile.AuthMode(), preferredProfile.WepAlgorithm());
				networks.Add(profile);
				ret = pm.GetNextPreferredProfile(preferredProfile);
			}
			
			ret = pm.Close();
			
			return networks;
		}

		public override string ToString()
		{
			// This text is also the manager name passed to UnsupportedVersionException by the
			// constructor.
			return "Intel PROSet";
		}
	}
}
