using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Normero.Networking;

namespace Normero.SupplicantManagement
{
    /// <summary>
    /// NDIS supplicant manager.
    /// </summary>
    public class NDISManager : ISupplicantManager
    {
        #region ISupplicantManager

        /// <summary>
        /// This ISupplicantManager does not support connecting directly.
        /// </summary>
        public bool CanConnectDirectly
        {
            get { return false; }
        }

        /// <summary>
        /// Friendly name.
        /// </summary>
        /// <returns>The friendly name.</returns>
        public override string ToString()
        {
            return "NDIS";
        }

        #region Private Helper Methods

        /// <summary>
        /// Gets the string representation of the BSSID in WMI format.
        /// </summary>
        /// <param name="bssid">The null-delimited BSSID.</param>
        /// <returns>A 48-bit hexadecimal string.</returns>
        private string BSSIDToString(byte[] bssid)
        {
            // Capacity and maximum are both 12, room for two hex digits per byte of a 6-byte
            // BSSID; more bytes throw.
            System.Text.StringBuilder bssidString = new System.Text.StringBuilder(12, 12);

            foreach (byte b in bssid)
            {
                bssidString.Append(b.ToString("x2"));
            }

            return bssidString.ToString();
        }

        #endregion

        /// <summary>
        /// Gets some info about the network using a list of interface GUIDs.
        /// </summary>
        /// <param name="interfaceGUIDs">The interface GUIDs.</param>
        /// <returns>A good amount of wireless network info.</returns>
        public Network GetNetwork(System.Collections.Generic.ICollection<Guid> interfaceGUIDs)
        {
            Network network = new Network();
            uint ssidLength;
            byte[] bssidBytes = new byte[BSSID.FixedLength];
            IntPtr ptr;
            byte[] ssidBytes;

            foreach (Guid guid in interfaceGUIDs)
            {
                // Same lookup as the WZC manager but through the NDIS entry point; the GUID is
                // braced and upper-case and the first interface with a network wins.
                ptr = WindowsZeroConfigWrapper.GetNetworkNDIS(guid.ToString("B").ToUpper(), out ssidLength, bssidBytes);

                if (IntPtr.Zero != ptr)
                {
                    ssidBytes = new byte[ssidLength];
                    // ssidLength bytes are copied before the native buffer is freed.
                    Marshal.Copy(ptr, ssidBytes, 0, (int)ssidLength);
                    WindowsZeroConfigWrapper.FreeMemory(ptr);

                    // If no interface reports a network, the returned Network has no SSID, BSSID
                    // or GUID set.
                    network.SSID = new SSID(ssidBytes, ssidLength);
                    network.BSSID = new BSSID(bssidBytes);
                    network.Guid = guid;

                    break;
                }
            }

            return network;
        }

        /// <summary>
        /// Adds a list of Profiles to the preferred list.  This device does not support this feature.
        /// </summary>
        /// <param name="networks">A set of WirelessNetworkProfile objects.</param>
        public void AddToPreferredList(List<WirelessNetworkProfile> networks)
        {
            throw new NotSupportedException("NDIS manager does not support adding networks to the preferred list.");
        }

        /// <summary>
        /// Removes a list of SSIDs from the preferred list.  This device does not support this feature.
        /// </summary>
        /// <param name="ssids">A set of SSID objects.</param>
        public void RemoveFromPreferredList(List<SSID> ssids)
        {
            throw new NotSupportedException("NDIS manager does not support removing networks from the preferred list.");
        }

        /// <summary>
        /// This ISupplicantManager does not support connecting directly.
        /// </summary>
        /// <param name="network">The profile to connect to.</param>
        public void Connect(WirelessNetworkProfile network)
        {
            throw new NotSupportedException("NDIS does not support connecting directly.");
        }

        /// <summary>
        /// Disconnects all active connections.  This device does not support this feature.
        /// </summary>
        public void Disconnect()
        {
            throw new NotSupportedException("NDIS does not support disconnecting.");
        }

        /// <summary>
        /// Returns false; use Network instead to get connection information.
        /// </summary>
        public bool Connected
        {
            // Always false here; connection state comes only from GetNetwork.
            get { return false; }
        }

        /// <summary>
        /// Always returns null; use GetNetwork instead to get connection information.
        /// </summary>
        public SSID ConnectedSSID
        {
            get { return null; }
        }


        /// <summary>
        /// Gets a list of scanned wireless networks.  Not supported on this platform.
        /// </summary>
        /// <returns>A list of WirelessNetworkProfile objects.</returns>
        public ProfileList GetScanList()
        {
            throw new NotSupportedException("NDIS does not support getting the scan list.");
        }

        /// <summary>
        /// Gets the list of preferred networks.  This device does not support this feature.
        /// </summary>
        /// <returns>A list of WirelessNetworkProfiles.</returns>
        public ProfileList GetPreferredList()
        {
            throw new NotSupportedException("NDIS does not support getting the preferred list.");
        }

        #endregion

    }
}
