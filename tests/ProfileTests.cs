using System;
using System.Collections.Generic;
using System.Diagnostics;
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
using Normero.Utilities;
using Normero.VendorCustomization;
using Xunit;

namespace Normero.Tests
{
    /// <summary>The profile feed and the REST API of the vendor's service (stubs/service.py) through the core.</summary>
    [Collection("world")]
    public class ProfileTests : IDisposable
    {
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
        readonly string dir = Path.Combine(Path.GetTempPath(), "profiletests-" + Guid.NewGuid().ToString("N"));
        readonly string data;
        readonly Process server;
        readonly string web = Settings.WebServiceURI, feed = Settings.ProfileFeedURI;
        readonly List<State> states = new List<State>();
        Connection connection;

        public ProfileTests()
        {
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(Root, "stubs", "world.ini"), Path.Combine(dir, "world.ini"));
            Environment.SetEnvironmentVariable("NORMERO_WORLD", Path.Combine(dir, "world.ini"));
            Environment.SetEnvironmentVariable("NORMERO_STATE", Path.Combine(dir, "world.state"));
            // As Program.Main does on first start: the seed database, unless one is there.
            Directory.CreateDirectory(Path.GetDirectoryName(DB.FullPathFileName));
            if (!File.Exists(DB.FullPathFileName))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DB.FileName), DB.FullPathFileName);
            File.Copy(Path.Combine(Root, "stubs", "profiles.xml"), data = Path.Combine(dir, "profiles.xml"));
            server = Process.Start(new ProcessStartInfo("python3", $"\"{Root}/stubs/service.py\" 0 \"{data}\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string port = server.StandardOutput.ReadLine();
            Settings.WebServiceURI = $"http://127.0.0.1:{port}/ws/rest?method=";
            Settings.ProfileFeedURI = $"http://127.0.0.1:{port}/profile?";
        }

        public void Dispose()
        {
            Settings.WebServiceURI = web;
            Settings.ProfileFeedURI = feed;
            server.Kill();
            server.WaitForExit();
            if (connection != null)
                connection.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>The program's connection with its desktop providers; the device signed up at the service as the wizard does.</summary>
        Connection Connect(ISupplicantManager supplicant)
        {
            VendorLicense license = new VendorLicense();
            DeviceIdentity identity = new DeviceIdentity(new DesktopUUIDProvider(), new DesktopKeyProvider(),
                new DesktopRegistrationStateProvider(), new DesktopModelNameProvider(), license, new DesktopIntelAppUp());
            connection = new Connection(new DesktopNetworkEventProvider(), new DesktopWirelessNetworkProvider(supplicant), supplicant,
                new DesktopProfileStore(), identity, new DesktopLicenseProvider(license), new DesktopExternalNotificationProvider(),
                new VendorExtensions(), false);
            connection.ConnectionStateEvent += (s, e) => { lock (states) { states.Add(e.ConnectionState); Monitor.PulseAll(states); } return null; };
            string uuid = identity.UUID.ToString(), sig = connection.ConnectWrapper.GetSignature(), code = "";
            Assert.Equal(0, Webservices.UserCreate(uuid, sig, "traveller@example.org", "secret6", "US", "en_US", ref code));
            Assert.Equal(0, Webservices.DeviceAdd(uuid, sig, code));
            return connection;
        }

        /// <summary>Runs one profile update and returns the states it signalled, the last one ending it.</summary>
        List<State> Update()
        {
            lock (states)
            {
                states.Clear();
                Assert.True(Manager.Start(connection, connection.Identity, "Version 1.0"));
                while (!states.Exists(s => s != State.UpdateProfileProgress))
                    Assert.True(Monitor.Wait(states, 30000), "no end of the profile update");
                return new List<State>(states);
            }
        }

        static WirelessNetworkProfile Find(string ssid, bool wild = false)
        {
            ProfileList found = DB.FindProfiles(new SSID(Encoding.ASCII.GetBytes(ssid), wild));
            foreach (WirelessNetworkProfile p in found)
                return p;
            return null;
        }

        [Fact]
        public void FeedFillsTheDatabaseOverPagesThenNothingThenDeletes()
        {
            Connect(null);
            List<State> got = Update();
            Assert.Equal(State.UpdateProfileCompleted, got[got.Count - 1]);
            Assert.True(got.FindAll(s => s == State.UpdateProfileProgress).Count > 1);
            WirelessNetworkProfile library = Find("Library"), lounge = Find("EasyWiFi Lounge", true);
            Assert.True(library.Security.Contains(Security.Type.WEP));
            Assert.Equal("libwepkey0123", Encoding.ASCII.GetString(library.Key));
            Assert.Equal(5, lounge.Priority);
            Assert.True(lounge.SSID.Wild && lounge.Security.Contains(Security.Type.None));
            Assert.Equal(15, Find("Airport Hotspot").Priority);

            Assert.Equal(new List<State> { State.UpdateProfileNothing }, Update());

            File.WriteAllText(data, File.ReadAllText(data).Replace("</profiles>",
                "<delete cpid=\"3\" ssid=\"4c696272617279\"/><deleteall cpid=\"1\"/></profiles>"));
            Assert.Equal(State.UpdateProfileCompleted, Update()[1]);
            Assert.Null(Find("Library"));
            Assert.Null(Find("EasyWiFi Cafe"));
            Assert.NotNull(Find("Station Free"));
        }

        [Fact]
        public void UnreachableFeedFailsTheUpdate()
        {
            Connect(null);
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            closed.Stop();
            Settings.ProfileFeedURI = $"http://127.0.0.1:{((IPEndPoint)closed.LocalEndpoint).Port}/profile?";
            Assert.Equal(new List<State> { State.UpdateProfileFailed }, Update());
        }
    }
}
