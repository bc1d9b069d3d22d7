/*
 * Drives the two supplicant back-ends that DesktopSupplicantManager chooses from the simulated
 * adapter's api value. Manager writes a world with one adapter, three networks of different
 * security and a state text, then asks for a manager. The Zero Config test scans, fills the
 * preferred list and steps down it with Disconnect, then rebuilds the world to pass keys as hex.
 * The NDIS test reads the connected network through DesktopWirelessNetworkProvider and expects
 * every list operation to throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Normero.Networking;
using Normero.SupplicantManagement;
using Normero.VendorCustomization;
using Xunit;

namespace Normero.Tests
{
    /// <summary>The Zero Config and NDIS back-ends, chosen by DesktopSupplicantManager on the simulated adapter (stubs/WZC.c).</summary>
    [Collection("world")]
    public class ZeroConfigTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "zeroconfig-" + Guid.NewGuid().ToString("N"));

        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Written into the world's adapter section and compared with the Guid of the network that
        /// NDIS reports.
        /// </summary>
        const string Guid0 = "{4D36E972-E325-11CE-BFC1-08002BE10318}";

        ISupplicantManager Manager(string api, string state)
        {
            // The state text goes to Use separately from the world: "connected=Office" marks an
            // associated network, and an empty string means none.
            TestWorld.Use(dir, "[adapter]\nguid=" + Guid0 + "\nindex=7\nip=192.0.2.10\napi=" + api +
                "\n[network]\nssid=Cafe\nbssid=00:1A:2B:00:00:01\nsignal=80\nsecurity=open\n" +
                "[network]\nssid=Home\nbssid=00:1A:2B:00:00:02\nsignal=60\nsecurity=wpa2psk\nkey=homepassphrase\n" +
                "[network]\nssid=Office\nbssid=00:1A:2B:00:00:03\nsignal=40\nsecurity=wpapsk\nkey=officepass\n", state);
            // The api value decides the type: wzc gives WindowsZeroConfigManager and ndis gives
            // NDISManager, as the tests assert.
            return DesktopSupplicantManager.GetSupplicantManager(new VendorBranding());
        }

        /// <summary>The connected network as the connection loop finds it: best interface, then the manager.</summary>
        static Network Current(ISupplicantManager manager)
        {
            bool same = false;
            // Fills same as a side effect; this helper throws it away.
            return new DesktopWirelessNetworkProvider(manager).FindDefaultWirelessNetwork(ref same);
        }

        [Fact]
        public void ZeroConfigJoinsAddedNetworksAndMovesOnAtDisconnect()
        {
            ISupplicantManager wzc = Manager("wzc", "");
            Assert.IsType<WindowsZeroConfigManager>(wzc);
            Assert.False(wzc.Connected);
            ProfileList scan = wzc.GetScanList();
            Assert.Equal(3, scan.Count);
            Assert.Equal(Security.Type.WPA2PSKAES, scan[TestWorld.Ssid("Home")].Security.BestAvailable);
            Assert.Equal(Security.Type.WPAPSKTKIP, scan[TestWorld.Ssid("Office")].Security.BestAvailable);

            // Keys are set on the scan entries before they are added; the open Cafe network gets
            // none.
            scan[TestWorld.Ssid("Home")].Key = Encoding.ASCII.GetBytes("homepassphrase");
            scan[TestWorld.Ssid("Office")].Key = Encoding.ASCII.GetBytes("officepass");
            // The list order is the order tried: Home is joined first, and each Disconnect moves
            // on to Cafe, then Office, then nothing.
            wzc.AddToPreferredList(new List<WirelessNetworkProfile> { scan[TestWorld.Ssid("Home")], scan[TestWorld.Ssid("Cafe")], scan[TestWorld.Ssid("Office")] });
            Assert.True(wzc.Connected);
            Assert.Equal(TestWorld.Ssid("Home"), wzc.ConnectedSSID);
            ProfileList preferred = wzc.GetPreferredList();
            Assert.Equal(3, preferred.Count);
            Assert.True(preferred[TestWorld.Ssid("Cafe")].Security.IsNone);
            Assert.Equal(Security.Type.WPAPSKTKIP, preferred[TestWorld.Ssid("Office")].Security.BestAvailable);

            wzc.Disconnect();
            Assert.Equal(TestWorld.Ssid("Cafe"), wzc.ConnectedSSID);
            Assert.Equal(TestWorld.Ssid("Cafe"), Current(wzc).SSID);
            wzc.Disconnect();
            Assert.Equal(TestWorld.Ssid("Office"), wzc.ConnectedSSID);
            wzc.Disconnect();
            Assert.False(wzc.Connected);

            // Keys given as hex text: 26 digits are the 13 WEP key bytes, 64 digits the WPA key itself.
            TestWorld.Use(dir, "[adapter]\nguid=" + Guid0 + "\nindex=7\nip=192.0.2.10\napi=wzc" +
                "\n[network]\nssid=Lab\nbssid=00:1A:2B:00:00:04\nsignal=70\nsecurity=wep\nkey=Lab13keyBytes\n" +
                "[network]\nssid=Bookstore\nbssid=00:1A:2B:00:00:05\nsignal=50\nsecurity=wpa2psk\nkey=bookpassphrase\n", "");
            scan = wzc.GetScanList();
            // PBKDF2 with the SSID as salt, 4096 rounds and 32 bytes is the WPA pre-shared key
            // derivation, so these 64 hex digits are the key itself and not the passphrase.
            byte[] psk = new System.Security.Cryptography.Rfc2898DeriveBytes("bookpassphrase", Encoding.ASCII.GetBytes("Bookstore"), 4096).GetBytes(32);
            // BitConverter.ToString writes each byte as two hex digits joined by dashes; removing
            // the dashes leaves 26 digits for the 13 bytes.
            scan[TestWorld.Ssid("Lab")].Key = Encoding.ASCII.GetBytes(BitConverter.ToString(Encoding.ASCII.GetBytes("Lab13keyBytes")).Replace("-", ""));
            scan[TestWorld.Ssid("Bookstore")].Key = Encoding.ASCII.GetBytes(BitConverter.ToString(psk).Replace("-", ""));
            wzc.AddToPreferredList(new List<WirelessNetworkProfile> { scan[TestWorld.Ssid("Lab")], scan[TestWorld.Ssid("Bookstore")] });
            Assert.Equal(TestWorld.Ssid("Lab"), wzc.ConnectedSSID);
            wzc.Disconnect();
            Assert.Equal(TestWorld.Ssid("Bookstore"), wzc.ConnectedSSID);
        }

        [Fact]
        public void NdisReportsTheConnectedNetworkAndOffersNothingElse()
        {
            ISupplicantManager ndis = Manager("ndis", "connected=Office\n");
            Assert.IsType<NDISManager>(ndis);
            DesktopWirelessNetworkProvider provider = new DesktopWirelessNetworkProvider(ndis);
            bool same = false;
            Network network = provider.FindDefaultWirelessNetwork(ref same);
            Assert.Equal(TestWorld.Ssid("Office"), network.SSID);
            Assert.Equal(new Guid(Guid0), network.Guid);
            Assert.Equal(new BSSID("001A2B000003"), network.BSSID);
            // A second call with nothing changed sets same to true.
            provider.FindDefaultWirelessNetwork(ref same);
            Assert.True(same);
            // Disassociated, the adapter has no address and no default route: the interface set changes.
            File.Delete(Path.Combine(dir, "world.state"));
            network = provider.FindDefaultWirelessNetwork(ref same);
            Assert.False(same);
            Assert.Null(network.SSID);
            // NDIS only reports the connected network: scanning, both preferred-list calls and
            // Disconnect throw NotSupportedException.
            Assert.Throws<NotSupportedException>(() => ndis.GetScanList());
            Assert.Throws<NotSupportedException>(() => ndis.GetPreferredList());
            Assert.Throws<NotSupportedException>(() => ndis.AddToPreferredList(new List<WirelessNetworkProfile>()));
            Assert.Throws<NotSupportedException>(() => ndis.Disconnect());
        }
    }
}
