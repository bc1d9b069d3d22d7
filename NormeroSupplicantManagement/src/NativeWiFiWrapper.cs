/*
 * Declares the Windows Native Wifi calls and managed mirrors of their structures. OpenHandle
 * yields the client handle, and EnumerateInterfaces yields the interface GUIDs that the
 * per-interface calls take together with that handle. List and query results arrive as pointers
 * that a caller marshals into these structs and then releases with FreeMemory. Sequential layout
 * maps fields by position, so their order, types and fixed array sizes must match the native
 * structures; reordering, removing or resizing a field shifts every field after it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Normero.SupplicantManagement
{
    /// <summary>
    /// P/Invoke declarations for the Windows Native Wifi API (wlanapi.dll) that NativeWiFiManager
    /// uses, with the structures laid out as in wlanapi.h. Functions return 0 (ERROR_SUCCESS) on
    /// success; lists come back in buffers the caller releases with FreeMemory. A list structure
    /// holds its header and its first entry; further entries follow the first one.
    /// </summary>
    static class NativeWiFiWrapper
    {
        /// <summary>
        /// The name binds to the system wlanapi.dll; where it is absent, the first call throws
        /// DllNotFoundException instead of returning an error code.
        /// </summary>
        const string dll = "wlanapi.dll";

        /// <summary>
        /// The numbers must equal the native authentication constants, because the API hands back
        /// raw values; an unlisted value still marshals and simply has no name.
        /// </summary>
        public enum AuthenticationAlgorithm : uint { _80211Open = 1, _80211SharedKey = 2, WPA = 3, WPAPSK = 4, WPANone = 5, RSNA = 6, RSNAPSK = 7 }
        /// <summary>
        /// These are the native cipher numbers, so they are not consecutive: 3 has no name here,
        /// and WEP of any key length is 0x101.
        /// </summary>
        public enum CipherAlgorithm : uint { None = 0, WEP40 = 1, TKIP = 2, CCMP = 4, WEP104 = 5, WEP = 0x101 }
        /// <summary>
        /// Numbering starts at 0 and follows the native order, so a new member can only be
        /// appended.
        /// </summary>
        public enum InterfaceState : uint { NotReady, Connected, AdHocNetworkFormed, Disconnecting, Disconnected, Associating, Discovering, Authenticating }
        /// <summary>
        /// Only the opcode under which QueryInterface returns a ConnectionAttributes is named; its
        /// value must stay equal to the native opcode.
        /// </summary>
        public enum InterfaceOpcode : uint { CurrentConnection = 7 }
        public enum OpcodeValueType : uint { QueryOnly, SetByGroupPolicy, SetByUser, Invalid }
        /// <summary>
        /// Starts at 1 like the native type; Any asks for both infrastructure and independent
        /// networks.
        /// </summary>
        public enum BSSType : uint { Infrastructure = 1, Independent = 2, Any = 3 }
        /// <summary>
        /// An enum over uint marshals as 32 bits, the size of the native BOOL that
        /// GetNetworkBssList takes.
        /// </summary>
        public enum SecurityEnabled : uint { No, Yes }
        /// <summary>
        /// Zero asks for the plain list, without the extra flags that add ad hoc or hidden-network
        /// profiles.
        /// </summary>
        public enum ScanListFlags : uint { None = 0 }

        /// <summary>
        /// Only the first length bytes are the name, and they are raw bytes, not text: for a 4-byte
        /// SSID, length is 4 and bytes 4 to 31 are ignored.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SSID
        {
            public uint length;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] bytes;
        }

        /// <summary>
        /// CharSet.Unicode makes the 256-character description 512 bytes, so an entry is 16 + 512 +
        /// 4 = 532 bytes, the stride used when walking the list.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct InterfaceInfo
        {
            public Guid guid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string description;
            public InterfaceState state;
        }

        /// <summary>
        /// Only the first entry is declared; entry n starts 8 + n × 532 bytes from the list
        /// pointer, so the third entry (n = 2) begins at byte 1072.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct InterfaceInfoList
        {
            /// <summary>
            /// When zero, firstInterfaceInfo holds nothing valid and must not be read.
            /// </summary>
            public uint itemCount;
            public uint index;
            public InterfaceInfo firstInterfaceInfo;
        }

        /// <summary>
        /// 512 bytes of name plus 4 of flags make each entry 516 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ProfileInfo
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string profileName;
            public uint flags;
        }

        /// <summary>
        /// Entries follow firstProfileInfo in the order of connection preference, entry n at byte 8
        /// + n × 516.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ProfileInfoList
        {
            public uint itemCount;
            public uint index;
            public ProfileInfo firstProfileInfo;
        }

        /// <summary>
        /// Embedded by value in ConnectionAttributes, so any change in its size moves the
        /// securityAttributes that follow it there.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct AssociationAttributes
        {
            public SSID ssid;
            public BSSType bssType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] bssid;
            public uint phyType;
            public uint phyIndex;
            /// <summary>
            /// A percentage, 0 to 100.
            /// </summary>
            public uint signalQuality;
            /// <summary>
            /// rxRate and txRate are in kilobits per second.
            /// </summary>
            public uint rxRate;
            public uint txRate;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SecurityAttributes
        {
            /// <summary>
            /// securityEnabled and oneXEnabled are native BOOLs, so any nonzero value means true.
            /// </summary>
            public int securityEnabled;
            public int oneXEnabled;
            public AuthenticationAlgorithm authenticationAlgorithm;
            public CipherAlgorithm cipherAlgorithm;
        }

        /// <summary>
        /// QueryInterface with CurrentConnection points its data at one of these; it is read from
        /// that pointer, and the buffer is freed afterwards.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ConnectionAttributes
        {
            public InterfaceState interfaceState;
            /// <summary>
            /// The native connection mode as a raw number; 0 means a saved profile was used.
            /// </summary>
            public uint connectionMode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string profileName;
            public AssociationAttributes associationAttributes;
            public SecurityAttributes securityAttributes;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct BSSEntry
        {
            public SSID ssid;
            public uint phyId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] bssid;
            public BSSType bssType;
            public uint phyType;
            /// <summary>
            /// Signal strength in dBm, e.g. -60.
            /// </summary>
            public int rssi;
            public uint linkQuality;
            /// <summary>
            /// A one-byte native BOOLEAN; keeping it a byte lets sequential layout insert the same
            /// padding before beaconPeriod and the 8-byte timestamps that the native struct has.
            /// </summary>
            public byte inRegDomain;
            /// <summary>
            /// In units of 1024 microseconds, so 100 means 102.4 ms.
            /// </summary>
            public ushort beaconPeriod;
            public ulong timestamp;
            public ulong hostTimestamp;
            public ushort capabilityInformation;
            /// <summary>
            /// In kilohertz, e.g. 2437000 for 2.437 GHz.
            /// </summary>
            public uint centerFrequency;
            public uint rateSetLength;
            /// <summary>
            /// Only the first rateSetLength values are valid; each counts 500 kbit/s, with the top
            /// bit marking a basic rate, so 0x8016 is a basic rate of 22 × 0.5 = 11 Mbit/s.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 126)] public ushort[] rateSet;
            /// <summary>
            /// The information elements lie ieOffset bytes from the start of this entry, not of the
            /// list, and marshaling the struct does not copy them.
            /// </summary>
            public uint ieOffset;
            public uint ieSize;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct BSSList
        {
            /// <summary>
            /// Unlike the other lists, the header starts with the buffer's total size in bytes and
            /// then the count.
            /// </summary>
            public uint totalSize;
            public uint numberOfItems;
            public BSSEntry firstEntry;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct AvailableNetwork
        {
            /// <summary>
            /// Empty when no saved profile matches the network; the same SSID can appear once with
            /// a profile and once without.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string profileName;
            public SSID ssid;
            public BSSType bssType;
            public uint numberOfBssids;
            public int networkConnectable;
            /// <summary>
            /// A reason code that ReasonCodeToString turns into text; it means something only when
            /// networkConnectable is zero.
            /// </summary>
            public uint notConnectableReason;
            public uint numberOfPhyTypes;
            /// <summary>
            /// Only the first numberOfPhyTypes values are valid; morePhyTypes is nonzero when the
            /// network has more than these eight.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public uint[] phyTypes;
            public int morePhyTypes;
            /// <summary>0 (-100 dBm or less) to 100 (-50 dBm or more).</summary>
            public uint signalQuality;
            public int securityEnabled;
            public AuthenticationAlgorithm defaultAuthenticationAlgorithm;
            public CipherAlgorithm defaultCipherAlgorithm;
            /// <summary>
            /// Bit 1 marks the network as currently connected, and bit 2 marks it as having a
            /// profile.
            /// </summary>
            public uint flags;
            public uint reserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct AvailableNetworkList
        {
            public uint itemCount;
            public uint index;
            public AvailableNetwork firstNetwork;
        }

        /// <summary>
        /// Returns the client handle that every call taking a clientHandle needs; negotiatedVersion
        /// reports the API version actually granted.
        /// </summary>
        [DllImport(dll, EntryPoint = "WlanOpenHandle")]
        public static extern uint OpenHandle(uint clientVersion, IntPtr reserved, out uint negotiatedVersion, out uint clientHandle);
        /// <summary>
        /// Points interfaceList at an InterfaceInfoList in a buffer for FreeMemory.
        /// </summary>
        [DllImport(dll, EntryPoint = "WlanEnumInterfaces")]
        public static extern uint EnumerateInterfaces(uint clientHandle, IntPtr reserved, out IntPtr interfaceList);
        /// <summary>
        /// Takes only buffers returned by these functions, and each one once.
        /// </summary>
        [DllImport(dll, EntryPoint = "WlanFreeMemory")]
        public static extern void FreeMemory(IntPtr memory);
        /// <summary>
        /// When the call fails, reasonCode says why the profile XML was rejected; a nonzero
        /// overwrite replaces a profile with the same name.
        /// </summary>
        [DllImport(dll, EntryPoint = "WlanSetProfile", CharSet = CharSet.Unicode)]
        public static extern uint SetProfile(uint clientHandle, ref Guid interfaceGuid, uint flags, StringBuilder profileXml, string allUserProfileSecurity, int overwrite, IntPtr reserved, out uint reasonCode);
        /// <summary>
        /// bufferSize counts wide characters, not bytes: a 256-character buffer needs 512 bytes.
        /// </summary>
        [DllImport(dll, EntryPoint = "WlanReasonCodeToString")]
        public static extern uint ReasonCodeToString(uint reasonCode, uint bufferSize, IntPtr stringBuffer, IntPtr reserved);
        /// <summary>
        /// The list comes back in preference order, in a buffer for FreeMemory.
        /// </summary>
        [DllImport(dll, EntryPoint = "WlanGetProfileList")]
        public static extern uint GetProfileList(uint clientHandle, ref Guid interfaceGuid, IntPtr reserved, out IntPtr profileList);
        /// <summary>
        /// profileXml comes back as a Unicode string in a buffer for FreeMemory; IntPtr.Zero for
        /// flags and grantedAccess passes null.
        /// </summary>
        [DllImport(dll, EntryPoint = "WlanGetProfile", CharSet = CharSet.Unicode)]
        public static extern uint GetProfile(uint clientHandle, ref Guid interfaceGuid, string profileName, IntPtr reserved, out IntPtr profileXml, IntPtr flags, IntPtr grantedAccess);
        /// <summary>
        /// Position 0 makes the profile the first one tried.
        /// </summary>
        [DllImport(dll, EntryPoint = "WlanSetProfilePosition", CharSet = CharSet.Unicode)]
        public static extern uint SetProfilePosition(uint clientHandle, ref Guid interfaceGuid, string profileName, uint position, IntPtr reserved);
        [DllImport(dll, EntryPoint = "WlanDeleteProfile", CharSet = CharSet.Unicode)]
        public static extern uint DeleteProfile(uint clientHandle, ref Guid interfaceGuid, string profileName, IntPtr reserved);
        [DllImport(dll, EntryPoint = "WlanDisconnect")]
        public static extern uint Disconnect(uint clientHandle, ref Guid interfaceGuid, IntPtr reserved);
        /// <summary>
        /// dataSize gives the bytes at data; opcodeValueType tells whether the value was set by
        /// group policy or by the user.
        /// </summary>
        [DllImport(dll, EntryPoint = "WlanQueryInterface")]
        public static extern uint QueryInterface(uint clientHandle, ref Guid interfaceGuid, InterfaceOpcode opcode, IntPtr reserved, out uint dataSize, out IntPtr data, out OpcodeValueType opcodeValueType);
        /// <summary>
        /// IntPtr.Zero for ssid returns every BSS; bssType and securityEnabled are used only when
        /// an SSID is given.
        /// </summary>
        [DllImport(dll, EntryPoint = "WlanGetNetworkBssList")]
        public static extern uint GetNetworkBssList(uint clientHandle, ref Guid interfaceGuid, IntPtr ssid, BSSType bssType, SecurityEnabled securityEnabled, IntPtr reserved, out IntPtr bssList);
        [DllImport(dll, EntryPoint = "WlanGetAvailableNetworkList")]
        public static extern uint GetAvailableNetworkList(uint clientHandle, ref Guid interfaceGuid, ScanListFlags flags, IntPtr reserved, out IntPtr availableNetworkList);
    }
}
