/*
 * Checks how DeviceIdentity creates, stores and reads back the device UUID, key and registration
 * state in the current user's registry. Each test clears the Software\Normero tree before or after
 * it runs, so tests do not inherit each other's values. The "world" collection keeps these tests
 * from running alongside others that use the same registry.
 */
using System;
using System.Text;
using Microsoft.Win32;
using Normero.Utilities;
using Normero.VendorCustomization;
using Xunit;

namespace Normero.Tests
{
    // The registry (Mono keeps it under $HOME/.mono/registry; make test gives the run its own HOME) is shared.
    [Collection("world")]
    public class UtilitiesTests
    {
        /// <summary>
        /// Builds the identity with the desktop providers the program uses, so each call reads the
        /// registry afresh.
        /// </summary>
        static DeviceIdentity Start()
        {
            return new DeviceIdentity(new DesktopUUIDProvider(), new DesktopKeyProvider(), new DesktopRegistrationStateProvider(),
                new DesktopModelNameProvider(), new VendorLicense(), new DesktopIntelAppUp());
        }

        [Fact]
        public void FirstStartCreatesAndStoresTheIdentityThatTheNextStartReadsBack()
        {
            // The false argument means no exception is thrown when the tree is absent, so a clean
            // first start is always simulated.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Normero", false);
            try
            {
                DeviceIdentity first = Start();
                Assert.NotEqual(Guid.Empty, first.UUID);
                // The generated key is 32 bytes long.
                Assert.Equal(32, first.Key.Length);
                Assert.Equal(RegistrationState.Unknown, first.RegistrationState);
                first.SaveRegistrationState(RegistrationState.Pending);

                DeviceIdentity second = Start();
                Assert.Equal(first.UUID, second.UUID);
                Assert.Equal(first.Key, second.Key);
                Assert.Equal(RegistrationState.Pending, second.RegistrationState);
                // An unreadable UUID is made again; the stored key and state are still read.
                Registry.CurrentUser.CreateSubKey(RegistryConstants.Normero.keyCommon).SetValue(RegistryConstants.Normero.valueUUID, "unreadable");
                DeviceIdentity third = Start();
                // The UUID made again equals the first one, because Create derives it for this
                // user on this machine, as the check two steps below shows.
                Assert.Equal(first.UUID, third.UUID);
                Assert.Equal(first.Key, third.Key);
                Assert.Equal(RegistrationState.Pending, third.RegistrationState);
                // The UUID stands for this user on this machine; the key is kept only DPAPI-protected.
                Assert.Equal(first.UUID, new DesktopUUIDProvider().Create(new VendorLicense()));
                byte[] stored = (byte[])Registry.CurrentUser.OpenSubKey(RegistryConstants.Normero.keyHotspot).GetValue("key");
                // The stored bytes, read as ASCII, must not contain the key in Base64 form, so the
                // key is not kept in that plain encoding.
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
                // A string "0" instead of a DWORD is read as Complete, not as a numeric state.
                Registry.CurrentUser.CreateSubKey(RegistryConstants.Normero.keyHotspot).SetValue("registration", "0", RegistryValueKind.String);
                Assert.Equal(RegistrationState.Complete, new DesktopRegistrationStateProvider().Retrieve());
            }
            finally
            {
                // Removes the tree even when the assertion fails, so the test value does not reach
                // other tests.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Normero", false);
            }
        }
    }
}
