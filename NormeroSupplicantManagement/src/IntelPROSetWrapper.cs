using System;
using System.Runtime.InteropServices;

namespace Normero.SupplicantManagement
{
	/// <summary>
	/// P/Invoke declarations for the Intel PROSet wireless API that IntelPROSetManager uses. Every
	/// function returns 0 on success. Lists come back as pointers into memory the library owns,
	/// which the caller copies and never frees. Strings are fixed ANSI character arrays.
	/// </summary>
	static class IntelPROSetWrapper
	{
		const string dll = "IntelPROSetAPI";
		const int MaxAdapters = 8, MaxScanEntries = 64, MaxSsid = 33, MaxName = 256, MaxVersion = 64;

		/// <summary>Authentication levels a network offers, one bit each, in the order of INTEL_AUTH_LVL_*.</summary>
		[Flags]
		public enum IntelAuthenticationBitmap : uint { WPAPSK = 0x04, Open = 0x08, RSNPSK = 0x40 }

		/// <summary>Ciphers a network offers, one bit each, in the order of INTEL_*_CIPHER; None is no bit.</summary>
		[Flags]
		public enum IntelEncryptionBitmap : uint { None = 0, WEP40 = 0x01, TKIP = 0x02, CCMP = 0x08, WEP104 = 0x10 }

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct IntelAdapterListEntry
		{
			public uint hAdapter;
			/// <summary>The adapter's interface GUID in braces, e.g. "{4D36E972-...}".</summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxName)] public string szAdapterName;
			[MarshalAs(UnmanagedType.Bool)] public bool bPROSetEnabled;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct IntelAdapterList
		{
			public int count;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxAdapters)] public IntelAdapterListEntry[] adapter;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct IntelAssociationInfo
		{
			[MarshalAs(UnmanagedType.Bool)] public bool bAssociated;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxSsid)] public string szSsid;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] btApBssid;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct IntelScanListEntry
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxSsid)] public string szSsid;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] btBssid;
			/// <summary>Signal in dBm.</summary>
			public short sRssi;
			public IntelAuthenticationBitmap authLevel;
			public IntelEncryptionBitmap unicastEncryptionLevel;
			public IntelEncryptionBitmap multicastEncryptionLevel;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct IntelScanList
		{
			public int count;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxScanEntries)] public IntelScanListEntry[] network;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct IntelWlanProfile
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxName)] public string szProfileName;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct IntelVersionInfo
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxVersion)] public string szDriverVersion;
		}

		/// <summary>Major version in the high word, minor in the low word.</summary>
		[DllImport(dll)] public static extern uint GetAPIVersion(out uint version);
		/// <summary>Points adapterList at an IntelAdapterList.</summary>
		[DllImport(dll)] public static extern uint GetAdapterList(out IntPtr adapterList);
		[DllImport(dll)] public static extern uint GetVersionInfo(uint hAdapter, out IntelVersionInfo versionInfo);
		[DllImport(dll)] public static extern uint GetAssociationInfo(uint hAdapter, out IntelAssociationInfo associationInfo);
		[DllImport(dll)] public static extern uint GetHwRadioState(uint hAdapter, out bool radioOn);
		/// <summary>Points scanList at an IntelScanList.</summary>
		[DllImport(dll)] public static extern uint GetCachedScanList(uint hAdapter, out IntPtr scanList);
		[DllImport(dll)] public static extern uint GetCurrentProfile(uint hAdapter, out IntelWlanProfile profile);
		/// <summary>Applies a profile filled by the profile manager (an INTEL_WLAN_PROFILE), which makes the adapter join its network.</summary>
		[DllImport(dll)] public static extern uint ApplyProfile(uint hAdapter, HandleRef profile);
		[DllImport(dll)] public static extern uint Disassociate(uint hAdapter);
	}
}
