using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Normero.Networking;
using Normero.SupplicantManagement;
using Xunit;

namespace Normero.Tests
{
    /// <summary>The supplicant managers on the simulated adapter of a world file (stubs/world.h).</summary>
    [Collection("world")]
    public class SupplicantTests
    {
        /// <summary>A fresh world with an open network and a WPA2-PSK one, its wireless API being api.</summary>
        internal static string World(string api)
        {
            string dir = Path.Combine(Path.GetTempPath(), "supplicant-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string world = Path.Combine(dir, "world.ini");
            File.WriteAllText(world, "[adapter]\nguid={4D36E972-E325-11CE-BFC1-08002BE10318}\nindex=7\napi=" + api +
                "\n[network]\nssid=EasyWiFi Cafe\nbssid=00:1A:2B:00:00:01\nsignal=80\nsecurity=open\n" +
                "[network]\nssid=HomeNet\nbssid=00:1A:2B:00:00:03\nsignal=40\nsecurity=wpa2psk\nkey=homepassphrase\n");
            Environment.SetEnvironmentVariable("NORMERO_WORLD", world);
            Environment.SetEnvironmentVariable("NORMERO_STATE", world + ".state");
            return dir;
        }

        internal static SSID Ssid(string name)
        {
            return new SSID(Encoding.ASCII.GetBytes(name));
        }

        static WirelessNetworkProfile Profile(string name, Security.Type security, string key)
        {
            WirelessNetworkProfile profile = new WirelessNetworkProfile();
            profile.SSID = Ssid(name);
            profile.Security.Add(security);
            profile.Key = key == null ? null : Encoding.ASCII.GetBytes(key);
            return profile;
        }

        [Fact]
        public void NativeWifiIsChosenWhereItsApiAnswersAndNoManagerWhereNoApiDoes()
        {
            World("nativewifi");
            Assert.Equal("Native Wi-Fi", DesktopSupplicantManager.GetSupplicantManager(null).ToString());
            World("none");
            Assert.Null(DesktopSupplicantManager.GetSupplicantManager(null));
        }

        [Fact]
        public void ScanListHoldsTheVisibleNetworksWithTheirSecurityAndSignal()
        {
            World("nativewifi");
            ProfileList scan = DesktopSupplicantManager.GetSupplicantManager(null).GetScanList();
            Assert.Equal(2, scan.Count);
            Assert.Contains(Security.Type.None, scan[Ssid("EasyWiFi Cafe")].Security);
            Assert.Equal(-60, scan[Ssid("EasyWiFi Cafe")].SignalStrength);
            Assert.Contains(Security.Type.WPA2PSKAES, scan[Ssid("HomeNet")].Security);
            Assert.Equal(new BSSID(new byte[] { 0, 0x1A, 0x2B, 0, 0, 3 }), scan[Ssid("HomeNet")].BSSID);
        }

        [Fact]
        public void AddingAVisibleNetworksProfileJoinsItAndDisconnectLeaves()
        {
            World("nativewifi");
            ISupplicantManager manager = DesktopSupplicantManager.GetSupplicantManager(null);
            manager.AddToPreferredList(new List<WirelessNetworkProfile> { Profile("EasyWiFi Cafe", Security.Type.None, null) });
            Assert.True(manager.Connected);
            Assert.Equal(Ssid("EasyWiFi Cafe"), manager.ConnectedSSID);

            manager.Disconnect();
            Assert.False(manager.Connected);
            manager.AddToPreferredList(new List<WirelessNetworkProfile> { Profile("HomeNet", Security.Type.WPA2PSKAES, "homepassphrase") });
            Assert.Equal(Ssid("HomeNet"), manager.ConnectedSSID);

            ProfileList preferred = manager.GetPreferredList();
            Assert.Equal(2, preferred.Count);
            Assert.Contains(Security.Type.None, preferred[Ssid("EasyWiFi Cafe")].Security);
            Assert.Contains(Security.Type.WPA2PSKAES, preferred[Ssid("HomeNet")].Security);
        }
    }
}
