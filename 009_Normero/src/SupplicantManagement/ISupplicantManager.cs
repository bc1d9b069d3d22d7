using System;
using System.Collections.Generic;
using Normero.Networking;
using System.Runtime.InteropServices;

namespace Normero.SupplicantManagement
{
	#region enums

	/// <summary>
	/// Bit flag values, so types can be combined with bitwise OR. Open is zero and so cannot be
	/// tested as a flag. Unsupported uses the top bit.
	/// </summary>
	public enum AuthenticationType : uint
	{
		Open = 0x00000000,
		WPA = 0x00000001,
		WPAPSK = 0x00000002,
		WPA2 = 0x00000004,
		WPA2PSK = 0x00000008,
		Unsupported = 0x80000000
	}

	/// <summary>
	/// Same layout as AuthenticationType: None is zero, and Unsupported uses the top bit.
	/// </summary>
	public enum EncryptionType : uint
	{
		None = 0x00000000,
		WEP = 0x00000001,
		TKIP = 0x00000002,
		AES = 0x00000004,
		Unsupported = 0x80000000
	}

	#endregion


	/// <summary>
	/// Wraps one supplicant. CanConnectDirectly tells callers whether to check the result right
	/// after Connect or wait for it asynchronously.
	/// </summary>
	public interface ISupplicantManager
	{
		/// <summary>
		/// Determines if the supplicant can be called directly + results examined
		/// immediately after call or if asynchronous calls and processing must be used.
		/// </summary>
		bool CanConnectDirectly { get; }
		/// <summary>
		/// Checks to see if the profile is connected to the associated SSID
		/// </summary>
		bool Connected { get; }
		/// <summary>
		/// Gets the SSID of the network on which the interface is connected
		/// </summary>
		SSID ConnectedSSID { get; }

		void Connect(WirelessNetworkProfile network);
		void AddToPreferredList(List<WirelessNetworkProfile> networks);
		void RemoveFromPreferredList(List<SSID> ssids);
		void Disconnect();
		ProfileList GetScanList();
		ProfileList GetPreferredList();
		/// <summary>
		/// Takes a set of interface GUIDs, so a caller can limit the lookup to particular adapters.
		/// </summary>
		Network GetNetwork(System.Collections.Generic.ICollection<Guid> interfaceGUIDs);
		string ToString();
	} // ISupplicantManager
} // Normero.SupplicantManagement
