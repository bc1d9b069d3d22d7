/*
 * Runs the program's profile update against a local service that serves its feed from a copy of
 * stubs/profiles.xml; a test may edit that copy before an update. Start builds the logic,
 * connection and supplicant, then signs a user and device up at the service. Connection state
 * events pile up in states, and Updated blocks until an end state arrives, then drains the list.
 * Dispose tears everything down and clears the networks from the process-wide database through
 * reflection, so the next test starts empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Normero.API;
using Normero.ConnectionHandling;
using Normero.Networking;
using Normero.ProfileHandling;
using Normero.SupplicantManagement;
using Normero.UserInterface;
using Normero.Utilities;
using Xunit;

namespace Normero.Tests
{
    /// <summary>The profile feed and the REST API of the vendor's service (stubs/service.py) as the program uses them.</summary>
    [Collection("world")]
    public class ProfileTests : IDisposable
    {
        /// <summary>
        /// A fresh name per instance keeps tests from sharing files; Dispose deletes the whole
        /// tree.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "profile-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The feed copy the service reads; tests rewrite it to add rows before an update.
        /// </summary>
        readonly string data;
        readonly ServiceStandIn service;
        readonly RecordingUserInterface ui = new RecordingUserInterface();
        /// <summary>
        /// Written from the event handler and read by Updated; every access locks the list itself,
        /// which is also the monitor for Wait and PulseAll.
        /// </summary>
        readonly List<State> states = new List<State>();
        UserInterfaceLogic logic;
        Connection connection;
        ISupplicantManager supplicant;
        /// <summary>
        /// UserCreate fills it through ref, and DeviceAdd then uses it.
        /// </summary>
        string code = "";

        public ProfileTests()
        {
            // The world is set up first, so the seeded database and the feed copy land in this
            // test's directory.
            TestWorld.Use(dir, TestWorld.Stock());
            TestWorld.SeedProfileDatabase();
            // The assignment inside the call stores the destination path in data; File.Copy would
            // throw if the file existed, which the fresh directory rules out.
            File.Copy(Path.Combine(TestWorld.Root, "stubs", "profiles.xml"), data = Path.Combine(dir, "profiles.xml"));
            service = new ServiceStandIn(data);
        }

        public void Dispose()
        {
            service.Dispose();
            // Only Start sets logic, so a test that never called Start has nothing attached to
            // detach.
            if (logic != null)
            {
                logic.Dispose();
                TestWorld.Detach(connection.NetworkSelector);
            }
            ui.Dispose();
            // The database stays open for the process (one per program): later tests find it empty, as at first start.
            Type db = typeof(DB).Assembly.GetType("Normero.ProfileHandling.InternalDB");
            // DropNetworks runs under the same Sync object the database's own code exposes, so the
            // clearing doesn't interleave with other database work.
            lock (db.GetProperty("Sync").GetValue(null)) db.GetMethod("DropNetworks").Invoke(null, null);
            // Deleted last, once the service and the interface have released their files.
            Directory.Delete(dir, true);
        }

        /// <summary>The program's start with registration complete, any open network and the Easy WiFi network on; the device signed up at the service as the wizard does.</summary>
        void Start()
        {
            new DesktopRegistrationStateProvider().Save(RegistrationState.Complete);
            Settings.DisplayFirstRunMessage = false;
            Settings.Enabled = true;
            Settings.TryNewLocations = true;
            Settings.UseTheEasyWiFiNetwork = true;
            supplicant = DesktopSupplicantManager.GetSupplicantManager(null);
            logic = TestWorld.Logic(ui, supplicant);
            connection = TestWorld.Core(logic);
            // The lock and PulseAll wake any Updated call waiting on the same list; the handler
            // returns null.
            connection.ConnectionStateEvent += (s, e) => { lock (states) { states.Add(e.ConnectionState); Monitor.PulseAll(states); } return null; };
            // Both calls must return 0, and the code from the first is the one the second sends.
            Assert.Equal(0, Webservices.UserCreate(logic.UUID, logic.Signature, "traveller@example.org", "secret6", "US", "en_US", ref code));
            Assert.Equal(0, Webservices.DeviceAdd(logic.UUID, logic.Signature, code));
        }

        /// <summary>Waits for the end of a profile update and returns the update states signalled since the last call.</summary>
        List<State> Updated()
        {
            lock (states)
            {
                // Relies on the State enum order: every value from UpdateProfileFailed to
                // UpdateProfileNothing counts as an end. Wait releases the lock, and each wake
                // rechecks the list; 30 seconds without a pulse fails the test.
                while (!states.Exists(s => s >= State.UpdateProfileFailed && s <= State.UpdateProfileNothing))
                    Assert.True(Monitor.Wait(states, 30000), "no end of the profile update");
                // Keeps every state from UpdateProfileFailed upward, UpdateProfileProgress
                // included, and drops lower connection states; Clear lets the next call start from
                // nothing.
                List<State> got = states.FindAll(s => s >= State.UpdateProfileFailed);
                states.Clear();
                return got;
            }
        }

        /// <summary>
        /// Would throw on an empty list, but Updated only returns once an end state is in it.
        /// </summary>
        static State Last(List<State> got) => got[got.Count - 1];

        /// <summary>
        /// First stored profile with that name, or null when there is none.
        /// </summary>
        static WirelessNetworkProfile Find(string ssid)
        {
            foreach (WirelessNetworkProfile p in DB.FindProfiles(TestWorld.Ssid(ssid)))
                return p;
            return null;
        }

        [Fact]
        public void ConnectUpdatesTheDatabaseFromTheFeedAndTheSupplicantGetsItsNetworks()
        {
            // A WPA2 network in range whose name only a wildcard row of the feed ("Vb2 Wild%", with its key) fits.
            TestWorld.Use(dir, TestWorld.Stock() + "[network]\nssid=Vb2 Wild Garden\nbssid=00:1A:2B:00:00:09\nsignal=20\nsecurity=wpa2psk\nkey=gardenpass\n");
            // Inserting before the closing tag keeps the new row inside the root element.
            File.WriteAllText(data, File.ReadAllText(data).Replace("</profiles>",
                "<add ssid=\"5662322057696c64%\" priority=\"12\" wildcard=\"1\" psk=\"67617264656e70617373\" wep=\"\" cpid=\"5\"/></profiles>"));
            Start();
            // Here the form's load event starts the update; the other tests call Manager.Start
            // directly.
            logic.HandleMainFormLoadEvent(null, null);
            List<State> got = Updated();
            Assert.Equal(State.UpdateProfileCompleted, Last(got));
            // More than one progress state shows the feed was handled in several steps.
            Assert.True(got.FindAll(s => s == State.UpdateProfileProgress).Count > 1);
            ui.WaitFor("network update complete");
            Assert.Contains("Tooltip Updating Networks (", ui.All);

            WirelessNetworkProfile library = Find("Library");
            Assert.Contains(Security.Type.WEP, library.Security);
            Assert.Equal("libwepkey0123", Encoding.ASCII.GetString(library.Key));
            Assert.Equal(15, Find("Airport Hotspot").Priority);
            Assert.Equal("homepassphrase", Encoding.ASCII.GetString(Find("HomeNet").Key));
            // One network comes from a plain row of the feed and the other only through the
            // wildcard row, yet both reach the supplicant with the same security.
            foreach (string ssid in new[] { "HomeNet", "Vb2 Wild Garden" })
                Assert.Contains(Security.Type.WPA2PSKAES, supplicant.GetPreferredList()[TestWorld.Ssid(ssid)].Security);
        }

        [Fact]
        public void AnUpdateWithNothingNewSaysSoAndDeletesFromTheFeedRemoveRows()
        {
            Start();
            // The returned true only says the update began; its outcome arrives later as states.
            Assert.True(Manager.Start(connection, connection.Identity, logic.VersionString));
            Assert.Equal(State.UpdateProfileCompleted, Last(Updated()));
            Assert.True(Manager.Start(connection, connection.Identity, logic.VersionString));
            // An unchanged feed gives exactly one state and no progress.
            Assert.Equal(new List<State> { State.UpdateProfileNothing }, Updated());

            // The extra rows make the feed differ from the last load, so this run completes rather
            // than reporting nothing.
            File.WriteAllText(data, File.ReadAllText(data).Replace("</profiles>",
                "<delete cpid=\"3\" ssid=\"4c696272617279\"/><deleteall cpid=\"1\"/></profiles>"));
            Assert.True(Manager.Start(connection, connection.Identity, logic.VersionString));
            Assert.Equal(State.UpdateProfileCompleted, Last(Updated()));
            Assert.Null(Find("Library"));
            Assert.Null(Find("EasyWiFi Cafe"));
            Assert.NotNull(Find("Station Free"));
        }

        [Fact]
        public void AnUnreachableFeedOrAnAnswerThatIsNotAFeedFailsTheUpdate()
        {
            Start();
            // Port 0 makes the system pick a free port; once the listener stops, nothing listens
            // there and connecting is refused.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            closed.Stop();
            Settings.ProfileFeedURI = $"http://127.0.0.1:{((IPEndPoint)closed.LocalEndpoint).Port}/profile?";
            Assert.True(Manager.Start(connection, connection.Identity, logic.VersionString));
            Assert.Equal(new List<State> { State.UpdateProfileFailed }, Updated());
            // So does an answer that is not a feed, then one that is not the service's XML, each time, as each leaves the connection free.
            Settings.ProfileFeedURI = service.Address + "/download/EasyWiFiSetup.sh?";
            // Six runs in a row: the first three get a file that is not a feed, and from the
            // fourth the web service address also points at it. Each must fail on its own, which
            // shows the previous failure released the connection.
            for (int i = 0; i < 6; i++)
            {
                if (i == 3)
                    Settings.WebServiceURI = service.Address + "/download/EasyWiFiSetup.sh?method=";
                Assert.True(Manager.Start(connection, connection.Identity, logic.VersionString));
                Assert.Equal(new List<State> { State.UpdateProfileFailed }, Updated());
            }
            // Restored so the later runs reach the REST endpoint again.
            Settings.WebServiceURI = service.Address + "/ws/rest?method=";

            // After the first load, each batch is stored in a transaction of its own.
            Settings.ProfileFeedURI = service.Address + "/profile?";
            Assert.True(Manager.Start(connection, connection.Identity, logic.VersionString));
            Assert.Equal(State.UpdateProfileCompleted, Last(Updated()));
            // The same wrong answer still fails after a successful load has filled the database.
            Settings.ProfileFeedURI = service.Address + "/download/EasyWiFiSetup.sh?";
            Assert.True(Manager.Start(connection, connection.Identity, logic.VersionString));
            Assert.Equal(new List<State> { State.UpdateProfileFailed }, Updated());
        }
    }
}
