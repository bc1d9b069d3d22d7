using System;
using System.IO;
using System.Text;
using Microsoft.Win32;
using Normero.Networking;
using Normero.SupplicantManagement;
using Normero.Utilities;
using Normero.VendorCustomization;
using Xunit;

namespace Normero.Tests
{
    // The registry (Mono keeps it under $HOME/.mono/registry; make test gives the run its own HOME) is shared.
    [Collection("world")]
    public class UtilitiesTests
    {
        static DeviceIdentity Start()
        {
            return new DeviceIdentity(new DesktopUUIDProvider(), new DesktopKeyProvider(), new DesktopRegistrationStateProvider(),
                new DesktopModelNameProvider(), new VendorLicense(), new DesktopIntelAppUp());
        }

        [Fact]
        public void FirstStartCreatesAndStoresTheIdentityThatTheNextStartReadsBack()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Normero", false);
            try
            {
                DeviceIdentity first = Start();
                Assert.NotEqual(Guid.Empty, first.UUID);
                Assert.Equal(32, first.Key.Length);
                Assert.Equal(RegistrationState.Unknown, first.RegistrationState);
                first.SaveRegistrationState(RegistrationState.Pending);

                DeviceIdentity second = Start();
                Assert.Equal(first.UUID, second.UUID);
                Assert.Equal(first.Key, second.Key);
                Assert.Equal(RegistrationState.Pending, second.RegistrationState);
                // The UUID stands for this user on this machine; the key is kept only DPAPI-protected.
                Assert.Equal(first.UUID, new DesktopUUIDProvider().Create(new VendorLicense()));
                byte[] stored = (byte[])Registry.CurrentUser.OpenSubKey(RegistryConstants.Normero.keyHotspot).GetValue("key");
                Assert.DoesNotContain(Convert.ToBase64String(first.Key), Encoding.ASCII.GetString(stored));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Normero", false);
            }
        }

        [Fact]
        public void ARegistrationValueNotStoredAsADwordCountsAsComplete()
        {
            try
            {
                Registry.CurrentUser.CreateSubKey(RegistryConstants.Normero.keyHotspot).SetValue("registration", "0", RegistryValueKind.String);
                Assert.Equal(RegistrationState.Complete, new DesktopRegistrationStateProvider().Retrieve());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Normero", false);
            }
        }

        [Fact]
        public void TheDefaultWirelessNetworkIsTheConnectedOneOnTheBestInterface()
        {
            string dir = Path.Combine(Path.GetTempPath(), "utilities-" + Guid.NewGuid().ToString("N"));
            TestWorld.Use(dir, "[adapter]\nguid={4D36E972-E325-11CE-BFC1-08002BE10318}\nindex=7\nip=192.0.2.10\n" +
                "mac=00:1B:77:10:20:30\napi=nativewifi\n[network]\nssid=HomeNet\nbssid=00:1A:2B:00:00:03\nsignal=40\nsecurity=open\n",
                "connected=HomeNet\n");
            try
            {
                DesktopWirelessNetworkProvider provider = new DesktopWirelessNetworkProvider(DesktopSupplicantManager.GetSupplicantManager(new VendorBranding()));
                bool same = false;
                Network network = provider.FindDefaultWirelessNetwork(ref same);
                Assert.Equal("HomeNet", network.SSID.ToString());
                Assert.Equal(new BSSID("001A2B000003"), network.BSSID);
                Assert.Equal(new Guid("4D36E972-E325-11CE-BFC1-08002BE10318"), network.Guid);
                provider.FindDefaultWirelessNetwork(ref same);
                Assert.True(same);

                // Disassociated, the adapter has no address and no default route: the interface set changes.
                File.Delete(Path.Combine(dir, "world.state"));
                network = provider.FindDefaultWirelessNetwork(ref same);
                Assert.False(same);
                Assert.Null(network.SSID);
            }
            finally
            {
                Environment.SetEnvironmentVariable("NORMERO_WORLD", null);
                Environment.SetEnvironmentVariable("NORMERO_STATE", null);
                Directory.Delete(dir, true);
            }
        }
    }
}
