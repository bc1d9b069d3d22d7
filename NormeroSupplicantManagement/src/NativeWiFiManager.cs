/*
 * Drives the Windows Native Wi-Fi API through NativeWiFiWrapper to list visible networks, read and
 * edit the stored preferred profiles, and report or end the current connection. The constructor
 * opens one client handle that every later native call reuses, and most interface operations first
 * pick the first reported wireless interface through GetFirstInterface. Native lists come back as
 * a header followed by inline entries. Each list is copied into a managed struct, walked entry by
 * entry with PointerMath, and then released with FreeMemory. Profiles are written as WLAN profile
 * XML built by ConvertToXML and read back by parsing the same kind of XML, with the two
 * ConvertSecurity overloads mapping native values and XML strings to Security.Type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

using Normero.Networking;
using Normero.Utilities;
using Normero.ConnectionHandling;
using System.Xml;

namespace Normero.SupplicantManagement
{
    class NativeWiFiManager : ISupplicantManager
    {
        /// <summary>
        /// Client version passed to OpenHandle; the version negotiated back is read into a local
        /// and not kept.
        /// </summary>
        const uint wlanAPIClientVersion = 1;

        /// <summary>
        /// Client handle from OpenHandle, set once in the constructor and passed to every later
        /// native call in this class.
        /// </summary>
        uint handle;
        public NativeWiFiManager()
        {
            uint negotiated;
            uint result = NativeWiFiWrapper.OpenHandle(wlanAPIClientVersion, IntPtr.Zero, out negotiated, out handle);

            // A nonzero result is a native error code; the constructor throws, so no instance
            // exists without an open handle.
            if (result != 0)
            {
                throw new ApplicationException(String.Format("Unable to initialize WLAN API.  Error code:  {0}", result));
            }
        }

        /// <summary>
        /// Returns the GUID of the first interface in the native enumeration, and this method never
        /// looks at any further adapters. The list header is copied into a managed struct before
        /// the native buffer is released, so the returned GUID does not depend on freed memory.
        /// Throws when enumeration fails or reports zero interfaces.
        /// </summary>
        Guid GetFirstInterface()
        {
            IntPtr interfaces;
            uint result = NativeWiFiWrapper.EnumerateInterfaces(handle, IntPtr.Zero, out interfaces);

            if (result != 0)
            {
                throw new ApplicationException(String.Format("Unable to enumerate wireless network interfaces.  Error code:  {0}", result));
            }

            NativeWiFiWrapper.InterfaceInfoList interfaceList = (NativeWiFiWrapper.InterfaceInfoList)Marshal.PtrToStructure(interfaces, typeof(NativeWiFiWrapper.InterfaceInfoList));

            NativeWiFiWrapper.FreeMemory(interfaces);

            if (interfaceList.itemCount < 1)
            {
                throw new ApplicationException("No enabled wireless network interfaces available.");
            }

            return interfaceList.firstInterfaceInfo.guid;
        }

        #region ISupplicantManager Members

        public bool CanConnectDirectly
        {
            get { return true; }
        }

        /// <summary>
        /// Maps the native default auth/cipher pair to Security.Type; any pair not listed, such as
        /// enterprise authentication or WPA with WEP, falls through to Security.Type.Unspecified.
        /// </summary>
        static Security.Type ConvertSecurity(NativeWiFiWrapper.AuthenticationAlgorithm authenticationType, NativeWiFiWrapper.CipherAlgorithm cipherAlgorithm)
        {
            // Starts as Unspecified so unmatched pairs keep that value: RSNAPSK with CCMP becomes
            // WPA2PSKAES, while RSNAPSK with WEP40 stays Unspecified.
            Security.Type security = Security.Type.Unspecified;

            switch (authenticationType)
            {
                case NativeWiFiWrapper.AuthenticationAlgorithm._80211Open:

                    switch (cipherAlgorithm)
                    {
                        case NativeWiFiWrapper.CipherAlgorithm.None:
                            security = Security.Type.None;
                            break;
                        case NativeWiFiWrapper.CipherAlgorithm.WEP40:
                        case NativeWiFiWrapper.CipherAlgorithm.WEP104:
                        case NativeWiFiWrapper.CipherAlgorithm.WEP:
                            security = Security.Type.WEP;
                            break;
                    }

                    break;
                case NativeWiFiWrapper.AuthenticationAlgorithm.RSNAPSK:

                    switch (cipherAlgorithm)
                    {
                        case NativeWiFiWrapper.CipherAlgorithm.CCMP:
                            security = Security.Type.WPA2PSKAES;
                            break;
                        case NativeWiFiWrapper.CipherAlgorithm.TKIP:
                            security = Security.Type.WPA2PSKTKIP;
                            break;
                    }

                    break;
                case NativeWiFiWrapper.AuthenticationAlgorithm.WPAPSK:

                    switch (cipherAlgorithm)
                    {
                        case NativeWiFiWrapper.CipherAlgorithm.CCMP:
                            security = Security.Type.WPAPSKAES;
                            break;
                        case NativeWiFiWrapper.CipherAlgorithm.TKIP:
                            security = Security.Type.WPAPSKTKIP;
                            break;
                    }

                    break;
            }

            return security;
        }

        /// <summary>
        /// Same mapping for the authentication and encryption strings found in a profile XML;
        /// matching is case-sensitive, and unknown values give Security.Type.Unspecified.
        /// </summary>
        public Security.Type ConvertSecurity(string authenticationTypeString, string encryptionTypeString)
        {
            // These are the same strings ConvertToXML writes, so a profile stored as WPA2PSKAES
            // ("WPA2PSK"/"AES") reads back as WPA2PSKAES in GetPreferredList; every type
            // ConvertToXML accepts round-trips this way.
            Security.Type security = Security.Type.Unspecified;

            switch (authenticationTypeString)
            {
                case "open":
                    switch (encryptionTypeString)
                    {
                        case "none":
                            security = Security.Type.None;
                            break;
                        case "WEP":
                            security = Security.Type.WEP;
                            break;
                    }

                    break;
                case "WPAPSK":
                    switch (encryptionTypeString)
                    {
                        case "TKIP":
                            security = Security.Type.WPAPSKTKIP;
                            break;
                        case "AES":
                            security = Security.Type.WPAPSKAES;
                            break;
                    }

                    break;
                case "WPA2PSK":
                    switch (encryptionTypeString)
                    {
                        case "TKIP":
                            security = Security.Type.WPA2PSKTKIP;
                            break;
                        case "AES":
                            security = Security.Type.WPA2PSKAES;
                            break;
                    }

                    break;
            }

            return security;
        }

        /// <summary>
        /// Stores each network as a profile on the first interface and then moves it to the last
        /// slot, so the networks end up at the bottom of the preferred list in the order given.
        /// Work stops with an exception at the first failure, and profiles already stored stay
        /// stored.
        /// </summary>
        public void AddToPreferredList(List<WirelessNetworkProfile> networks)
        {
            uint reasonCode;
            Guid interfaceGuid = GetFirstInterface();

            foreach (WirelessNetworkProfile network in networks)
            {
                // The profile name inside this XML is network.ToString(), the same name later
                // passed to SetProfilePosition to find it again.
                StringBuilder xml = ConvertToXML(network);

                uint result = NativeWiFiWrapper.SetProfile(handle,
                                                           ref interfaceGuid,
                                                           0,
                                                           xml,
                                                           null,
                                                           0,
                                                           IntPtr.Zero,
                                                           out reasonCode);

                // On failure reasonCode, rather than result, is what gets turned into readable
                // text for the exception.
                if (result != 0)
                {
                    // 512 bytes hold the 256 UTF-16 characters that the size argument to
                    // ReasonCodeToString allows, at two bytes per character.
                    IntPtr reasonString = Marshal.AllocHGlobal(512);
                    result = NativeWiFiWrapper.ReasonCodeToString(reasonCode, 256, reasonString, IntPtr.Zero);
                    string reason = Marshal.PtrToStringUni(reasonString);
                    // The buffer came from AllocHGlobal and is released with FreeHGlobal;
                    // the two allocators have to match here.
                    Marshal.FreeHGlobal(reasonString);
                    throw new ApplicationException(String.Format("Unable to add {0} to preferred list.  {1}", network, reason));
                }

                IntPtr profileListPointer;
                // Only itemCount is needed here, so the native list is released at once without
                // reading any entries.
                NativeWiFiWrapper.ProfileInfoList profileList = GetNativeProfileList(interfaceGuid, out profileListPointer);
                NativeWiFiWrapper.FreeMemory(profileListPointer);

                // Positions are zero-based: with the new profile stored, a count of 4 moves it to
                // index 3, the end of the list.
                result = NativeWiFiWrapper.SetProfilePosition(handle, ref interfaceGuid, network.ToString(), profileList.itemCount - 1, IntPtr.Zero);

                if (result != 0)
                {
                    throw new ApplicationException(String.Format("Unable to reorder preferred list.  Error code:  {0}", result));
                }
            }
        }

        /// <summary>
        /// Deletes, from the first interface, the stored profile whose name equals each SSID's
        /// ToString(). The first failing deletion throws, and earlier deletions remain done.
        /// </summary>
        public void RemoveFromPreferredList(List<SSID> ssids)
        {
            Guid interfaceGuid = GetFirstInterface();

            foreach (SSID ssid in ssids)
            {
                uint result = NativeWiFiWrapper.DeleteProfile(handle, ref interfaceGuid, ssid.ToString(), IntPtr.Zero);

                if (result != 0)
                {
                    throw new ApplicationException(String.Format("Unable to remove {0} from preferred list.  Error:  {1}", ssid, result));
                }
            }
        }

        public void Connect(WirelessNetworkProfile network)
        {
        }

        /// <summary>
        /// Ends the connection on the first interface only; a nonzero native result is thrown as an
        /// ApplicationException.
        /// </summary>
        public void Disconnect()
        {
            Guid interfaceGuid = GetFirstInterface();

            uint result = NativeWiFiWrapper.Disconnect(handle, ref interfaceGuid, IntPtr.Zero);

            if (result != 0)
            {
                throw new ApplicationException(String.Format("Unable to disconnect from wireless network.  Error code:  {0}", result));
            }
        }

        /// <summary>
        /// Any failure, such as no interface or a failed connection query, is swallowed and
        /// reported as false; the result is true only when the interface state is Connected.
        /// </summary>
        public bool Connected
        {
            get
            {
                try
                {
                    NativeWiFiWrapper.ConnectionAttributes connectionAttributes = GetConnectionAttributes(GetFirstInterface());
                    return connectionAttributes.interfaceState == NativeWiFiWrapper.InterfaceState.Connected;

                }
                catch { }

                return false;
            }
        }

        /// <summary>
        /// Copies the current-connection attributes of the given interface into a managed struct
        /// and then frees the native buffer. A nonzero query result throws, which Connected,
        /// ConnectedSSID and GetNetwork each catch.
        /// </summary>
        NativeWiFiWrapper.ConnectionAttributes GetConnectionAttributes(Guid interfaceGUID)
        {
            uint valueSize;
            IntPtr value;
            NativeWiFiWrapper.OpcodeValueType opCodeValueType;
            uint result = NativeWiFiWrapper.QueryInterface(handle,
                                                           ref interfaceGUID,
                                                           NativeWiFiWrapper.InterfaceOpcode.CurrentConnection,
                                                           IntPtr.Zero,
                                                           out valueSize,
                                                           out value,
                                                           out opCodeValueType);

            if (result != 0)
            {
                throw new ApplicationException(String.Format("Unable to query wireless network interface.  Error code:  {0}", result));
            }

            NativeWiFiWrapper.ConnectionAttributes connectionAttributes = (NativeWiFiWrapper.ConnectionAttributes)Marshal.PtrToStructure(value, typeof(NativeWiFiWrapper.ConnectionAttributes));

            NativeWiFiWrapper.FreeMemory(value);

            return connectionAttributes;
        }

        /// <summary>
        /// Builds the SSID from the raw byte array and its stated length; any exception yields null
        /// instead of an SSID.
        /// </summary>
        public SSID ConnectedSSID
        {
            get
            {
                try
                {
                    NativeWiFiWrapper.ConnectionAttributes connectionAttributes = GetConnectionAttributes(GetFirstInterface());

                    NativeWiFiWrapper.SSID ssidData = connectionAttributes.associationAttributes.ssid;
                    return new SSID(ssidData.bytes, ssidData.length);
                }
                catch { }

                return null;
            }
        }

        /// <summary>
        /// Tries the given interfaces in order, fills the Network from the first one whose
        /// connection query succeeds, and then stops. An interface that throws is skipped. If none
        /// succeed, or the collection is empty, the Network keeps whatever its constructor set.
        /// </summary>
        public Network GetNetwork(ICollection<Guid> interfaceGUIDs)
        {
            Network network = new Network();

            try
            {
                foreach (Guid interfaceGUID in interfaceGUIDs)
                {
                    try
                    {
                        NativeWiFiWrapper.ConnectionAttributes connectionAttributes = GetConnectionAttributes(interfaceGUID);

                        NativeWiFiWrapper.SSID ssidData = connectionAttributes.associationAttributes.ssid;
                        network.SSID = new SSID(ssidData.bytes, ssidData.length);
                        network.BSSID = new Networking.BSSID(connectionAttributes.associationAttributes.bssid);
                        network.Guid = interfaceGUID;
                        break;
                    }
                    catch { }
                }
            }
            catch
            {
                // Reached only if enumerating the collection itself throws, since per-interface
                // failures are caught inside; the fields are reset so no partly filled result is
                // returned.
                network.SSID = null;
                network.BSSID = null;
                network.Guid = Guid.Empty;
            }

            return network;
        }


        /// <summary>
        /// Writes each byte as two lowercase hex digits, so bytes 0x0A, 0xFF give "0aff". A
        /// six-byte address fills the 12 characters exactly, and because 12 is also the builder's
        /// maximum capacity, a longer array makes Append throw.
        /// </summary>
        string BSSIDToString(byte[] bssid)
        {
            StringBuilder sb = new StringBuilder(12, 12);
            foreach (byte b in bssid)
            {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads the BSS list for the interface and returns one profile per entry with a nonempty
        /// SSID, carrying only SSID and BSSID. Any exception, including a nonzero native result, is
        /// logged through Connect.Log, and the profiles collected so far are returned. Callers
        /// therefore get an empty or partial list rather than an error.
        /// </summary>
        ProfileList GetBSSIDScanList(Guid interfaceGUID)
        {
            ProfileList profiles = new ProfileList();

            try
            {
                IntPtr bssListPointer = IntPtr.Zero;
                uint result = NativeWiFiWrapper.GetNetworkBssList(handle,
                                                                  ref interfaceGUID,
                                                                  IntPtr.Zero,
                                                                  NativeWiFiWrapper.BSSType.Any,
                                                                  NativeWiFiWrapper.SecurityEnabled.Yes,
                                                                  IntPtr.Zero,
                                                                  out bssListPointer);

                if (result != 0)
                {
                    throw new ApplicationException(String.Format("Unable to retrieve scan list.  Error:  {0}", result));
                }

                NativeWiFiWrapper.BSSList nativeBSSList = (NativeWiFiWrapper.BSSList)Marshal.PtrToStructure(bssListPointer, typeof(NativeWiFiWrapper.BSSList));

                long entrySize = Marshal.SizeOf(typeof(NativeWiFiWrapper.BSSEntry));
                // The list struct is marshaled with one inline entry, so its size minus one entry
                // size is the offset where the entry array begins. The loop then advances by one
                // entry size per item.
                IntPtr probableScanEntriesPointer = PointerMath.OffsetPointer(bssListPointer, (Marshal.SizeOf(nativeBSSList) - entrySize));

                for (int i = 0; i < nativeBSSList.numberOfItems; i++)
                {
                    NativeWiFiWrapper.BSSEntry bssEntry = (NativeWiFiWrapper.BSSEntry)Marshal.PtrToStructure(probableScanEntriesPointer, typeof(NativeWiFiWrapper.BSSEntry));

                    // Entries with a zero-length SSID are left out, so hidden access points never
                    // appear in this list.
                    if (bssEntry.ssid.length > 0)
                    {
                        WirelessNetworkProfile profile = new WirelessNetworkProfile();
                        profile.SSID = new SSID(bssEntry.ssid.bytes, bssEntry.ssid.length);
                        profile.BSSID = new Networking.BSSID(bssEntry.bssid);

                        profiles.Add(profile);
                    }

                    // Move to the next item in the list
                    probableScanEntriesPointer = PointerMath.OffsetPointer(probableScanEntriesPointer, entrySize);
                }

                NativeWiFiWrapper.FreeMemory(bssListPointer);
            }
            catch (Exception ex)
            {
                ConnectionHandling.Connect.Log(String.Format("GetBSSIDScanList Error exception: {0}", ex.Message));
            }

            return profiles;
        }

        /// <summary>
        /// Lists visible infrastructure networks on the first interface. The BSS list is read first
        /// only to attach a BSSID to each network by matching SSID. The available-network list
        /// supplies the SSID, security and signal quality. Unlike GetBSSIDScanList, a nonzero
        /// native result here throws.
        /// </summary>
        public ProfileList GetScanList()
        {            
            IntPtr availableNetworkListPointer;
            Guid wifiInterface = GetFirstInterface();
            ProfileList bssList = GetBSSIDScanList(wifiInterface);

            uint result = NativeWiFiWrapper.GetAvailableNetworkList(handle,
                                                                    ref wifiInterface,
                                                                    NativeWiFiWrapper.ScanListFlags.None,
                                                                    IntPtr.Zero,
                                                                    out availableNetworkListPointer);

            if (result != 0)
            {
                throw new ApplicationException(String.Format("Unable to retrieve scan list.  Error:  {0}", result));
            }

            NativeWiFiWrapper.AvailableNetworkList nativeAvailableNetworkList = (NativeWiFiWrapper.AvailableNetworkList)Marshal.PtrToStructure(availableNetworkListPointer, typeof(NativeWiFiWrapper.AvailableNetworkList));

            long entrySize = Marshal.SizeOf(typeof(NativeWiFiWrapper.AvailableNetwork));
            IntPtr probableScanEntriesPointer = PointerMath.OffsetPointer(availableNetworkListPointer, (Marshal.SizeOf(nativeAvailableNetworkList) - entrySize));

            ProfileList profiles = new ProfileList();

            for (int i = 0; i < nativeAvailableNetworkList.itemCount; i++)
            {
                NativeWiFiWrapper.AvailableNetwork availableNetwork = (NativeWiFiWrapper.AvailableNetwork)Marshal.PtrToStructure(probableScanEntriesPointer, typeof(NativeWiFiWrapper.AvailableNetwork));

                // We don't want ad-hoc networks
                if (availableNetwork.bssType == NativeWiFiWrapper.BSSType.Infrastructure)
                {
                    NativeWiFiWrapper.SSID ssidData = availableNetwork.ssid;

                    if (ssidData.length > 0)
                    {
                        WirelessNetworkProfile profile = new WirelessNetworkProfile();
                        profile.SSID = new SSID(ssidData.bytes, ssidData.length);
                        // Looks up a BSS entry with the same SSID; a null result leaves the
                        // profile's BSSID unset.
                        WirelessNetworkProfile wnp = bssList[profile.SSID];

                        if (wnp != null)
                        {
                            profile.BSSID = wnp.BSSID;
                        }

                        // Each profile gets exactly one Security entry, taken from the network's
                        // default auth/cipher pair; unmapped pairs add Unspecified.
                        profile.Security.Add(ConvertSecurity(availableNetwork.defaultAuthenticationAlgorithm, availableNetwork.defaultCipherAlgorithm));
                        // Maps quality 0–100 linearly onto −100 to −50 using integer division.
                        // Quality 60 gives 60*50/100 = 30, then 30 − 100 = −70; quality 100 gives
                        // −50.
                        profile.SignalStrength = (int)(((availableNetwork.signalQuality * 50) / 100) + -100);

                        profiles.Add(profile);
                    }
                }

                // Move to the next item in the list
                probableScanEntriesPointer = PointerMath.OffsetPointer(probableScanEntriesPointer, entrySize);
            }

            NativeWiFiWrapper.FreeMemory(availableNetworkListPointer);

            return profiles;
        }
        /// <summary>
        /// Returns the copied header of the interface's profile list and hands the native pointer
        /// to the caller, who must release it with FreeMemory after reading any entries through it.
        /// </summary>
        private NativeWiFiWrapper.ProfileInfoList GetNativeProfileList(Guid interfaceGUID, out IntPtr profileListPointer)
        {
            uint result = NativeWiFiWrapper.GetProfileList(handle, ref interfaceGUID, IntPtr.Zero, out profileListPointer);

            if (result != 0)
            {
                throw new ApplicationException(String.Format("Unable to retrieve profile list.  Error:  {0}", result));
            }

            return (NativeWiFiWrapper.ProfileInfoList)Marshal.PtrToStructure(profileListPointer, typeof(NativeWiFiWrapper.ProfileInfoList));
        }


        /// <summary>
        /// Builds one profile per stored profile on the first interface by fetching each profile's
        /// XML and reading its SSID hex value and its authentication/encryption pair; key material
        /// is not read. The entry walk uses the same header-minus-one-entry offset as the scan
        /// lists. A failing GetProfile throws.
        /// </summary>
        public ProfileList GetPreferredList()
        {
            IntPtr profileListPointer;
            Guid interfaceGUID = GetFirstInterface();

            NativeWiFiWrapper.ProfileInfoList profileList = GetNativeProfileList(interfaceGUID, out profileListPointer);

            long entrySize = Marshal.SizeOf(typeof(NativeWiFiWrapper.ProfileInfo));
            IntPtr probableProfileInfoPointer = PointerMath.OffsetPointer(profileListPointer, (Marshal.SizeOf(profileList) - entrySize));

            ProfileList networkList = new ProfileList();

            for (int i = 0; i < profileList.itemCount; i++)
            {
                NativeWiFiWrapper.ProfileInfo dot11Profile = (NativeWiFiWrapper.ProfileInfo)Marshal.PtrToStructure(probableProfileInfoPointer, typeof(NativeWiFiWrapper.ProfileInfo));

                WirelessNetworkProfile network = new WirelessNetworkProfile();

                // Need to retrieve the profile information
                IntPtr profilePointer;
                uint result = NativeWiFiWrapper.GetProfile(handle, ref interfaceGUID, dot11Profile.profileName, IntPtr.Zero, out profilePointer, IntPtr.Zero, IntPtr.Zero);

                if (result != 0)
                {
                    throw new ApplicationException(String.Format("Unable to retrieve profile {0}.  Error:  {1}", dot11Profile.profileName, result));
                }

                // The profile XML comes back as a UTF-16 string at profilePointer.
                string xmlProfile = Marshal.PtrToStringUni(profilePointer);

                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, the parser does not fetch external resources referenced by the
                // profile text.
                xmlDocument.XmlResolver = null;
                XmlNamespaceManager xmlManager = new XmlNamespaceManager(xmlDocument.NameTable);
                // XPath has no default namespace, so the profile namespace is bound to a prefix;
                // this is the same URI ConvertToXML puts on the root element.
                xmlManager.AddNamespace("profile", "http://www.microsoft.com/networking/WLAN/profile/v1");
                xmlManager.PushScope();
                xmlDocument.Load(new System.IO.StringReader(xmlProfile));

                XmlNode node = xmlDocument.SelectSingleNode("//profile:SSIDConfig/profile:SSID", xmlManager);
                // The SSID is rebuilt from the hex element, not the name element.
                network.SSID = new SSID(node["hex"].InnerText.Trim());

                node = xmlDocument.SelectSingleNode("//profile:MSM/profile:security/profile:authEncryption", xmlManager);
                network.Security.Add(ConvertSecurity(node["authentication"].InnerText.Trim(), node["encryption"].InnerText.Trim()));

                networkList.Add(network);

                // Move to the next item in the list
                probableProfileInfoPointer = PointerMath.OffsetPointer(probableProfileInfoPointer, entrySize);
            }

            NativeWiFiWrapper.FreeMemory(profileListPointer);

            return networkList;
        }

        /// <summary>
        /// Serializes a profile into WLAN profile XML containing the name, the SSID in hex and
        /// text, the nonBroadcast flag, ESS with automatic connection, and an MSM security block
        /// chosen from Security.BestAvailable. The shared key is written unprotected, as hex for
        /// WEP and as an ASCII passphrase for the WPA types.
        /// </summary>
        StringBuilder ConvertToXML(WirelessNetworkProfile profile)
        {
            StringBuilder xml = new StringBuilder();
            // XmlWriter.Create over a StringBuilder writes UTF-16 text into that builder as the
            // writer flushes.
            XmlWriter xmlWriter = XmlWriter.Create(xml);

            xmlWriter.WriteStartDocument();
            // Only the root is given the namespace explicitly; child elements written without one
            // take this in-scope default.
            xmlWriter.WriteStartElement("WLANProfile", "http://www.microsoft.com/networking/WLAN/profile/v1");
            xmlWriter.WriteElementString("name", profile.ToString());

            xmlWriter.WriteStartElement("SSIDConfig");
            xmlWriter.WriteStartElement("SSID");
            xmlWriter.WriteElementString("hex", profile.SSID.ToEncodedString());
            xmlWriter.WriteElementString("name", profile.SSID.ToString());
            xmlWriter.WriteEndElement();
            // bool.ToString gives "True" or "False"; ToLower turns that into the lowercase form
            // written to the XML.
            xmlWriter.WriteElementString("nonBroadcast", profile.HiddenSSID.ToString().ToLower());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteElementString("connectionType", "ESS");
            xmlWriter.WriteElementString("connectionMode", "auto");

            xmlWriter.WriteStartElement("MSM");
            xmlWriter.WriteStartElement("security");
            xmlWriter.WriteStartElement("authEncryption");

            string authentication = null;
            string encryption = null;

            string keyType = null;
            string keyText = null;
            // Only the single best available type is written, so a profile listing several types
            // is stored with just that one.
            Security.Type type = profile.Security.BestAvailable;

            switch (type)
            {
                case Security.Type.None:
                    authentication = "open";
                    encryption = "none";
                    break;
                case Security.Type.WEP:
                    authentication = "open";
                    encryption = "WEP";
                    keyType = "networkKey";
                    // WEP key bytes are written as hex digits rather than as text.
                    keyText = ConvertToHexString(profile.Key);
                    break;
                case Security.Type.WPAPSKTKIP:
                    authentication = "WPAPSK";
                    encryption = "TKIP";
                    keyType = "passPhrase";
                    // WPA keys are written as a text passphrase decoded from the key bytes.
                    keyText = ConvertToASCIIString(profile.Key);
                    break;
                case Security.Type.WPA2PSKTKIP:
                    authentication = "WPA2PSK";
                    encryption = "TKIP";
                    keyType = "passPhrase";
                    keyText = ConvertToASCIIString(profile.Key);
                    break;
                case Security.Type.WPAPSKAES:
                    authentication = "WPAPSK";
                    encryption = "AES";
                    keyType = "passPhrase";
                    keyText = ConvertToASCIIString(profile.Key);
                    break;
                case Security.Type.WPA2PSKAES:
                    authentication = "WPA2PSK";
                    encryption = "AES";
                    keyType = "passPhrase";
                    keyText = ConvertToASCIIString(profile.Key);
                    break;
                default:
                    // Any other type, such as Unspecified, throws here, before the key is written
                    // and before anything reaches the native API.
                    throw new NotSupportedException(String.Format("Unsupported security type: {0}", profile.Security));
            }

            xmlWriter.WriteElementString("authentication", authentication);
            xmlWriter.WriteElementString("encryption", encryption);
            xmlWriter.WriteElementString("useOneX", "false");
            xmlWriter.WriteEndElement();

            // The sharedKey block, and keyIndex with it, appears only when profile.Key is not
            // null.
            if (profile.Key != null)
            {
                xmlWriter.WriteStartElement("sharedKey");
                xmlWriter.WriteElementString("keyType", keyType);
                xmlWriter.WriteElementString("protected", "false");
                xmlWriter.WriteElementString("keyMaterial", keyText);
                xmlWriter.WriteEndElement();

                // keyIndex follows sharedKey inside security and is written only for WEP,
                // selecting key slot 0.
                if (type == Security.Type.WEP)
                {
                    xmlWriter.WriteElementString("keyIndex", "0");
                }
            }

            // These closes end security, MSM and then WLANProfile; authEncryption was already
            // closed before sharedKey.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            // Close flushes the buffered output into the StringBuilder; returning before this
            // would hand back incomplete XML.
            xmlWriter.Close();

            return xml;
        }

        /// <summary>
        /// ASCIIEncoding turns each byte into one character; bytes above 0x7F decode as '?'.
        /// </summary>
        string ConvertToASCIIString(byte[] bytes)
        {
            ASCIIEncoding ae = new ASCIIEncoding();
            return ae.GetString(bytes);
        }

        /// <summary>
        /// Emits two uppercase hex digits per byte, so the result is twice the byte count: {0x0A,
        /// 0xFF} gives "0AFF".
        /// </summary>
        static string ConvertToHexString(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 2);

            for (int i = 0; i < bytes.Length; ++i)
            {
                sb.Append(bytes[i].ToString("X2"));
            }

            return sb.ToString();
        }

        public override string ToString()
        {
            return "Native Wi-Fi";
        }

        #endregion
    }
}
