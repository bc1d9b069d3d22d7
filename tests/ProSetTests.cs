/*
 * Checks which supplicant manager the factory picks when the simulated adapter's world file says
 * api=proset with a given back-end version, and how that manager scans, saves profiles, joins and
 * leaves. Each test writes its own world into a fresh temp folder through Start, which then asks
 * DesktopSupplicantManager for a manager, so a manager only ever sees that test's world. The
 * "world" collection keeps these tests from running alongside other classes that set the same
 * environment variables and reflected paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Normero.Networking;
using Normero.SupplicantManagement;
using Xunit;

namespace Normero.Tests
{
    // The Intel PROSet back-end on the simulated adapter (stubs/IntelPROSetAPI.c, stubs/PROSetProfileMgr.c).
    [Collection("world")]
    public class ProSetTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder; Dispose
        /// removes it with everything in it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "proset-" + Guid.NewGuid().ToString("N"));

        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>A fresh world where PROSet of the given version owns the adapter; returns the manager chosen there.</summary>
        ISupplicantManager Start(string version, string state = "")
        {
            // A state of "" still writes an empty world.state. A text such as
            // "connected=HomeNet\n" makes the adapter start already associated.
            TestWorld.Use(dir, TestWorld.OpenAndWpa2("api=proset\nproset_version=" + version), state);
            return DesktopSupplicantManager.GetSupplicantManager(null);
        }

        [Fact]
        public void IntelPROSetFromVersion11IsTriedFirstAndReportsNoConnectionWhileUnassociated()
        {
            // No other API answers in this world, so version 10.9 yields no manager at all.
            // Calling Start again with 11.2 rewrites the same world.ini, and a manager now
            // appears, which places the threshold between the two versions.
            Assert.Null(Start("10.9")); // no other API answers in this world
            ISupplicantManager manager = Start("11.2");
            Assert.Equal("Intel PROSet", manager.ToString());
            Assert.False(manager.Connected);
            Assert.Null(manager.ConnectedSSID);
        }

        [Fact]
        public void ScanListHoldsTheVisibleNetworksWithSecurityAndSignal()
        {
            ProfileList scan = Start("11").GetScanList();
            Assert.Equal(2, scan.Count);
            // The scan list is keyed by SSID bytes, and TestWorld.Ssid builds them from ASCII, so
            // the names must match the world file exactly.
            WirelessNetworkProfile cafe = scan[TestWorld.Ssid("EasyWiFi Cafe")], home = scan[TestWorld.Ssid("HomeNet")];
            Assert.Equal(Security.Type.None, cafe.Security.SupportedTypes);
            Assert.Equal(Security.Type.WPA2PSKAES, home.Security.SupportedTypes);
            // The world gives the BSSID as 00:1A:2B:00:00:03, and ToString renders it as twelve
            // hex digits with no separators.
            Assert.Equal("001A2B000003", home.BSSID.ToString());
            // The world gives the open network signal 80 and HomeNet 40; only their order is
            // checked, not the reported values.
            Assert.True(cafe.SignalStrength > home.SignalStrength);
        }

        [Fact]
        public void AddedProfilesAreSavedAndTheFirstIsAppliedAndJoined()
        {
            ISupplicantManager manager = Start("11");
            manager.AddToPreferredList(new List<WirelessNetworkProfile> {
                TestWorld.Profile("HomeNet", Security.Type.WPA2PSKAES, "homepassphrase"), TestWorld.Profile("EasyWiFi Cafe", Security.Type.None, null) });

            // HomeNet's pass phrase matches the world's key, so the first profile in the list is
            // the one joined.
            Assert.True(manager.Connected);
            Assert.Equal("HomeNet", manager.ConnectedSSID.ToString());
            ProfileList preferred = manager.GetPreferredList();
            Assert.Equal(2, preferred.Count);
            Assert.Equal(Security.Type.WPA2PSKAES, preferred[TestWorld.Ssid("HomeNet")].Security.SupportedTypes);
            Assert.Equal(Security.Type.None, preferred[TestWorld.Ssid("EasyWiFi Cafe")].Security.SupportedTypes);
        }

        [Fact]
        public void AProfileThatCannotAssociateGivesWayToTheNextFittingOne()
        {
            ISupplicantManager manager = Start("11");
            manager.AddToPreferredList(new List<WirelessNetworkProfile> {
                TestWorld.Profile("HomeNet", Security.Type.WPA2PSKAES, "oldpassphrase"), TestWorld.Profile("EasyWiFi Cafe", Security.Type.None, null) });
            // "oldpassphrase" does not match the world's key "homepassphrase", so HomeNet cannot
            // associate and the open network that follows it in the list is joined.
            Assert.Equal("EasyWiFi Cafe", manager.ConnectedSSID.ToString());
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
