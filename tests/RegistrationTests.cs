using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Normero.API;
using Normero.UserInterface;
using Normero.Utilities;
using Xunit;

namespace Normero.Tests
{
    /// <summary>The program as Program.Main runs it (NormeroDesktop in Application.Run on its own UI thread), its
    /// service a fresh stubs/service.py, its world stubs/world.ini with the given keys ({service}: the server's address).</summary>
    [Collection("world")]
    public abstract class ProgramTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "program-" + Guid.NewGuid().ToString("N")), web = Settings.WebServiceURI;
        readonly Process server = Process.Start(new ProcessStartInfo("python3", Path.Combine(TestWorld.Root, "stubs", "service.py") + " 0") { UseShellExecute = false, RedirectStandardOutput = true });
        Thread thread;
        protected string Service;
        protected NormeroDesktop Desktop;

        protected void Start(RegistrationState registration, params string[] keys)
        {
            Service = "http://127.0.0.1:" + server.StandardOutput.ReadLine();
            Settings.WebServiceURI = Service + "/ws/rest?method=";
            World(keys);
            // The application data under HOME, as the program keeps it (the core keeps its profile database open).
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            TestWorld.SeedProfileDatabase();
            new DesktopRegistrationStateProvider().Save(registration);
            Settings.DisplayFirstRunMessage = Settings.ShowRegistrationMessage = false;
            Settings.Enabled = Settings.TryNewLocations = true;
            thread = new Thread(() => { Desktop = new NormeroDesktop(); Application.Run(Desktop); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Until(() => Desktop != null && Desktop.IsHandleCreated, "the program");
        }

        protected void World(params string[] keys)
        {
            TestWorld.Use(dir, TestWorld.Stock(keys.Select(k => k.Replace("{service}", Service)).ToArray()));
        }

        protected static void Until(Func<bool> done, string what)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); !done(); Thread.Sleep(50))
                if (DateTime.Now > end)
                    throw new TimeoutException("waited for " + what);
        }

        /// <summary>Runs f on the program's UI thread (which also serves it while a modal dialog is open).</summary>
        protected T On<T>(Func<T> f) { return (T)Desktop.Invoke(f); }

        protected void On(Action a) { Desktop.Invoke(a); }

        protected T Field<T>(string name) { return (T)typeof(NormeroDesktop).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Desktop); }

        protected void Click(string item) { On(() => Field<ToolStripItem>(item).PerformClick()); }

        protected UserInterfaceLogic Logic { get { return Field<UserInterfaceLogic>("userInterfaceLogic"); } }

        protected static T Find<T>(Control form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

        /// <summary>Waits until the program shows a form of type T whose caption contains caption.</summary>
        protected T Shown<T>(string caption = "") where T : Form
        {
            T form = null;
            Until(() => (form = On(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Text.Contains(caption)))) != null, caption);
            return form;
        }

        /// <summary>Answers the message box with that caption as its button for result does.</summary>
        protected void Answer(string caption, DialogResult result)
        {
            Form box = Shown<Form>(caption);
            On(() => box.DialogResult = result);
        }

        protected bool Exited { get { return thread.Join(0); } }

        public void Dispose()
        {
            if (!Exited)
                Click("exitMainMenuItem");
            else
                Logic.Dispose();
            Assert.True(thread.Join(30000), "the program did not end");
            Settings.WebServiceURI = web;
            server.Kill();
            server.WaitForExit();
            Directory.Delete(dir, true);
        }
    }

    /// <summary>The registration wizard, opened by the program when the connect engine reports the registration pending,
    /// and the Easy WiFi network setting, against the account service stand-in.</summary>
    public class RegistrationTests : ProgramTests
    {
        static string Next(Registration wizard, params string[] boxes)
        {
            for (int i = 0; i < boxes.Length; i += 2)
                Find<TextBox>(wizard, boxes[i]).Text = boxes[i + 1];
            Find<Button>(wizard, "buttonNext").PerformClick();
            return Find<Label>(wizard, "labelError").Text;
        }

        /// <summary>The account the service has the device in (ds.user.get by uuid and signature, as the core asks).</summary>
        string DeviceAccount()
        {
            string code = "";
            return Webservices.GetUserCode(Logic.UUID, Logic.Signature, ref code) == 0 ? code : null;
        }

        /// <summary>Finish, the service now having the device registered: the wizard closes and the connection refreshes,
        /// which brings the engine's "registration complete".</summary>
        void Finish(Registration wizard)
        {
            World("registration", "complete");
            On(() => Next(wizard));
            Until(() => new DesktopRegistrationStateProvider().Retrieve() == RegistrationState.Complete && !On(() => wizard.Visible), "complete");
        }

        [Fact]
        public void SignUpRefusesShortOrDifferentPasswordsThenCreatesTheAccountAndAddsTheDevice()
        {
            Start(RegistrationState.Unknown, "registration", "pending");
            Registration wizard = Shown<Registration>();
            On(() => { Next(wizard); Find<CheckBox>(wizard, "checkTOS").Checked = true; });
            Assert.Equal("Passwords must be between 6 and 20 characters.",
                On(() => Next(wizard, "textEmailB", "new@example.org", "textPasswordB", "abc", "textVerifyB", "abc")));
            Assert.Equal("Passwords must be match.", On(() => Next(wizard, "textPasswordB", "secret6", "textVerifyB", "secret7")));
            string code = "";
            Assert.Equal(402, Webservices.UserGet("", "", "new@example.org", "secret6", ref code));
            Assert.Equal("", On(() => Next(wizard, "textVerifyB", "secret6")));
            Assert.Equal(0, Webservices.UserGet("", "", "new@example.org", "secret6", ref code));
            Assert.Equal(code, DeviceAccount());
            Finish(wizard);
        }

        [Fact]
        public void SignInShowsTheServicesMessageForAWrongPasswordThenAddsTheDeviceToTheAccount()
        {
            Start(RegistrationState.Unknown, "registration", "pending");
            string code = "";
            Assert.Equal(0, Webservices.UserCreate("", "", "known@example.org", "secret6", "US", "en_US", ref code));
            Registration wizard = Shown<Registration>();
            On(() => { Find<RadioButton>(wizard, "radioLogin").Checked = true; Next(wizard); });
            Assert.Equal(Webservices.ErrorMessage(407), On(() => Next(wizard, "textEmailC", "known@example.org", "textPasswordC", "wrong12")));
            Assert.Null(DeviceAccount());
            Assert.Equal("", On(() => Next(wizard, "textPasswordC", "secret6")));
            Assert.Equal(code, DeviceAccount());
            Finish(wizard);
        }

        [Fact]
        public void CancelAsksToConfirmThenTheProgramExits()
        {
            Start(RegistrationState.Unknown, "registration", "pending");
            Registration wizard = Shown<Registration>();
            foreach (DialogResult answer in new[] { DialogResult.Cancel, DialogResult.OK })
            {
                Assert.True(On(() => wizard.Visible));
                Desktop.BeginInvoke((Action)(() => Find<Button>(wizard, "buttonCancel").PerformClick()));
                Answer("Confirmation", answer);
            }
            Until(() => Exited, "the program's exit");
        }

        [Fact]
        public void UseTheEasyWiFiNetworkOffAndOnDeletesAndRecreatesTheCredential()
        {
            Settings.UseTheEasyWiFiNetwork = true;
            Start(RegistrationState.Complete);
            string uuid = Logic.UUID, sig = Logic.Signature, code = "";
            bool check = false;
            Assert.Equal(0, Webservices.UserCreate("", "", "owner@example.org", "secret6", "US", "en_US", ref code));
            Assert.Equal(0, Webservices.DeviceAdd(uuid, sig, code));
            Assert.Equal(0, Webservices.CreateCredential(uuid, sig, code));
            foreach (bool on in new[] { false, true })
            {
                Click("useTheEasyWiFiNetworkToolStripMenuItem1");
                Until(() => Webservices.CheckCredential(uuid, sig, code, ref check) == 0 && check == on, "credential " + on);
            }
        }
    }
}
