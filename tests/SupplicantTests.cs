/*
 * Runs the supplicant managers against a simulated adapter described by a world file, covering
 * back-end choice, scanning, joining, leaving and lookup by interface GUID. Each test writes a
 * fresh world into its own temp folder, so a manager sees only that world. Select also runs the
 * core's NetworkSelector: it loads profile entries into the profile database through the feed
 * parser, sets the selection settings, and builds the selector. It then detaches the selector and
 * clears those entries again, so nothing carries over to later tests in the shared "world"
 * collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Normero.ConnectionHandling;
using Normero.Networking;
using Normero.ProfileHandling;
using Normero.SupplicantManagement;
using Normero.Utilities;
using Xunit;

namespace Normero.Tests
{
    /// <summary>The supplicant managers on the simulated adapter of a world file (stubs/world.h).</summary>
    [Collection("world")]
    public class SupplicantTests : IDisposable
    {
        /// <summary>
        /// A new folder for each test instance; Dispose deletes it recursively.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "supplicant-" + Guid.NewGuid().ToString("N"));

        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>A world: an open network, a WPA2-PSK one, the wireless API api.</summary>
        void World(string api)
        {
            // No state is passed, so no world.state is written and the adapter starts
            // unassociated.
            TestWorld.Use(dir, TestWorld.OpenAndWpa2("api=" + api));
        }

        [Fact]
        public void NativeWifiIsChosenWhereItsApiAnswersAndNoManagerWhereNoApiDoes()
        {
            World("nativewifi");
            Assert.Equal("Native Wi-Fi", DesktopSupplicantManager.GetSupplicantManager(null).ToString());
            World("none");
            // With api=none no back-end answers, and the factory returns null instead of a
            // manager.
            Assert.Null(DesktopSupplicantManager.GetSupplicantManager(null));
        }

        [Fact]
        public void ScanListHoldsTheVisibleNetworksWithTheirSecurityAndSignal()
        {
            World("nativewifi");
            ProfileList scan = DesktopSupplicantManager.GetSupplicantManager(null).GetScanList();
            Assert.Equal(2, scan.Count);
            Assert.Contains(Security.Type.None, scan[TestWorld.Ssid("EasyWiFi Cafe")].Security);
            // The world file gives this network signal 80, while the manager reports -60; the test
            // pins the reported figure.
            Assert.Equal(-60, scan[TestWorld.Ssid("EasyWiFi Cafe")].SignalStrength);
            Assert.Contains(Security.Type.WPA2PSKAES, scan[TestWorld.Ssid("HomeNet")].Security);
            // These bytes are the world's 00:1A:2B:00:00:03.
            Assert.Equal(new BSSID(new byte[] { 0, 0x1A, 0x2B, 0, 0, 3 }), scan[TestWorld.Ssid("HomeNet")].BSSID);
        }

        [Fact]
        public void AddingAVisibleNetworksProfileJoinsItAndDisconnectLeaves()
        {
            World("nativewifi");
            ISupplicantManager manager = DesktopSupplicantManager.GetSupplicantManager(null);
            // Adding a profile for a visible network joins it at once, with no separate connect
            // call.
            manager.AddToPreferredList(new List<WirelessNetworkProfile> { TestWorld.Profile("EasyWiFi Cafe", Security.Type.None, null) });
            Assert.True(manager.Connected);
            Assert.Equal(TestWorld.Ssid("EasyWiFi Cafe"), manager.ConnectedSSID);

            manager.Disconnect();
            Assert.False(manager.Connected);
            // After Disconnect, adding a second profile whose key matches the world joins that
            // network.
            manager.AddToPreferredList(new List<WirelessNetworkProfile> { TestWorld.Profile("HomeNet", Security.Type.WPA2PSKAES, "homepassphrase") });
            Assert.Equal(TestWorld.Ssid("HomeNet"), manager.ConnectedSSID);
            // The connection loop asks by interface GUID: one the adapter does not have is passed over.
            Guid adapter = new Guid("{4D36E972-E325-11CE-BFC1-08002BE10318}");
            // Guid.Empty is not an interface on the adapter, so it is passed over and the adapter
            // GUID from the world file is used.
            Network network = manager.GetNetwork(new[] { Guid.Empty, adapter });
            Assert.Equal(adapter, network.Guid);
            Assert.Equal(new BSSID(new byte[] { 0, 0x1A, 0x2B, 0, 0, 3 }), network.BSSID);

            ProfileList preferred = manager.GetPreferredList();
            // Disconnect left the first profile in place, so both added profiles remain preferred.
            Assert.Equal(2, preferred.Count);
            Assert.Contains(Security.Type.None, preferred[TestWorld.Ssid("EasyWiFi Cafe")].Security);
            Assert.Contains(Security.Type.WPA2PSKAES, preferred[TestWorld.Ssid("HomeNet")].Security);
        }

        /// <summary>
        /// The core's NetworkSelector on the Native Wifi manager, started as the program starts it (not
        /// connected, enabled), after the profile feed put the given entries into profile.db.
        /// Returns the manager once the selector's rebuild is done.
        /// </summary>
        ISupplicantManager Select(bool anyOpenNetwork, string feed)
        {
            World("nativewifi");
            // Copies the seed database only when none exists, so entries from earlier runs may
            // already be present. The deleteall below clears those for cpid 9005.
            TestWorld.SeedProfileDatabase();
            Profile page = new Profile();
            // The feed is wrapped between a deleteall for cpid 9005 and the closing tag, so the
            // database holds exactly the given entries for that cpid.
            Parser.Do(new MemoryStream(Encoding.UTF8.GetBytes("<profiles><deleteall cpid='9005'/>" + feed + "</profiles>")), ref page);
            Settings.Enabled = true;
            // The two settings are set opposite each other: with anyOpenNetwork true, new
            // locations are tried and the credential setting is off; with it false, the reverse.
            Settings.TryNewLocations = anyOpenNetwork;
            Settings.UseTheEasyWiFiNetwork = !anyOpenNetwork;
            ISupplicantManager manager = DesktopSupplicantManager.GetSupplicantManager(null);
            NetworkSelector selector = new NetworkSelector(manager, new DesktopProfileStore(), null);
            // Detach stops the selector's scan poll and drops the settings' event subscribers, so
            // the selector cannot act on later tests' worlds.
            TestWorld.Detach(selector);
            Profile cleared = new Profile();
            // Removes the entries again after the selector has used them, so the shared database
            // does not carry them into other tests.
            Parser.Do(new MemoryStream(Encoding.UTF8.GetBytes("<profiles><deleteall cpid='9005'/></profiles>")), ref cleared);
            return manager;
        }

        [Fact]
        public void SelectorJoinsTheBestVisibleNetworkWithAProfileInTheDatabase()
        {
            // HomeNet (WPA2-PSK, pass phrase homepassphrase) ranks above EasyWiFi Cafe; Elsewhere is not visible.
            ISupplicantManager manager = Select(false,
                "<add ssid='45617379576946692043616665' priority='20' wildcard='0' psk='' wep='' cpid='9005'/>" +
                "<add ssid='486f6d654e6574' priority='30' wildcard='0' psk='686f6d6570617373706872617365' wep='' cpid='9005'/>" +
                "<add ssid='456c73657768657265' priority='40' wildcard='0' psk='' wep='' cpid='9005'/>");
            Assert.Equal(TestWorld.Ssid("HomeNet"), manager.ConnectedSSID);
            // Only the two visible networks with entries end up preferred; the entry that is not
            // visible adds nothing.
            Assert.Equal(2, manager.GetPreferredList().Count);
        }

        [Fact]
        public void SelectorWithAnyOpenNetworkJoinsAnOpenNetworkThatHasNoProfile()
        {
            // An empty feed leaves no entries for cpid 9005, so the open network is joined only
            // because new locations are allowed.
            ISupplicantManager manager = Select(true, "");
            Assert.Equal(TestWorld.Ssid("EasyWiFi Cafe"), manager.ConnectedSSID);
            // Only the joined open network is added to the preferred list.
            Assert.Single(manager.GetPreferredList());
        }
    }
}
