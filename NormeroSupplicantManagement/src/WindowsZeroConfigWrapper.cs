using System;
using System.Runtime.InteropServices;
using Normero.Networking;

namespace Normero.SupplicantManagement
{
    /// <summary>
    /// Provides a C# wrapper around the native WZC functions defined in Wzcsapi.h.
    /// </summary>
    public class WindowsZeroConfigWrapper
    {
        // Initialization
        [DllImport("WZC.dll", EntryPoint = "WzcInit")]
        public static extern IntPtr Init();

        [DllImport("WZC.dll", EntryPoint = "WzcDeinit")]
        public static extern void Deinit();

        // Enums
        /// <summary>
        /// Encryption types; corresponds to Ndis80211Encryption.
        /// </summary>
        public enum EncryptionType : uint
        {
            /// <summary>
            /// Values are the native enumeration's numbers, not a sequence, so order is not
            /// meaningful; None being 1 and WEP 0 must be kept as they are for marshalling into
            /// LANConfig.privacy.
            /// </summary>
            None = 1,
            WEP = 0,
            TKIP = 4,
            AES = 6,
            Unknown = 7
        }

        /// <summary>
        /// Encryption types expressed as a bitfield; corresponds to
        /// Wireless MIBs NDIS_ENCRYPTION_TYPE.
        /// </summary>
        public enum EncryptionTypeAsBitfield
        {
            /// <summary>
            /// Bit flags: one value can hold several ciphers, which MarshalNetworkList tests with
            /// bitwise AND, so each cipher needs its own bit.
            /// </summary>
            None = 0,
            WEP = 1,
            TKIP = 2,
            AES = 4,
            /// <summary>
            /// Unknown is 5, which is WEP and AES set together, so an Unknown value also passes the
            /// WEP and AES bit tests.
            /// </summary>
            Unknown = 5,
        }

        /// <summary>
        /// Authentication types; corresponds to Ndis80211AuthMode.
        /// </summary>
        public enum AuthenticationType : uint
        {
            /// <summary>
            /// Values are the native enumeration's numbers and are marshalled straight into
            /// LANConfig.authenticationMode, so they must not be renumbered.
            /// </summary>
            Open = 0,
            WPA = 3,
            WPAPSK = 4,
            WPA2 = 6,
            WPA2PSK = 7
        }

        /// <summary>
        /// Authentication types expressed as a bitfield; corresponds to
        /// Wireless MIBs NDIS_802_11_AUTHENTICATION_MODE.
        /// </summary>
        public enum AuthenticationTypeAsBitfield
        {
            /// <summary>
            /// Bit flags tested with bitwise AND in MarshalNetworkList; a network may advertise
            /// WPAPSK and WPA2PSK at once.
            /// </summary>
            Open = 0,
            WPA = 1,
            WPAPSK = 2,
            WPA2 = 4,
            WPA2PSK = 8,
            /// <summary>
            /// 9 is WPA and WPA2PSK set together, so bit tests on Unknown also match those two
            /// modes.
            /// </summary>
            Unknown = 9  // Undocumented
        }

        /// <summary>
        /// Used for marshalling.
        /// </summary>
        public struct EAPOLParameters
        {
            /// <summary>
            /// Field order and widths follow the native layout; this struct is embedded by value
            /// inside LANConfig, so any change shifts every later LANConfig field.
            /// </summary>
            public uint enable8021x;
            public uint eapFlags;
            public uint eapType;
            public uint authDataLength;
            public IntPtr authDataPointer;
        }

        /// <summary>
        /// An NDIS80211Configuration equivalent.
        /// </summary>
        public struct NDIS80211Configuration
        {
            /// <summary>
            /// Length of structure.
            /// </summary>
            public uint Length;

            /// <summary>
            /// Beacon period in milliseconds.
            /// </summary>
            public uint BeaconPeriod;

            /// <summary>
            /// ATIM window in milliseconds.
            /// </summary>
            public uint ATIMWindow;

