using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Normero.UserInterface;
using Normero.Utilities;
using Normero.VendorCustomization;
using Xunit;

namespace Normero.Tests
{
    /// <summary>The program's window, NormeroDesktop, started as Program.Main starts it, in a private world.</summary>
    [Collection("world")]
    public class DesktopTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "desktop-" + Guid.NewGuid().ToString("N"));
        readonly List<string> seen = new List<string>();
        NormeroDesktop desktop;
        Thread ui;

        /// <summary>Stands between UserInterfaceLogic and the window: notes each call the core makes, then makes it.</summary>
        class Tap : RealProxy
        {
            readonly object window; readonly List<string> calls;
            public Tap(object window, List<string> calls) : base(typeof(IUserInterface)) { this.window = window; this.calls = calls; }
            public override IMessage Invoke(IMessage message)
            {
                IMethodCallMessage call = (IMethodCallMessage)message;
                lock (calls) calls.Add(call.MethodName + " " + string.Join("|", call.Args));
                try { return new ReturnMessage(call.MethodBase.Invoke(window, call.Args), call.Args, call.ArgCount, call.LogicalCallContext, call); }
                catch (TargetInvocationException e) { lock (calls) calls.Add(call.MethodName + " threw " + e.InnerException.GetType().Name); return new ReturnMessage(e.InnerException, call); }
            }
        }

        /// <summary>Starts the window on its own UI thread in stubs/world.ini (changed by world), then taps what the core asks it to show.</summary>
        void Start(Func<string, string> world = null)
        {
            TestWorld.Use(dir, world == null ? TestWorld.Stock() : world(TestWorld.Stock()));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            TestWorld.SeedProfileDatabase();
            // ProfileStore keeps the added list's path of the first start in the process (one per program): this start's own.
            typeof(Normero.SupplicantManagement.ProfileStore).GetField("addedProfilesFilePathname", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.Combine(dir, "Normero", "added.xml"));
            DropSettingsSubscribers();
            Settings.DisplayFirstRunMessage = false;
            Settings.UseTheEasyWiFiNetwork = false;
            ManualResetEvent loaded = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                desktop = new NormeroDesktop();
                desktop.Load += delegate { loaded.Set(); };
                Application.Run(desktop);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(loaded.WaitOne(30000), "the window did not load");
            UserInterfaceLogic logic = Field<UserInterfaceLogic>("userInterfaceLogic");
            typeof(UserInterfaceLogic).GetField("userInterface", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(logic, new Tap(desktop, seen).GetTransparentProxy());
            Quiet();
        }

        /// <summary>Waits until the core has asked nothing of the window for a second (it drops a request while busy).</summary>
        void Quiet()
        {
            for (int count = -1; ; Thread.Sleep(1000))
                lock (seen)
                {
                    if (count == seen.Count) return;
                    count = seen.Count;
                }
        }

        T Field<T>(string name) { return (T)typeof(NormeroDesktop).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(desktop); }

        object Ui(Func<object> f) { return desktop.Invoke(f); }

        void Click(string item) { lock (seen) seen.Clear(); Ui(() => { Field<ToolStripItem>(item).PerformClick(); return null; }); }

        void Until(Func<bool> shown, string what)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); !(bool)Ui(() => shown()); Thread.Sleep(100))
                lock (seen) Assert.True(DateTime.Now < end, "never shown: " + what + " in: " + string.Join(" / ", seen));
        }

        /// <summary>Waits until something shown so far contains each part, in this order.</summary>
        void WaitSeen(params string[] parts)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (true)
            {
                lock (seen)
                {
                    int at = 0;
                    foreach (string p in parts) at = at < 0 ? -1 : seen.FindIndex(at, s => s.Contains(p));
                    if (at >= 0) return;
                    Assert.True(DateTime.Now < end, "not shown in order: " + string.Join(", ", parts) + " in: " + string.Join(" / ", seen));
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>Runs open on the UI thread, which opens a modal dialog of type T; then answer runs on that dialog.</summary>
        void Modal<T>(Action open, Action<T> answer) where T : Form
        {
            Ui(() =>
            {
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
                t.Tick += delegate
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                    if (dialog != null && dialog.Visible) { t.Stop(); answer(dialog); }
                };
                t.Start();
                open();
                return null;
            });
        }

        static void Press(Form dialog, string button, params string[] boxes)
        {
            for (int i = 0; i < boxes.Length; i += 2) dialog.Controls.Find(boxes[i], true)[0].Text = boxes[i + 1];
            ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>UserInterfaceLogic never unsubscribes from the settings' events (one per program); drops those of earlier tests.</summary>
        static void DropSettingsSubscribers()
        {
            foreach (FieldInfo f in typeof(Settings).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        }

        public void Dispose()
        {
            if (ui != null && ui.IsAlive) { Click("exitMainMenuItem"); ui.Join(10000); }
            DropSettingsSubscribers();
            Settings.Enabled = true;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void StartBrandedLogsInAutomaticallyThenLogsOutAndInAgain()
        {
            Start();
            Assert.Equal(new VendorBranding().VendorApplicationName, Ui(() => desktop.Text));
            Assert.NotNull(Ui(() => Field<NotifyIcon>("notifyIcon").Icon));
            Until(() => Field<NotifyIcon>("notifyIcon").Text == "Online (EasyWiFi Cafe)", "online at start");
            Quiet();
            Click("logOutMainMenuItem");
            WaitSeen("TooltipText Logging out...", "TooltipText Offline");
            Assert.Equal("Offline", Ui(() => Field<Label>("onlineStatusLabel").Text));
            Settings.PlaySoundOnConnect = true;
            Thread.Sleep(5000); // the sound plays at most every 5 s
            Click("connectMainMenuItem");
            WaitSeen("TooltipText Connecting...", "TooltipText Online (EasyWiFi Cafe)", "ShowBalloon Easy WiFi login successful|Online (EasyWiFi Cafe)", "PlayConnectSound");
            lock (seen) Assert.DoesNotContain(seen, s => s.Contains(" threw "));
            Assert.Equal("Online", Ui(() => Field<Label>("onlineStatusLabel").Text));
            Assert.Equal("EasyWiFi Cafe", Ui(() => Field<Label>("ssidLabel").Text));
        }

        /// <summary>Waits for the next prompt of the hotspot that wants an account, clicks its balloon and answers the dialog.</summary>
        void AnswerCredentials(Action<CredentialsDialog> answer)
        {
            WaitSeen("ShowCredentialsPrompt Airport Hotspot");
            lock (seen) seen.RemoveAll(s => s.StartsWith("ShowCredentialsPrompt"));
            MethodInfo clicked = typeof(NormeroDesktop).GetMethod("notifyIcon_BalloonTipClicked", BindingFlags.NonPublic | BindingFlags.Instance);
            Modal(() => clicked.Invoke(desktop, new object[] { null, EventArgs.Empty }), answer);
        }

        /// <summary>
        /// Manual mode: each prompt after the first is a live balloon too; an empty password prompts again, a wrong one
        /// shows the hotspot's message and Login is offered again, which prompts anew (the rejected pair is forgotten).
        /// </summary>
        [Fact]
        public void CredentialsArePromptedAgainUntilTheRightPairLogsIn()
        {
            Settings.Enabled = false; // manual mode: with auto login on, the core leaves a hotspot whose login wants an account
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "world.state"), "connected=Airport Hotspot\n");
            Start();
            Click("connectMainMenuItem");
            AnswerCredentials(d => Press(d, "ok", "username", "traveller", "password", ""));
            AnswerCredentials(d => Press(d, "ok", "username", "traveller", "password", "wrong"));
            WaitSeen("ShowBalloon Easy WiFi login failed|Could not log into Airport Hotspot\n\"Invalid username or password\"");
            Until(() => Field<ToolStripItem>("connectMainMenuItem").Enabled && Field<ToolStripItem>("loginToolStripButton").Enabled, "Login offered again");
            Click("connectMainMenuItem");
            AnswerCredentials(d => Press(d, "ok", "username", "traveller", "password", "secret6"));
            WaitSeen("TooltipText Online (Airport Hotspot)", "ShowBalloon Easy WiFi login successful");
        }

        /// <summary>
        /// Auto login on, the hotspot that wants an account the strongest known network: the program puts it first in
        /// the preferred list and joins it. Its failed login makes the core itself leave it (it reselects on every
        /// failure), and the wireless service joins the next preferred network; Cancel on the prompt stays there.
        /// </summary>
        [Fact]
        public void CredentialsCancelMovesOnToTheNextNetwork()
        {
            Start(world => world.Replace("signal=60", "signal=90"));
            AnswerCredentials(d => Press(d, "cancel"));
            Until(() => File.ReadAllText(Path.Combine(dir, "world.state")).Contains("connected=EasyWiFi Cafe"), "the next network joined");
            // Windows reports the new network by a network-change event, which Mono does not raise for the simulated
            // adapter: Login asks instead, once Cancel's selection (on the pool, holding the connect lock) is done.
            Thread.Sleep(1000);
            Click("connectMainMenuItem");
            WaitSeen("TooltipText Online (EasyWiFi Cafe)");
        }

        [Fact]
        public void EachSettingToggleChangesItsSettingAndKeepsBothMenusInStep()
        {
            Start();
            Func<object> runValue = () => { using (RegistryKey k = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run")) return k == null ? null : k.GetValue("Easy WiFi"); };
            var toggles = new Dictionary<string, Func<bool>> { { "autoLogin", () => Settings.Enabled },
                { "useTheEasyWiFiNetwork", () => Settings.UseTheEasyWiFiNetwork }, { "useAnyOpenNetwork", () => Settings.TryNewLocations },
                { "playSound", () => Settings.PlaySoundOnConnect }, { "autoStart", () => runValue() != null } };
            foreach (var toggle in toggles)
            {
                bool was = toggle.Value();
                foreach (string menu in new[] { "ToolStripMenuItem1", "ToolStripMenuItem" }) // main menu, then tray menu
                {
                    Click(toggle.Key + menu);
                    was = !was;
                    Assert.Equal(was, toggle.Value());
                    Assert.Equal(was, Ui(() => Field<ToolStripMenuItem>(toggle.Key + "ToolStripMenuItem1").Checked));
                    Assert.Equal(was, Ui(() => Field<ToolStripMenuItem>(toggle.Key + "ToolStripMenuItem").Checked));
                    if (toggle.Key == "autoStart" && was) Assert.Equal(Program.AutoStartPathQuoted, runValue());
                    if (toggle.Key == "autoLogin" && !was)
                    {
                        WaitSeen("IndicateManualMode", "TooltipText " + desktop.ManualModeTooltipString);
                        Assert.Equal(desktop.ManualModeString, Ui(() => Field<ToolStripStatusLabel>("connectionStatusLabel").Text));
                    }
                }
            }
        }

        [Fact]
        public void AboutMyAccountAndHelpThenClosingHidesToTheTrayAndExitEnds()
        {
            Start();
            string[] about = new string[2];
            Modal<AboutBox>(() => Field<ToolStripItem>("aboutMainMenuItem").PerformClick(),
                d => { about[0] = d.Controls.Find("version", true)[0].Text; about[1] = d.Controls.Find("uuid", true)[0].Text; Press(d, "ok"); });
            Assert.Equal(Field<UserInterfaceLogic>("userInterfaceLogic").VersionString, about[0]);
            Assert.EndsWith(new DesktopUUIDProvider().Retrieve().ToString(), about[1]);

            string log = Path.Combine(dir, "browser.log");
            Environment.SetEnvironmentVariable("NORMERO_BROWSER_LOG", log);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(TestWorld.Root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
            foreach (string item in new[] { "myNormeroMainMenuItem", "onlineHelpToolStripMenuItem" }) // not waited on: a failure shows a message box
                desktop.BeginInvoke((Action)(() => Field<ToolStripItem>(item).PerformClick()));
            for (DateTime end = DateTime.Now.AddSeconds(10); !File.Exists(log) || File.ReadAllLines(log).Length < 2; Thread.Sleep(100))
                Assert.True(DateTime.Now < end, "the browser was not opened twice");
            Assert.Equal(new[] { "http://www.connect-help.example/winhelp", new VendorBranding().VendorUrl }, File.ReadAllLines(log).OrderBy(url => url)); // the two browsers run at once

            Settings.DisplayStillRunningBalloon = true;
            Ui(() => { desktop.Show(); desktop.Close(); return null; });
            Assert.False((bool)Ui(() => desktop.Visible));
            Assert.Equal("Easy WiFi is still running", Ui(() => Field<NotifyIcon>("notifyIcon").BalloonTipTitle));
            Click("exitMainMenuItem");
            Assert.True(ui.Join(10000), "Exit did not end the program");
            Assert.True(desktop.IsDisposed);
        }
    }
}
