using System;
using System.Collections.Generic;
using Normero.Networking;

namespace Normero.SupplicantManagement
{
	/// <summary>
	/// Provides an interface to reading, writing or applying wireless network profiles which might
	/// vary from one platform to another.
	/// </summary>
	public interface ISupplicantManager
	{
		/// <summary>
		/// Contract for the platform-specific supplicant; callers work only through this interface.
		/// </summary>
		bool CanConnectDirectly { get; }
		void Connect(WirelessNetworkProfile network);
		void AddToPreferredList(List<WirelessNetworkProfile> networks);
		void RemoveFromPreferredList(List<SSID> ssids);
		void Disconnect();
		ProfileList GetScanList();
		ProfileList GetPreferredList();
		Network GetNetwork(ICollection<Guid> interfaceGUIDs);
		bool Connected { get; }
		SSID ConnectedSSID { get; }
		string ToString();
	}

	/// <summary>
	/// Flag values, one bit each, so several can be combined; Unsupported uses the top bit.
	/// </summary>
	public enum AuthenticationType : uint
	{
		Open				= 0x00000000,
		WPA					= 0x00000001,
		WPAPSK				= 0x00000002,
		WPA2				= 0x00000004,
		WPA2PSK				= 0x00000008, // best
		Unsupported			= 0x80000000,
	}

	/// <summary>
	/// Flag values like AuthenticationType; they are ranked here from WEP, the worst, to AES, the
	/// best.
	/// </summary>
	public enum EncryptionType : uint
	{
		None				= 0x00000000,
		WEP					= 0x00000001, // worst
		TKIP				= 0x00000002,
		AES					= 0x00000004, // best
		Unsupported			= 0x80000000
	}
}
