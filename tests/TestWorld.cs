using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Normero.ConnectionHandling;
using Normero.Networking;
using Normero.ProfileHandling;
using Normero.SupplicantManagement;
using Normero.UserInterface;
using Normero.Utilities;
using Normero.VendorCustomization;
using Xunit;

namespace Normero.Tests
{
    /// <summary>What the tests share: the repository, the world file of the stand-ins (stubs/world.h), the seed profile
    /// database and the wireless profiles they hand to the managers.</summary>
    static class TestWorld
    {
        /// <summary>The repository's root folder (the tests run from tests/out).</summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));

        /// <summary>The text of stubs/world.ini with the given [service] keys set (pairs of key and value).</summary>
        public static string Stock(params string[] serviceKeys)
        {
            string text = File.ReadAllText(Path.Combine(Root, "stubs", "world.ini"));
            int service = text.IndexOf("[service]");
            string tail = text.Substring(service);
            for (int i = 0; i < serviceKeys.Length; i += 2)
                tail = Regex.Replace(tail, "^" + serviceKeys[i] + "=.*$", serviceKeys[i] + "=" + serviceKeys[i + 1], RegexOptions.Multiline);
            return text.Substring(0, service) + tail;
        }

        /// <summary>Writes text as dir/world.ini, and state (when given) as dir/world.state, and points the stand-ins at them
        /// and ProfileStore's list of the networks the program added at dir/added.xml (it keeps the path of the first
        /// start in the process, one per program).</summary>
        public static void Use(string dir, string text, string state = null)
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "world.ini"), text);
            if (state != null) File.WriteAllText(Path.Combine(dir, "world.state"), state);
            Environment.SetEnvironmentVariable("NORMERO_WORLD", Path.Combine(dir, "world.ini"));
            Environment.SetEnvironmentVariable("NORMERO_STATE", Path.Combine(dir, "world.state"));
            typeof(ProfileStore).GetField("addedProfilesFilePathname", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.Combine(dir, "added.xml"));
        }

        /// <summary>A world whose adapter (with the given keys) sees an open network and a WPA2-PSK one.</summary>
        public static string OpenAndWpa2(string adapterKeys)
        {
            return "[adapter]\nguid={4D36E972-E325-11CE-BFC1-08002BE10318}\nindex=7\n" + adapterKeys +
                "\n[network]\nssid=EasyWiFi Cafe\nbssid=00:1A:2B:00:00:01\nsignal=80\nsecurity=open\n" +
                "[network]\nssid=HomeNet\nbssid=00:1A:2B:00:00:03\nsignal=40\nsecurity=wpa2psk\nkey=homepassphrase\n";
        }

        /// <summary>As Program.Main does on first start: the seed profile database, unless one is there.</summary>
        public static void SeedProfileDatabase()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DB.FullPathFileName));
            if (!File.Exists(DB.FullPathFileName))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DB.FileName), DB.FullPathFileName);
        }

        /// <summary>The program's core on ui, as NormeroDesktop builds it: UserInterfaceLogic with the desktop providers.</summary>
        public static UserInterfaceLogic Logic(IUserInterface ui, ISupplicantManager supplicant)
        {
            VendorLicense license = new VendorLicense();
            return new UserInterfaceLogic(ui, new DesktopNetworkEventProvider(), new DesktopWirelessNetworkProvider(supplicant),
                supplicant, new DesktopProfileStore(), new DesktopUUIDProvider(), new DesktopKeyProvider(), new DesktopRegistrationStateProvider(),
                new DesktopLicenseProvider(license), new DesktopExternalNotificationProvider(), new DesktopModelNameProvider(),
                new DesktopIntelAppUp(), new VendorBranding(), new VendorExtensions(), license, false);
        }

        public static Connection Core(UserInterfaceLogic logic)
        {
            return (Connection)typeof(UserInterfaceLogic).GetField("connection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(logic);
        }

        /// <summary>UserInterfaceLogic never unsubscribes from the settings' events (one per program), and a selector that is
        /// not disposed (its Dispose purges the preferred list) keeps its scan poll and subscriptions: stops the poll and drops
        /// the subscribers.</summary>
        public static void Detach(NetworkSelector selector)
        {
            ((IDisposable)typeof(NetworkSelector).GetField("scanListPollingTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(selector)).Dispose();
            foreach (FieldInfo f in typeof(Settings).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        }

        public static SSID Ssid(string name) { return new SSID(Encoding.ASCII.GetBytes(name)); }

        public static WirelessNetworkProfile Profile(string ssid, Security.Type security, string key)
        {
            WirelessNetworkProfile profile = new WirelessNetworkProfile();
            profile.SSID = Ssid(ssid);
            profile.Security.Add(security);
            profile.Key = key == null ? null : Encoding.ASCII.GetBytes(key);
            return profile;
        }
    }

    /// <summary>A fresh stubs/service.py (serving the given profile feed, else stubs/profiles.xml), both service
    /// addresses pointed at it until Dispose.</summary>
    sealed class ServiceStandIn : IDisposable
    {
        readonly string web = Settings.WebServiceURI, feed = Settings.ProfileFeedURI;
        readonly Process server;
        public readonly string Address;

        public ServiceStandIn(string profiles = null)
        {
            server = Process.Start(new ProcessStartInfo("python3", $"\"{TestWorld.Root}/stubs/service.py\" 0" + (profiles == null ? "" : $" \"{profiles}\""))
                { UseShellExecute = false, RedirectStandardOutput = true });
            Address = "http://127.0.0.1:" + server.StandardOutput.ReadLine();
            Settings.WebServiceURI = Address + "/ws/rest?method=";
            Settings.ProfileFeedURI = Address + "/profile?";
        }

        public void Dispose()
        {
            Settings.WebServiceURI = web;
            Settings.ProfileFeedURI = feed;
            server.Kill();
            server.WaitForExit();
        }
    }

    /// <summary>The program as Program.Main runs it (NormeroDesktop in Application.Run on its own UI thread), its
    /// service a fresh stubs/service.py, its world stubs/world.ini with the given keys ({service}: the server's address).</summary>
    [Collection("world")]
    public abstract class ProgramTests : IDisposable
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "program-" + Guid.NewGuid().ToString("N"));
        readonly ServiceStandIn service = new ServiceStandIn();
        Thread thread;
        protected string Service { get { return service.Address; } }
        protected NormeroDesktop Desktop;
        /// <summary>Auto login at the start; off (manual mode), the program logs in only on the network the user joined.</summary>
        protected bool AutoLogin = true;
        /// <summary>Changes the world's text before it is written.</summary>
        protected Func<string, string> Edit = world => world;

        protected void Start(RegistrationState registration, params string[] keys)
        {
            World(keys);
            // The application data under HOME, as the program keeps it (the core keeps its profile database open).
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            TestWorld.SeedProfileDatabase();
            new DesktopRegistrationStateProvider().Save(registration);
            Settings.DisplayFirstRunMessage = Settings.ShowRegistrationMessage = false;
            Settings.TryNewLocations = true;
            Settings.Enabled = AutoLogin;
            thread = new Thread(() => { Desktop = new NormeroDesktop(); Application.Run(Desktop); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Until(() => Desktop != null && Desktop.IsHandleCreated && Logic != null, "the program");
        }

        protected void World(params string[] keys)
        {
            TestWorld.Use(dir, Edit(TestWorld.Stock(keys.Select(k => k.Replace("{service}", Service)).ToArray())));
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
            TestWorld.Detach(TestWorld.Core(Logic).NetworkSelector);
            service.Dispose();
            Directory.Delete(dir, true);
        }
    }
}
