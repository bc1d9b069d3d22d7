/*
 * Manages the Windows Zero Configuration supplicant through the native calls in
 * WindowsZeroConfigWrapper: reading the connected SSID, disconnecting, listing scanned and
 * preferred networks, and adding or removing preferred entries. An instance exists only after the
 * constructor has initialized the native side, because it throws on failure. Read paths receive
 * native buffers, copy them into managed SSID, BSSID and WirelessNetworkProfile objects, then hand
 * the buffers back with FreeMemory. Write paths lay out LANConfig or UnmanagedSSID structures back
 * to back in one AllocHGlobal block, pass that block to the native add or delete call, and free it
 * in a finally block. Direct connection is not supported.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Normero.Networking;

namespace Normero.SupplicantManagement
{
    /// <summary>
    /// WZC supplicant manager.
    /// </summary>
    public class WindowsZeroConfigManager : ISupplicantManager
    {
        #region ISupplicantManager

        /// <summary>
        /// Initializes the WZC manager.
        /// </summary>
        public WindowsZeroConfigManager()
        {
            // Init is called once per manager instance, and its result is kept in handle.
            handle = WindowsZeroConfigWrapper.Init();

            // A zero handle means the native side could not start, so no instance is produced and
            // no other member can be called.
            if (IntPtr.Zero == handle)
            {
                throw new ApplicationException("Couldn't initialize WZC.");
            }
        }

        /// <summary>
        /// This ISupplicantManager does not support connecting directly.
        /// </summary>
        public bool CanConnectDirectly
        {
            // Matches Connect, which always throws NotSupportedException.
            get { return false; }
        }

        /// <summary>
        /// Friendly name.
        /// </summary>
        /// <returns>The friendly name.</returns>
        public override string ToString()
        {
            return "Windows Zero Configuration";
        }

        #region Private Helper Methods

        /// <summary>
        /// Gets the string representation of the BSSID in WMI format.
        /// </summary>
        /// <param name="bssid">The null-delimited BSSID.</param>
        /// <returns>A 48-bit hexadecimal string.</returns>
        private string BSSIDToString(byte[] bssid)
        {
            // Capacity and maximum capacity are both 12, which is two lowercase hex digits for
            // each byte of a 6-byte BSSID. For example, {0x00,0x1A,0x2B,0x3C,0x4D,0x5E} gives
            // "001a2b3c4d5e". Appending past 12 characters, as a 7-byte array would, throws
            // ArgumentOutOfRangeException.
            System.Text.StringBuilder bssidString = new System.Text.StringBuilder(12, 12);

            foreach (byte b in bssid)
            {
                bssidString.Append(b.ToString("x2"));
            }

            return bssidString.ToString();
        }

        #endregion

        /// <summary>
        /// This ISupplicantManager does not support connecting directly.
        /// </summary>
        /// <param name="network">The profile to connect to.</param>
        public void Connect(WirelessNetworkProfile network)
        {
            throw new NotSupportedException("WZC does not support connecting directly.");
        }

        /// <summary>
        /// Disconnects from the currently connected SSID.
        /// </summary>
        public void Disconnect()
        {
            // Reading ConnectedSSID makes its own native query, so the SSID passed on is whatever
            // is reported as connected at this moment.
            SSID ssid = ConnectedSSID;

            // Both a missing network and an SSID whose Empty flag is set are rejected before any
            // native disconnect call.
            if (null == ssid || ssid.Empty)
            {
                throw new ApplicationException("No connected SSID to disconnect from.");
            }

            // The raw SSID bytes and their byte count are passed rather than a string, and a zero
            // return is turned into an exception that names the SSID.
            int result = WindowsZeroConfigWrapper.Disconnect(ssid.Bytes, (uint)ssid.Length);

            if (0 == result)
            {
                throw new ApplicationException(string.Format("WZC manager unable to disconnect from {0}.", ssid));
            }
        }

        /// <summary>
        /// Returns whether there is a connection or not.
        /// </summary>
        public bool Connected
        {
            get
            {
                uint actual;

                Guid interfaceGuid = Guid.Empty;
                // Queries with the all-zero interface GUID in braced form and a null BSSID buffer.
                // Only whether a pointer comes back matters here; the length written to actual is
                // ignored.
                IntPtr networkPtr = WindowsZeroConfigWrapper.GetNetwork(interfaceGuid.ToString("B"), out actual, null);
                WindowsZeroConfigWrapper.FreeMemory(networkPtr);

                // True whenever the native call returned a buffer, that is, whenever some SSID was
                // reported.
                return IntPtr.Zero != networkPtr;
            }
        }

        /// <summary>
        /// Gets the currently connected SSID across all wireless interfaces.
        /// </summary>
        public SSID ConnectedSSID
        {
            get
            {
                uint actual;
                byte[] ssidBytes;
                SSID ssid = null;

                Guid interfaceGuid = Guid.Empty;
                // This is the same query as Connected: the all-zero interface GUID and no BSSID
                // buffer, so only the SSID bytes and their count in actual come back. Guid.Empty
                // contains no letters, so the upper-casing done in GetNetwork would change nothing
                // here.
                IntPtr ssidPtr = WindowsZeroConfigWrapper.GetNetwork(interfaceGuid.ToString("B"), out actual, null);

                if (ssidPtr != IntPtr.Zero)
                {
                    // The bytes are copied out before FreeMemory releases the native buffer, so
                    // this order must be kept.
                    ssidBytes = new byte[actual];
                    Marshal.Copy(ssidPtr, ssidBytes, 0, (int)actual);
                    WindowsZeroConfigWrapper.FreeMemory(ssidPtr);

                    ssid = new SSID(ssidBytes);
                }

                // Null when no network is reported, which Disconnect treats as nothing to
                // disconnect from.
                return ssid;
            }
        }

        /// <summary>
        /// Scans for wireless access points.
        /// </summary>
        /// <returns>A list of WirelessNetworkProfiles.</returns>
        public ProfileList GetScanList()
        {
            int networkCount;
            // The native call returns one contiguous array of Network structures, with the count
            // in networkCount. A zero pointer is treated as failure.
            IntPtr pointer = WindowsZeroConfigWrapper.GetScanList(out networkCount);

            if (IntPtr.Zero == pointer)
            {
                throw new ApplicationException("WZC manager unable to get scan list.");
            }

            // Marshaling also frees the SSID and key buffers of each entry, so only the outer
            // array is left to free below.
            ProfileList list = MarshalNetworkList(networkCount, pointer);

            WindowsZeroConfigWrapper.FreeMemory(pointer);

            return list;
        }

        /// <summary>
        /// Marshals a list of unmanaged networks to C# WirelessNetworkProfiles.
        /// </summary>
        /// <param name="networkCount">The number of networks to marshal.</param>
        /// <param name="scanListPointer">Pointer to an unmanaged network array.</param>
        /// <returns>A list of WirelessNetworkProfiles.</returns>
        private static ProfileList MarshalNetworkList(int networkCount, IntPtr scanListPointer)
        {
            ProfileList list = new ProfileList();

            // A count of zero or less returns an empty list without reading the pointer.
            if (0 < networkCount)
            {
                WindowsZeroConfigWrapper.Network network = new WindowsZeroConfigWrapper.Network();
                object o;

                for (int index = 0; index < networkCount; index++)
                {
                    // Each entry is read at the current pointer, which then advances by the
                    // managed size of Network. For example, the third entry is read at the start
                    // plus 2 * SizeOf(Network). This layout must match the native structure for
                    // the offsets to line up.
                    o = Marshal.PtrToStructure(scanListPointer, typeof(WindowsZeroConfigWrapper.Network));

                    network = (WindowsZeroConfigWrapper.Network)o;
                    scanListPointer = (IntPtr)((long)scanListPointer + Marshal.SizeOf(typeof(WindowsZeroConfigWrapper.Network)));

                    WirelessNetworkProfile profile = new WirelessNetworkProfile();

                    // ssidLength bytes are copied first, and only then is the native SSID buffer
                    // of this entry released.
                    byte[] ssidBytes = new byte[network.ssidLength];
                    Marshal.Copy(network.ssid, ssidBytes, 0, (int)network.ssidLength);
                    WindowsZeroConfigWrapper.FreeMemory(network.ssid);
                    profile.SSID = new SSID(ssidBytes);
                    profile.BSSID = new BSSID(network.bssid);
                    profile.SignalStrength = network.rssi;

                    // An exact None encryption with Open authentication counts as unsecured, an
                    // exact WEP value counts as WEP, and everything else is decoded bit by bit.
                    // Because the first two tests use equality, a WEP bit combined with other bits
                    // falls through to the bitfield branch.
                    if (WindowsZeroConfigWrapper.EncryptionTypeAsBitfield.None == network.encryptionType &&
                        WindowsZeroConfigWrapper.AuthenticationTypeAsBitfield.Open == network.authenticationType)
                    {
                        profile.Security.Add(Security.Type.None);
                    }
                    else if (WindowsZeroConfigWrapper.EncryptionTypeAsBitfield.WEP == network.encryptionType)
                    {
                        profile.Security.Add(Security.Type.WEP);
                    }
                    else
                    {
                        // WPA-PSK is paired with encryptionType and WPA2-PSK with
                        // rsnEncryptionType, and one entry can yield several types. For example,
                        // authenticationType 10 (WPAPSK 2 | WPA2PSK 8), encryptionType TKIP 2 and
                        // rsnEncryptionType AES 4 add WPAPSKTKIP, then WPA2PSKAES. An entry with
                        // neither PSK bit set gets no security type at all.
                        if (0 != (network.authenticationType & WindowsZeroConfigWrapper.AuthenticationTypeAsBitfield.WPAPSK))
                        {
                            if (0 != (network.encryptionType & WindowsZeroConfigWrapper.EncryptionTypeAsBitfield.AES))
                            {
                                profile.Security.Add(Security.Type.WPAPSKAES);
                            }

                            if (0 != (network.encryptionType & WindowsZeroConfigWrapper.EncryptionTypeAsBitfield.TKIP))
                            {
                                profile.Security.Add(Security.Type.WPAPSKTKIP);
                            }
                        }

                        if (0 != (network.authenticationType & WindowsZeroConfigWrapper.AuthenticationTypeAsBitfield.WPA2PSK))
                        {
                            if (0 != (network.rsnEncryptionType & WindowsZeroConfigWrapper.EncryptionTypeAsBitfield.AES))
                            {
                                profile.Security.Add(Security.Type.WPA2PSKAES);
                            }

                            if (0 != (network.rsnEncryptionType & WindowsZeroConfigWrapper.EncryptionTypeAsBitfield.TKIP))
                            {
                                profile.Security.Add(Security.Type.WPA2PSKTKIP);
                            }
                        }
                    }

                    // When the entry carries a key, its bytes are copied out and its native key
                    // buffer is released, in the same order as for the SSID.
                    if (0 < network.keyLength)
                    {
                        byte[] keyBytes = new byte[network.keyLength];
                        Marshal.Copy(network.key, keyBytes, 0, (int)network.keyLength);
                        WindowsZeroConfigWrapper.FreeMemory(network.key);
                    }

                    // Profiles are added in the native order of the entries.
                    list.Add(profile);
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the list of preferred networks.
        /// </summary>
        /// <returns>A list of WirelessNetworkProfiles.</returns>
        public ProfileList GetPreferredList()
        {
            int networkCount;
            // Follows the same pattern as GetScanList: the preferred list comes back as an array
            // of Network structures, which MarshalNetworkList decodes.
            IntPtr pointer = WindowsZeroConfigWrapper.GetPreferredList(out networkCount);

            if (IntPtr.Zero == pointer)
            {
                throw new ApplicationException("WZC manager unable to get preferred list.");
            }

            ProfileList list = MarshalNetworkList(networkCount, pointer);

            // The outer array is released here, since the buffers of each entry were already freed
            // during marshaling.
            WindowsZeroConfigWrapper.FreeMemory(pointer);

            return list;
        }

        /// <summary>
        /// Adds the specified networks to the preferred list.
        /// </summary>
        /// <param name="networks">The profiles to add.</param>
        public void AddToPreferredList(List<WirelessNetworkProfile> networks)
        {
            // One unmanaged block holds every LANConfig back to back; for example, 3 profiles take
            // 3 * SizeOf(LANConfig) bytes. tempPtr walks the block while pointer keeps its start
            // for AddNetworks and FreeHGlobal.
            IntPtr pointer = Marshal.AllocHGlobal(networks.Count * Marshal.SizeOf(typeof(WindowsZeroConfigWrapper.LANConfig)));
            IntPtr tempPtr = pointer;

            try
            {
                foreach (WirelessNetworkProfile profile in networks)
                {
                    WindowsZeroConfigWrapper.LANConfig lanConfig = new WindowsZeroConfigWrapper.LANConfig();

                    // required
                    lanConfig.infrastructureMode = 1; // HTWZC, HTMicrosoftSDK
                    lanConfig.networkTypeInUse = 4; // HTWZC, HTMicrosoftSDK

                    // required
                    lanConfig.ssid.bytes = new byte[32];
                    // The SSID goes into a fixed 32-byte field, and an SSID longer than 32 bytes
                    // makes CopyTo throw ArgumentException.
                    lanConfig.ssid.length = (uint)profile.SSID.Length;
                    profile.SSID.Bytes.CopyTo(lanConfig.ssid.bytes, 0);

                    // Only the single type chosen by BestAvailable is written; any other security
                    // types the profile lists are not.
                    SecurityInfo info = ToWZCSecurity(profile.Security);

                    lanConfig.authenticationMode = info.authenticationType;
                    lanConfig.privacy = info.encryptionType;
                    lanConfig.keyIndex = 0; // HTWZC, HTMicrosoftSDK

                    // A null key leaves keyLength at zero and controlFlags unset, so the entry is
                    // added without key material.
                    if (null != profile.Key)
                    {
                        if (WindowsZeroConfigWrapper.EncryptionType.WEP == info.encryptionType)
                        {
                            if (10 == profile.Key.Length ||
                                26 == profile.Key.Length)
                            {
                                // 10 or 26 characters are treated as hex text, so the key is half
                                // as many bytes: 26 characters give 13 key bytes.
                                lanConfig.keyLength = (uint)(profile.Key.Length / 2);
                                ProfileStore.ParseHexString(Encoding.ASCII.GetString(profile.Key)).CopyTo(lanConfig.keyMaterial, 0);
                            }
                            else if (5 == profile.Key.Length ||
                                     13 == profile.Key.Length)
                            {
                                // 5 or 13 bytes are copied as raw key material. A WEP key of any
                                // other length leaves keyLength at 0 and keyMaterial zeroed.
                                lanConfig.keyLength = (uint)(profile.Key.Length);
                                profile.Key.CopyTo(lanConfig.keyMaterial, 0);
                            }
                        }
                        else if (WindowsZeroConfigWrapper.AuthenticationType.WPAPSK == info.authenticationType ||
                                 WindowsZeroConfigWrapper.AuthenticationType.WPA2PSK == info.authenticationType)
                        {
                            // A 64-character key is read as hex and parses into 32 bytes, which
                            // fill keyMaterial exactly. A passphrase of 8 to 63 characters is
                            // handled after marshaling, by PasswordToKey.
                            if (64 == profile.Key.Length)
                            {
                                lanConfig.keyLength = (uint)profile.Key.Length / 2;
                                ProfileStore.ParseHexString(Encoding.ASCII.GetString(profile.Key)).CopyTo(lanConfig.keyMaterial, 0);
                            }

                            // enable8021x is set for every WPA-PSK or WPA2-PSK profile with a key,
                            // whatever the key's length.
                            lanConfig.eapolParameters.enable8021x = 1;
                        }

                        // Set for every profile with a key, including keys whose length matched
                        // none of the cases above.
                        lanConfig.controlFlags = 3; // {AUTHMODE=0x1,WEPKEY=0x2}
                    }

                    try
                    {
                        // fDeleteOld is false because the block from AllocHGlobal holds no earlier
                        // structure to release. A marshaling failure is rethrown with the profile
                        // named, and the finally block still frees the whole block.
                        Marshal.StructureToPtr(lanConfig, tempPtr, false);
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException(string.Format("Could not marshal {0} to be added: {1}", profile, e.Message));
                    }

                    if (null != profile.Key)
                    {
                        if (WindowsZeroConfigWrapper.AuthenticationType.WPAPSK == info.authenticationType ||
                            WindowsZeroConfigWrapper.AuthenticationType.WPA2PSK == info.authenticationType)
                        {
                            // Only a passphrase (8 to 63 characters) is turned into the key here.
                            if (profile.Key.Length >= 8 &&
                                profile.Key.Length <= 63)
                            {
                                // Copying into a buffer one byte longer leaves a trailing zero,
                                // which gives the null-terminated string the native call takes.
                                // For example, an 8-character passphrase becomes a 9-byte array.
                                byte[] key = new byte[profile.Key.Length + 1];	// 1 for nullbyte
                                Array.Copy(profile.Key, key, profile.Key.Length);

                                // This must run after StructureToPtr. It stores the derived key in
                                // the unmanaged LANConfig at tempPtr, and marshaling afterwards
                                // would overwrite that key.
                                WindowsZeroConfigWrapper.PasswordToKey(tempPtr, key);
                            }
                        }
                    }

                    // Advances by the same size used for the allocation, so entry n starts at
                    // pointer + n * SizeOf(LANConfig).
                    tempPtr = Normero.Utilities.PointerMath.OffsetPointer(tempPtr, Marshal.SizeOf(lanConfig));
                }

                // All entries go to the native side in one call together with the profile count. A
                // zero return throws, and the finally block still releases the block.
                int success = WindowsZeroConfigWrapper.AddNetworks(pointer, (uint)networks.Count);

                if (0 == success)
                {
                    throw new ApplicationException("WZC manager unable to add networks to the preferred list.");
                }
            }
            finally
            {
                // The block is freed whether marshaling, key conversion or the add call succeeded
                // or threw.
                Marshal.FreeHGlobal(pointer);
            }
        }

        /// <summary>
        /// Removes the specified SSIDs from the preferred list.
        /// </summary>
        /// <param name="ssids">The SSIDs to remove.</param>
        public void RemoveFromPreferredList(List<SSID> ssids)
        {
            WindowsZeroConfigWrapper.UnmanagedSSID unmanagedSSID = new WindowsZeroConfigWrapper.UnmanagedSSID();
            // Uses the same layout as AddToPreferredList: one block of UnmanagedSSID entries
            // placed back to back.
            IntPtr pointer = Marshal.AllocHGlobal(ssids.Count * Marshal.SizeOf(unmanagedSSID));
            IntPtr tempPtr = pointer;

            // We're only looking at the first 32 bytes in the WZC object, so no sense
            // making this call per iteration
            unmanagedSSID.bytes = new byte[32];

            try
            {
                foreach (SSID ssid in ssids)
                {
                    // Each SSID overwrites the start of the shared 32-byte buffer and sets length.
                    // StructureToPtr copies the buffer's contents into the block, so reusing the
                    // buffer does not change entries already written. An SSID longer than 32 bytes
                    // makes CopyTo throw.
                    ssid.Bytes.CopyTo(unmanagedSSID.bytes, 0);
                    unmanagedSSID.length = (uint)(ssid.Length);

                    try
                    {
                        Marshal.StructureToPtr(unmanagedSSID, tempPtr, false);
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException(string.Format("Could not marshal {0} to be removed: {1}", ssid, e.Message));
                    }

                    // Entry n lands at pointer + n * SizeOf(UnmanagedSSID).
                    tempPtr = Normero.Utilities.PointerMath.OffsetPointer(tempPtr, Marshal.SizeOf(unmanagedSSID));
                }

                // One native call deletes all the SSIDs, and a zero return means failure.
                int success = WindowsZeroConfigWrapper.DeleteNetworks(pointer, (uint)ssids.Count);

                if (0 == success)
                {
                    throw new ApplicationException("WZC manager unable to delete networks from the preferred list.");
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pointer);
            }
        }

        /// <summary>
        /// Gets some info about the network using a list of interface GUIDs.
        /// </summary>
        /// <param name="interfaceGUIDs">The interface GUIDs.</param>
        /// <returns>A good amount of wireless network info.</returns>
        public Network GetNetwork(System.Collections.Generic.ICollection<Guid> interfaceGUIDs)
        {
            // Starts as a default Network, which is returned unchanged if the collection is empty
            // or no interface reports a network.
            Network network = new Network();
            uint ssidLength;
            // One buffer of BSSID.FixedLength bytes is passed to every native call, for the native
            // side to fill.
            byte[] bssidBytes = new byte[BSSID.FixedLength];
            IntPtr ptr;
            byte[] ssidBytes;

            foreach (Guid guid in interfaceGUIDs)
            {
                // GUIDs are passed in braced, upper-case registry form. The loop stops at the
                // first interface that returns a buffer, so earlier GUIDs in the collection take
                // precedence.
                ptr = WindowsZeroConfigWrapper.GetNetwork(guid.ToString("B").ToUpper(), out ssidLength, bssidBytes);

                if (IntPtr.Zero != ptr)
                {
                    ssidBytes = new byte[ssidLength];
                    Marshal.Copy(ptr, ssidBytes, 0, (int)ssidLength);
                    WindowsZeroConfigWrapper.FreeMemory(ptr);

                    // Unlike ConnectedSSID, this passes the length from the native call explicitly
                    // along with the bytes.
                    network.SSID = new SSID(ssidBytes, ssidLength);
                    network.BSSID = new BSSID(bssidBytes);
                    network.Guid = guid;

                    break;
                }
            }

            return network;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Converts the best available security type to its WZC counterpart.
        /// </summary>
        /// <param name="security">The security settings of a profile.</param>
        /// <returns>The WZC authentication and encryption types.</returns>
        private static SecurityInfo ToWZCSecurity(Security security)
        {
            // Default-initialized, so authenticationType is Open (value 0) until a branch sets it.
            SecurityInfo info = new SecurityInfo();
            // Each known type maps to an authentication mode and a cipher; for example,
            // WPA2PSKTKIP gives WPA2PSK with TKIP.
            Security.Type best = security.BestAvailable;

            if (Security.Type.None == best)
            {
                info.authenticationType = WindowsZeroConfigWrapper.AuthenticationType.Open;
                info.encryptionType = WindowsZeroConfigWrapper.EncryptionType.None;
            }
            else if (Security.Type.WEP == best)
            {
                info.authenticationType = WindowsZeroConfigWrapper.AuthenticationType.Open;
                info.encryptionType = WindowsZeroConfigWrapper.EncryptionType.WEP;
            }
            else if (Security.Type.WPAPSKTKIP == best)
            {
                info.authenticationType = WindowsZeroConfigWrapper.AuthenticationType.WPAPSK;
                info.encryptionType = WindowsZeroConfigWrapper.EncryptionType.TKIP;
            }
            else if (Security.Type.WPA2PSKTKIP == best)
            {
                info.authenticationType = WindowsZeroConfigWrapper.AuthenticationType.WPA2PSK;
                info.encryptionType = WindowsZeroConfigWrapper.EncryptionType.TKIP;
            }
            else if (Security.Type.WPAPSKAES == best)
            {
                info.authenticationType = WindowsZeroConfigWrapper.AuthenticationType.WPAPSK;
                info.encryptionType = WindowsZeroConfigWrapper.EncryptionType.AES;
            }
            else if (Security.Type.WPA2PSKAES == best)
            {
                info.authenticationType = WindowsZeroConfigWrapper.AuthenticationType.WPA2PSK;
                info.encryptionType = WindowsZeroConfigWrapper.EncryptionType.AES;
            }
            else
            {
                // Any other type keeps the default Open authentication and marks the encryption as
                // Unknown.
                info.encryptionType = WindowsZeroConfigWrapper.EncryptionType.Unknown;
            }

            return info;
        }

        /// <summary>
        /// Native handle from Init, which is never zero in a constructed instance because the
        /// constructor throws first.
        /// </summary>
        IntPtr handle;

        /// <summary>
        /// The authentication and encryption pair produced by ToWZCSecurity. AddToPreferredList
        /// writes it into LANConfig and uses it to choose how the key is read.
        /// </summary>
        private struct SecurityInfo
        {
            public WindowsZeroConfigWrapper.AuthenticationType authenticationType;
            public WindowsZeroConfigWrapper.EncryptionType encryptionType;
        }

        #endregion
    }
}
