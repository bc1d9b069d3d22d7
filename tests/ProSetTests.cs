using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Normero.Networking;
using Normero.SupplicantManagement;
using Xunit;

namespace Normero.Tests
{
    // The Intel PROSet back-end on the simulated adapter (stubs/IntelPROSetAPI.c, stubs/PROSetProfileMgr.c).
    [Collection("world")]
    public class ProSetTests
    {
        const string Networks = "[network]\nssid=EasyWiFi Cafe\nbssid=00:1A:2B:00:00:01\nsignal=80\nsecurity=open\n" +
            "[network]\nssid=HomeNet\nbssid=00:1A:2B:00:00:03\nsignal=40\nsecurity=wpa2psk\nkey=homepassphrase\n";

        /// <summary>A fresh world where PROSet of the given version owns the adapter; returns the manager chosen there.</summary>
        static ISupplicantManager Start(string version, string state = "")
        {
            string dir = Path.Combine(Path.GetTempPath(), "proset-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "world.ini"), "[adapter]\nguid={4D36E972-E325-11CE-BFC1-08002BE10318}\nindex=7\n" +
                "api=proset\nproset_version=" + version + "\n" + Networks);
            File.WriteAllText(Path.Combine(dir, "world.state"), state);
            Environment.SetEnvironmentVariable("NORMERO_WORLD", Path.Combine(dir, "world.ini"));
            Environment.SetEnvironmentVariable("NORMERO_STATE", Path.Combine(dir, "world.state"));
            return DesktopSupplicantManager.GetSupplicantManager(null);
        }

        static SSID Ssid(string text) { return new SSID(Encoding.ASCII.GetBytes(text)); }

        static WirelessNetworkProfile Profile(string ssid, Security.Type security, string key)
        {
            WirelessNetworkProfile profile = new WirelessNetworkProfile();
            profile.SSID = Ssid(ssid);
            profile.Security.Add(security);
            profile.Key = key == null ? null : Encoding.ASCII.GetBytes(key);
            return profile;
        }

        [Fact]
        public void IntelPROSetIsTriedFirstAndReportsNoConnectionWhileUnassociated()
        {
            ISupplicantManager manager = Start("11.2");
            Assert.Equal("Intel PROSet", manager.ToString());
            Assert.False(manager.Connected);
            Assert.Null(manager.ConnectedSSID);
        }

        [Fact]
        public void AnOlderPROSetFallsThroughToTheNextManager()
        {
            ISupplicantManager manager = Start("10.9");
            Assert.NotEqual("Intel PROSet", manager == null ? null : manager.ToString());
        }

        [Fact]
        public void ScanListHoldsTheVisibleNetworksWithSecurityAndSignal()
        {
            ProfileList scan = Start("11").GetScanList();
            Assert.Equal(2, scan.Count);
            WirelessNetworkProfile cafe = scan[Ssid("EasyWiFi Cafe")], home = scan[Ssid("HomeNet")];
            Assert.Equal(Security.Type.None, cafe.Security.SupportedTypes);
            Assert.Equal(Security.Type.WPA2PSKAES, home.Security.SupportedTypes);
            Assert.Equal("001A2B000003", home.BSSID.ToString());
            Assert.True(cafe.SignalStrength > home.SignalStrength);
        }

        [Fact]
        public void AddedProfilesAreSavedAndTheFirstIsAppliedAndJoined()
        {
            ISupplicantManager manager = Start("11");
            manager.AddToPreferredList(new List<WirelessNetworkProfile> {
                Profile("HomeNet", Security.Type.WPA2PSKAES, "homepassphrase"), Profile("EasyWiFi Cafe", Security.Type.None, null) });

            Assert.True(manager.Connected);
            Assert.Equal("HomeNet", manager.ConnectedSSID.ToString());
            ProfileList preferred = manager.GetPreferredList();
            Assert.Equal(2, preferred.Count);
            Assert.Equal(Security.Type.WPA2PSKAES, preferred[Ssid("HomeNet")].Security.SupportedTypes);
            Assert.Equal(Security.Type.None, preferred[Ssid("EasyWiFi Cafe")].Security.SupportedTypes);
        }

        [Fact]
        public void DisconnectLeavesTheNetwork()
        {
            ISupplicantManager manager = Start("11", "connected=HomeNet\n");
            Assert.Equal("HomeNet", manager.ConnectedSSID.ToString());
            manager.Disconnect();
            Assert.False(manager.Connected);
        }
    }
}
