/*
 * Tests that drive UserInterfaceLogic against RecordingUserInterface, a form that turns each
 * user-interface call it is asked to make into a short text line. RecordingUserInterface appends
 * those lines under a lock and wakes any test thread blocked in WaitFor. Each ConnectTests
 * instance uses its own temporary folder, and the setup order matters: World sets up the world and
 * home, optional state and registration files follow, then Start sets the static Settings and
 * builds the logic. Tests then either raise states directly through the Connection or trigger
 * refreshes and wait for the expected text. Dispose releases the logic and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Normero.ConnectionHandling;
using Normero.Networking;
using Normero.SupplicantManagement;
using Normero.UserInterface;
using Normero.Utilities;
using Normero.VendorCustomization;
using Xunit;

namespace Normero.Tests
{
    /// <summary>The user interface as UserInterfaceLogic drives it, recording what it is asked to show.</summary>
    public class RecordingUserInterface : Form, IUserInterface
    {
        /// <summary>
        /// This list is also the monitor that R, Clear, All and WaitFor lock on and that WaitFor
        /// waits on.
        /// </summary>
        readonly List<string> calls = new List<string>();
        /// <summary>
        /// PulseAll wakes a WaitFor blocked in Monitor.Wait, so it rechecks as soon as a line
        /// arrives instead of only at its 200 ms timeout.
        /// </summary>
        void R(string s) { lock (calls) { calls.Add(s); Monitor.PulseAll(calls); } }
        /// <summary>
        /// Called between steps so that All shows only what the next step caused.
        /// </summary>
        public void Clear() { lock (calls) calls.Clear(); }
        public string All { get { lock (calls) return string.Join(" / ", calls); } }

        /// <summary>Waits until a call containing part is recorded and returns it.</summary>
        public string WaitFor(string part)
        {
            // Twenty seconds from the first call, not per wake-up.
            DateTime end = DateTime.Now.AddSeconds(20);
            lock (calls)
                while (true)
                {
                    // Lines recorded before WaitFor was called count as well, so a call made
                    // before the wait is not missed.
                    string hit = calls.Find(c => c.Contains(part));
                    if (hit != null) return hit;
                    // Once the deadline has passed this fails the test, with every recorded line
                    // in the message.
                    Assert.True(DateTime.Now < end, "no \"" + part + "\" in: " + string.Join(" / ", calls));
                    // Waiting releases the lock so R can record; the 200 ms cap lets the deadline
                    // be checked even if nothing arrives.
                    Monitor.Wait(calls, 200);
                }
        }

        /// <summary>
        /// Each recorded line starts with a word for the call, followed by its arguments; the tests
        /// match substrings of these lines.
        /// </summary>
        public void IndicateBusy(string text) { R("Busy " + text); }
        public bool LogoutEnabled { set { R("LogoutEnabled " + value); } }
        public string TooltipText { get { return ""; } set { R("Tooltip " + value); } }
        public void IndicateConnected() { R("Connected"); }
        public void IndicateNotConnected() { R("NotConnected"); }
        public void IndicateManualMode() { R("Manual"); }
        public void ShowBalloon(string title, string text, bool showOnlyTitle) { R("Balloon " + title + "|" + text); }
        public void HandleException(string heading, string text) { R("Exception " + heading); }
        /// <summary>
        /// Returning Cancel means the update dialog is always declined.
        /// </summary>
        public DialogResult ShowSoftwareUpdateDialog(string version, string url) { R("Update " + version); return DialogResult.Cancel; }
        public void ShowCredentialsPrompt(SSID ssid, bool user, bool password) { R("Prompt " + ssid + " user=" + user + " password=" + password); }
        public void ShowServerMessage(string message) { R("Message " + message); }
        public void ShowServerMessage(string message, string title) { R("Message " + message); }
        public void ShowServerUrlMessage(string url) { R("Url " + url); }
        public void OpenRegistrationUrl(string url, string message) { R("RegisterUrl " + url); }
        public bool RegisterLinkVisible { set { R("RegisterLink " + value); } }
        public void ShowRegistrationFailure(string message) { R("RegistrationFailure " + message); }
        public void ShowOffline() { R("Offline"); }
        // Not recorded:
        public void StopIconAnimation() { } public void StartIconAnimation() { } public bool ConnectEnabled { set { } }
        public string NetworkText { set { } } public void HideNetworkText() { } public void IndicateTrying(int i, int n) { }
        public bool NewVersionItemsVisible { set { } } public int DownloadProgressBarValue { set { } } public bool DownloadUIVisible { set { } }
        public void IndicateCredentialsNeeded() { } public void BringToForeground() { } public void HandleDownloadException(Exception e) { }
        public void ShowSettingsDialog() { } public void ShowWelcomeBox() { } public void HideCredentialsPrompt() { }
        public void PromptForUserCode(string message) { } public void PlayConnectSound() { } public void ShowOnline() { }
        public string FirstRunMessageHTML { get { return ""; } }
        public string FirstRunMessageWindowTitle { get { return ""; } }
        /// <summary>
        /// "Manual" is also what IndicateManualMode records, so a check for "Manual" matches either
        /// call.
        /// </summary>
        public string ManualModeTooltipString { get { return "Manual"; } }
    }

    /// <summary>
    /// Tests in one xUnit collection run one at a time, because these change process-wide
    /// environment variables and the static Settings.
    /// </summary>
    [Collection("world")]
    public class ConnectTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each fact, so each test gets its own folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "connect-" + Guid.NewGuid().ToString("N"));
        readonly RecordingUserInterface ui = new RecordingUserInterface();
        /// <summary>
        /// Assigned only by Start, so Dispose checks it for null.
        /// </summary>
        UserInterfaceLogic logic;

        /// <summary>A private copy of stubs/world.ini with the given [service] keys changed, and a fresh home.</summary>
        void World(params string[] serviceKeys)
        {
            // serviceKeys come in name/value pairs, e.g. "registration", "pending".
            TestWorld.Use(dir, TestWorld.Stock(serviceKeys));
            // Set before Start and before the registration state is saved in Online, so both use
            // the new home.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
        }

        /// <summary>The program's start, in manual mode (Enabled false): it logs in on the network the user joined and selects no other.</summary>
        Connection Start()
        {
            // Settings are static and outlive a test, so every start sets all four before the
            // logic is built.
            Settings.DisplayFirstRunMessage = false;
            Settings.Enabled = false;
            Settings.UseTheEasyWiFiNetwork = false;
            Settings.ShowRegistrationMessage = true;
            logic = TestWorld.Logic(ui, DesktopSupplicantManager.GetSupplicantManager(new VendorBranding()));
            return TestWorld.Core(logic);
        }

        /// <summary>The device has joined ssid (state file), is registered, and the program starts and logs in.</summary>
        void Online(string ssid, params string[] serviceKeys)
        {
            World(serviceKeys);
            // Written after World, which creates the folder.
            File.WriteAllText(Path.Combine(dir, "world.state"), "connected=" + ssid + "\n");
            // Saved before Start so the program starts as registered.
            new DesktopRegistrationStateProvider().Save(RegistrationState.Complete);
            Start();
            // The tests then use WaitFor rather than reading the calls at once.
            logic.RequestConnectionRefresh();
        }

        public void Dispose()
        {
            // The network selector is taken from the logic's Connection, so it is detached here
            // before the next test builds new logic.
            if (logic != null) { logic.Dispose(); TestWorld.Detach(TestWorld.Core(logic).NetworkSelector); }
            ui.Dispose();
            // A folder that cannot be deleted is left behind rather than failing the test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void EachRaisedStateReachesTheBranchThatShowsIt()
        {
            World();
            Connection connection = Start();
            Network network = new Network(new SSID(System.Text.Encoding.ASCII.GetBytes("Cafe")), null, Guid.Empty);
            // Pairs of a state and a substring it must show; e.g. NeedPassword must show "Prompt
            // Cafe user=False password=True", a prompt for the password alone.
            object[] expected = {
                State.Connecting, "Busy Connecting...", State.Connected, "Online (Cafe)", State.LoggedIn, "login successful",
                State.NeedBothUsernameAndPassword, "Prompt Cafe user=True password=True", State.NeedPassword, "Prompt Cafe user=False password=True",
                State.DisconnectedLoginFailed, "Could not log into Cafe\n\"m\"", State.DisconnectedGeneralFailure, "Offline",
                State.LoggingOut, "Busy Logging out...", State.LogoutSucceeded, "Offline", State.LogoutFailed, "logout failed",
                State.RegistrationUnknown, "RegisterLink True", State.RegistrationPending, "Message m",
                State.RegistrationComplete, "RegisterLink False", State.RegistrationFailed, "RegistrationFailure m",
                State.RegistrationException, "Exception", State.SoftwareUpdateAvailable, "Update",
                State.MessageToDisplay, "Message m", State.URLToDisplay, "Url m", State.UpdateProfileProgress, "Tooltip m",
                State.UpdateProfileNothing, "Manual", State.UpdateProfileCompleted, "network update complete",
                State.UpdateProfileFailed, "network update failed" };
            // Steps by two, so expected needs an even length.
            for (int i = 0; i < expected.Length; i += 2)
            {
                ui.Clear();
                // ui.All is read right after this returns without waiting, so the check relies on
                // Blocking handling having made the UI calls by then.
                connection.SignalConnectionStateEvent(UIHandlingMode.Blocking, (State)expected[i], network, "m");
                // A substring check, so other calls recorded for the same state do not fail it.
                Assert.True(ui.All.Contains((string)expected[i + 1]), expected[i] + " showed: " + ui.All);
            }
        }

        [Fact]
        public void RegistrationIsPendingWithItsUrlThenCompleteAndSaved()
        {
            // The test expects {uuid} in register_url to be replaced by connection.Identity.UUID.
            World("registration", "pending", "register_url", "http://127.0.0.1:8080/register?uuid={uuid}");
            // Starts unregistered so that clicking Register goes to the service.
            new DesktopRegistrationStateProvider().Save(RegistrationState.Unknown);
            Connection connection = Start();
            logic.HandleRegisterItemClick();
            ui.WaitFor("RegisterUrl http://127.0.0.1:8080/register?uuid=" + connection.Identity.UUID);
            Assert.Equal(RegistrationState.Pending, new DesktopRegistrationStateProvider().Retrieve());
            // Rebuilds the world in the same folder so the next click sees the registration as
            // complete.
            World("registration", "complete");
            logic.HandleRegisterItemClick();
            ui.WaitFor("RegisterLink False");
            Assert.Equal(RegistrationState.Complete, new DesktopRegistrationStateProvider().Retrieve());
        }

        [Fact]
        public void ServiceUrlMessageThenMessageReachTheUser()
        {
            Online("EasyWiFi Cafe", "url_message", "http://127.0.0.1:8080/news", "message", "Welcome");
            ui.WaitFor("Url http://127.0.0.1:8080/news");
            // The test expects the plain message only after a second refresh, following the URL
            // message.
            logic.RequestConnectionRefresh();
            ui.WaitFor("Message Welcome");
        }
    }
}