            /// <summary>
            /// Current frequency.
            /// </summary>
            public uint DSConfig;

            /// <summary>
            /// Frequency hopping parameters.
            /// </summary>
            public NDIS80211ConfigurationFH FHConfig;
        }

        /// <summary>
        /// An NDIS80211ConfigurationFH equivalent.
        /// </summary>
        public struct NDIS80211ConfigurationFH
        {
            /// <summary>
            /// Length of structure.
            /// </summary>
            public uint Length;

            /// <summary>
            /// Hop pattern.
            /// </summary>
            public uint HopPattern;

            /// <summary>
            /// Hop set.
            /// </summary>
            public uint HopSet;

            /// <summary>
            /// Dwell time in milliseconds.
            /// </summary>
            public uint DwellTime;
        }

        /// <summary>
        /// A structure holding network information for a wireless LAN implementing NDIS.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class LANConfig
        {
            /// <summary>
            /// Sequential layout with fixed-size arrays: each byte array must keep exactly its
            /// SizeConst length or StructureToPtr fails, and the field order must match the native
            /// structure byte for byte.
            /// </summary>
            public uint length;
            public uint controlFlags;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] macAddress = new byte[6];
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] reserved = new byte[2];
            /// <summary>
            /// Initialised here, but its bytes array is null until the caller sets a 32-byte array
            /// before marshalling.
            /// </summary>
            public UnmanagedSSID ssid = new UnmanagedSSID();
            public EncryptionType privacy;
            public int rssi;
            public int networkTypeInUse;
            public NDIS80211Configuration configuration;
            public int infrastructureMode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] supportedRates = new byte[8];
            public uint keyIndex;
            public uint keyLength;
            /// <summary>
            /// Holds the raw key for WEP keys of 5 or 13 characters; hex keys are converted
            /// natively instead.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] keyMaterial = new byte[32];
            public AuthenticationType authenticationMode;
            public RawData userData;
            public EAPOLParameters eapolParameters;
            public RawData networkData;
            public uint WPAMCastCipher;
            public uint mediaType;
        }

        /// <summary>
        /// An NDIS SSID.
        /// </summary>
        public struct UnmanagedSSID
        {
            /// <summary>
            /// length counts only the bytes in use; bytes is always marshalled as 32, so it must be
            /// a 32-byte array before StructureToPtr.
            /// </summary>
            public uint length;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] bytes;
        }

        /// <summary>
        /// An arbitrary data type.
        /// </summary>
        public struct RawData
        {
            public uint length;
            public IntPtr pointer;
        }

        /// <summary>
        /// A network scan.
        /// </summary>
        public struct Network
        {
            /// <summary>
            /// Pointer to native SSID bytes owned by the callee; the reader copies ssidLength bytes
            /// and then frees it with FreeMemory.
            /// </summary>
            public IntPtr ssid;
            public uint ssidLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] bssid;
            public AuthenticationTypeAsBitfield authenticationType;
            public EncryptionTypeAsBitfield encryptionType;
            public EncryptionTypeAsBitfield rsnEncryptionType;
            /// <summary>
            /// Native key buffer, read and freed only when keyLength is greater than zero.
            /// </summary>
            public IntPtr key;
            public uint keyLength;
            public int priority;
            public int rssi;
        }

        /// <summary>
        /// Gets the currently connected network.
        /// </summary>
        /// <param name="interfaceGuid">Interface GUID specified using the registry format (e.g. "{26A5683E-2826-4861-8DEB-942FEA214CF5}").</param>
        /// <param name="ssidLength">Length of the requested SSID.</param>
        /// <param name="bssid">6-byte array containing the BSSID of the requested network.</param>
        /// <returns>A pointer to the unmanaged SSID bytes.  Free with: FreeMemory(IntPtr)</returns>
        [DllImport("WZC.dll", EntryPoint = "WzcNetworkGet")]
        public static extern IntPtr GetNetwork([MarshalAs(UnmanagedType.LPWStr)] string interfaceGuid, out uint ssidLength, byte[] bssid);

        /// <summary>
        /// Gets the currently connected network.
        /// </summary>
        /// <param name="interfaceGuid">Interface GUID specified using the registry format (e.g. "{26A5683E-2826-4861-8DEB-942FEA214CF5}").</param>
        /// <param name="ssidLength">Length of the requested SSID.</param>
        /// <param name="bssid">6-byte array containing the BSSID of the requested network.</param>
        /// <returns>A pointer to the unmanaged SSID bytes.  Free with: FreeMemory(IntPtr)</returns>
        [DllImport("WZC.dll", EntryPoint = "NdisNetworkGet")]
        public static extern IntPtr GetNetworkNDIS([MarshalAs(UnmanagedType.LPWStr)] string interfaceGuid, out uint ssidLength, byte[] bssid);

        /// <summary>
        /// Disconnects from the requested network.
        /// </summary>
        /// <param name="ssid">The requested SSID.</param>
        /// <param name="ssidLength">The SSID length in bytes.</param>
        /// <returns>0 if unable to disconnect; nonzero otherwise.</returns>
        [DllImport("WZC.dll", EntryPoint = "WzcNetworkDisconnect")]
        public static extern int Disconnect(byte[] ssid, uint ssidLength);

        /// <summary>
        /// Converts a hexadecimal string to a key, then stores the result in a
        /// LANConfig structure.  Limited to hexadecimal strings.
        ///
        /// Reference: http://msdn.microsoft.com/library/default.asp?url=/library/en-us/netlegacy/netlegacy/wzcutils_1.asp
        /// </summary>
        /// <param name="pwzcConfig">Pointer to an unmanaged LANConfig structure.</param>
        /// <param name="passphrase">Null-terminated ASCII string containing hexadecimal.</param>
        /// <returns>0 if unable to convert password to key; nonzero otherwise.</returns>
        [DllImport("WZC.dll", EntryPoint = "WzcPasswordToKey")]
        public static extern int PasswordToKey(IntPtr pwzcConfig, byte[] passphrase);

        /// <summary>
        /// Adds networks to the preferred network list.
        /// </summary>
        /// <param name="configs">An array of unmanaged LANConfig structures.</param>
        /// <param name="num_configs">Number of networks to be added.</param>
        /// <returns>0 if unable to add networks; nonzero otherwise.</returns>
        [DllImport("WZC.dll", EntryPoint = "WzcNetworksAdd")]
        public static extern int AddNetworks(IntPtr configs, uint num_configs);

        /// <summary>
        /// Deletes networks from the preferred network list.
        /// </summary>
        /// <param name="ssids">An array of unmanaged SSIDs.</param>
        /// <param name="num_ssids">The number of networks to be deleted.</param>
        /// <returns>0 if unable to delete networks; nonzero otherwise.</returns>
        [DllImport("WZC.dll", EntryPoint = "WzcNetworksDelete")]
        public static extern int DeleteNetworks(IntPtr ssids, uint num_ssids);

        /// <summary>
        /// Gets the preferred network list.
        /// </summary>
        /// <param name="networkCount">The number of networks found.</param>
        /// <returns>An unmanaged list of Network structures.</returns>
        [DllImport("WZC.dll", EntryPoint = "WzcPreferredlistGet")]
        public static extern IntPtr GetPreferredList(out int networkCount);

        /// <summary>
        /// Retrieve a list of available networks.
        /// </summary>
        /// <param name="networkCount">Number of networks found.</param>
        /// <returns>A unmanaged list of NetworkNativeFormat (Network) structures.</returns>
        [DllImport("WZC.dll", EntryPoint = "WzcScanListGet")]
        public static extern IntPtr GetScanList(out int networkCount);

        /// <summary>
        /// Releases buffers returned by the WZC.dll functions, including the list itself and the
        /// ssid and key pointers inside each Network entry.
        /// </summary>
        [DllImport("WZC.dll", EntryPoint = "FreeMemory")]
        public static extern void FreeMemory(IntPtr pointer);
    }
}
