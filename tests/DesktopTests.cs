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
    /// <summary>The program's window, NormeroDesktop, with what the core asks it to show.</summary>
    public class DesktopTests : ProgramTests
    {
        readonly List<string> seen = new List<string>();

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

        /// <summary>Starts the program registered, the Easy WiFi network off, then taps what the core asks the window to show.</summary>
        void Start()
        {
            Settings.UseTheEasyWiFiNetwork = false;
            Start(RegistrationState.Complete);
            typeof(UserInterfaceLogic).GetField("userInterface", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(Logic, new Tap(Desktop, seen).GetTransparentProxy());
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

        new void Click(string item) { lock (seen) seen.Clear(); base.Click(item); }

        /// <summary>Waits until something shown so far contains each part, in this order.</summary>
        void WaitSeen(params string[] parts)
        {
            Until(() =>
            {
                lock (seen)
                {
                    int at = 0;
                    foreach (string p in parts) at = at < 0 ? -1 : seen.FindIndex(at, s => s.Contains(p));
                    return at >= 0;
                }
            }, string.Join(", ", parts));
        }

        /// <summary>Runs open on the UI thread, which opens a modal dialog of type T; then answer runs on that dialog.</summary>
        void Modal<T>(Action open, Action<T> answer) where T : Form
        {
            Desktop.BeginInvoke(open);
            T dialog = Shown<T>();
            On(() => answer(dialog));
        }

        static void Press(Form dialog, string button, params string[] boxes)
        {
            for (int i = 0; i < boxes.Length; i += 2) dialog.Controls.Find(boxes[i], true)[0].Text = boxes[i + 1];
            ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
        }

        [Fact]
        public void StartBrandedLogsInAutomaticallyThenLogsOutAndInAgain()
        {
            Start();
            Assert.Equal(new VendorBranding().VendorApplicationName, On(() => Desktop.Text));
            Assert.NotNull(On(() => Field<NotifyIcon>("notifyIcon").Icon));
            Until(() => On(() => Field<NotifyIcon>("notifyIcon").Text) == "Online (EasyWiFi Cafe)", "online at start");
            string locations = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Normero", "location.log");
            Until(() => File.Exists(locations), "the location log");
            Assert.Matches("network=\"EasyWiFi Cafe\" .* scan=3 ", File.ReadAllLines(locations).Last());
            Quiet();
            Click("logOutMainMenuItem");
            WaitSeen("TooltipText Logging out...", "TooltipText Offline");
            Assert.Equal("Offline", On(() => Field<Label>("onlineStatusLabel").Text));
            Settings.PlaySoundOnConnect = true;
            Thread.Sleep(5000); // the sound plays at most every 5 s
            Click("connectMainMenuItem");
            WaitSeen("TooltipText Connecting...", "TooltipText Online (EasyWiFi Cafe)", "ShowBalloon Easy WiFi login successful|Online (EasyWiFi Cafe)", "PlayConnectSound");
            lock (seen) Assert.DoesNotContain(seen, s => s.Contains(" threw "));
            Assert.Equal("Online", On(() => Field<Label>("onlineStatusLabel").Text));
            Assert.Equal("EasyWiFi Cafe", On(() => Field<Label>("ssidLabel").Text));
        }

        /// <summary>Waits for a live prompt balloon (a closed one leaves no type) of the hotspot that wants an account, clicks it and answers the dialog.</summary>
        void AnswerCredentials(Action<CredentialsDialog> answer)
        {
            Until(() => On(() => Field<object>("balloonType").ToString()) == "CredentialsPrompt", "the credentials balloon");
            MethodInfo clicked = typeof(NormeroDesktop).GetMethod("notifyIcon_BalloonTipClicked", BindingFlags.NonPublic | BindingFlags.Instance);
            Modal(() => clicked.Invoke(Desktop, new object[] { null, EventArgs.Empty }), answer);
        }

        /// <summary>
        /// Manual mode: each prompt after the first is a live balloon too; an empty password prompts again, a wrong one
        /// shows the hotspot's message and Login is offered again, which prompts anew (the rejected pair is forgotten).
        /// </summary>
        [Fact]
        public void CredentialsArePromptedAgainUntilTheRightPairLogsIn()
        {
            AutoLogin = false; // with auto login on, the core leaves a hotspot whose login wants an account
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "world.state"), "connected=Airport Hotspot\n");
            Start();
            Click("connectMainMenuItem");
            MethodInfo closed = typeof(NormeroDesktop).GetMethod("notifyIcon_BalloonTipClosed", BindingFlags.NonPublic | BindingFlags.Instance);
            // Mono closes a clicked balloon after its dialog: its timeout may come first, while the dialog is open.
            AnswerCredentials(d => { closed.Invoke(Desktop, new object[] { null, EventArgs.Empty }); Press(d, "ok", "username", "traveller", "password", ""); });
            AnswerCredentials(d => Press(d, "ok", "username", "traveller", "password", "wrong"));
            WaitSeen("ShowBalloon Easy WiFi login failed|Could not log into Airport Hotspot\n\"Invalid username or password\"");
            Until(() => On(() => Field<ToolStripItem>("connectMainMenuItem").Enabled && Field<ToolStripItem>("loginToolStripButton").Enabled), "Login offered again");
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
            Edit = world => world.Replace("signal=60", "signal=90");
            Start();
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
                    Assert.Equal(was, On(() => Field<ToolStripMenuItem>(toggle.Key + "ToolStripMenuItem1").Checked));
                    Assert.Equal(was, On(() => Field<ToolStripMenuItem>(toggle.Key + "ToolStripMenuItem").Checked));
                    if (toggle.Key == "autoStart" && was) Assert.Equal(Program.AutoStartPathQuoted, runValue());
                    if (toggle.Key == "autoLogin" && !was)
                    {
                        WaitSeen("IndicateManualMode", "TooltipText " + Desktop.ManualModeTooltipString);
                        Assert.Equal(Desktop.ManualModeString, On(() => Field<ToolStripStatusLabel>("connectionStatusLabel").Text));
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
            Assert.Equal(Logic.VersionString, about[0]);
            Assert.EndsWith(new DesktopUUIDProvider().Retrieve().ToString(), about[1]);

            string log = Path.Combine(dir, "browser.log");
            Environment.SetEnvironmentVariable("NORMERO_BROWSER_LOG", log);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(TestWorld.Root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
            foreach (string item in new[] { "myNormeroMainMenuItem", "onlineHelpToolStripMenuItem" }) // not waited on: a failure shows a message box
                Desktop.BeginInvoke((Action)(() => Field<ToolStripItem>(item).PerformClick()));
            Until(() => File.Exists(log) && File.ReadAllLines(log).Length >= 2, "the browser opened twice");
            Assert.Equal(new[] { "http://www.connect-help.example/winhelp", new VendorBranding().VendorUrl }, File.ReadAllLines(log).OrderBy(url => url)); // the two browsers run at once

            Settings.DisplayStillRunningBalloon = true;
            On(() => { Desktop.Show(); Desktop.Close(); });
            Assert.False(On(() => Desktop.Visible));
            Assert.Equal("Easy WiFi is still running", On(() => Field<NotifyIcon>("notifyIcon").BalloonTipTitle));
            Click("exitMainMenuItem");
            Until(() => Exited, "Exit ends the program");
            Assert.True(Desktop.IsDisposed);
        }
    }
}
