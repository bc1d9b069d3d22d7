/*
 * Drives the running program's registration wizard and its credential menu item, checking each
 * outcome against the account service through Webservices calls. ProgramTests runs the program on
 * its own UI thread; Start with state Unknown and the world key registration=pending makes the
 * program show the wizard. The tests fill boxes and press Next on that thread through On, then
 * read the error label. Finish sets the world to complete and waits until both the stored state
 * reads Complete and the wizard has closed.
 */
using System;
using System.Windows.Forms;
using Normero.API;
using Normero.UserInterface;
using Normero.Utilities;
using Xunit;

namespace Normero.Tests
{
    /// <summary>The registration wizard, opened by the program when the connect engine reports the registration pending,
    /// and the Easy WiFi network setting, against the account service stand-in.</summary>
    public class RegistrationTests : ProgramTests
    {
        /// <summary>
        /// Boxes come as name and value pairs, with i stepping by two. With no boxes, the helper
        /// only clicks Next. The returned label text is "" when the step raised no error, which the
        /// tests assert.
        /// </summary>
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
            // Returns null whenever the lookup returns non-zero. On 0 it returns the account code
            // filled in through ref.
            return Webservices.GetUserCode(Logic.UUID, Logic.Signature, ref code) == 0 ? code : null;
        }

        /// <summary>Finish, the service now having the device registered: the wizard closes and the connection refreshes,
        /// which brings the engine's "registration complete".</summary>
        void Finish(Registration wizard)
        {
            // Only world.ini is rewritten here; the stored registration state changes only once
            // the program reacts.
            World("registration", "complete");
            On(() => Next(wizard));
            // Both conditions are needed, because the wizard can close before the state is saved
            // or the other way round. Visible is read through On because it belongs to the UI
            // thread.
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
            // Only the password boxes are retyped; the email box keeps its value from the previous
            // step.
            Assert.Equal("Passwords must be match.", On(() => Next(wizard, "textPasswordB", "secret6", "textVerifyB", "secret7")));
            string code = "";
            // Before the valid step the lookup returns 402; after it, the same lookup returns 0,
            // which shows the wizard created the account.
            Assert.Equal(402, Webservices.UserGet("", "", "new@example.org", "secret6", ref code));
            // Retyping only the verify box makes it equal the password box, so the step goes
            // through with no error.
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
            // The wizard shows the service's own message for error 407, and the device stays
            // unlinked, as the next assertion shows.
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
            // Cancel refuses the confirmation, so the wizard must still be visible on the next
            // pass. OK then confirms, and the program exits.
            foreach (DialogResult answer in new[] { DialogResult.Cancel, DialogResult.OK })
            {
                Assert.True(On(() => wizard.Visible));
                // BeginInvoke queues the click without waiting, because the click raises the
                // confirmation box that Answer has to close from this thread. Invoke would not
                // return until the click handler did.
                Desktop.BeginInvoke((Action)(() => Find<Button>(wizard, "buttonCancel").PerformClick()));
                Answer("Confirmation", answer);
            }
            // Exited is a zero-timeout join on the program's thread.
            Until(() => Exited, "the program's exit");
        }

        [Fact]
        public void UseTheEasyWiFiNetworkOffAndOnDeletesAndRecreatesTheCredential()
        {
            // The setting is set before Start, so the program starts with it on.
            Settings.UseTheEasyWiFiNetwork = true;
            Start(RegistrationState.Complete);
            string uuid = Logic.UUID, sig = Logic.Signature, code = "";
            bool check = false;
            // The account, the device link and the credential are created directly at the service,
            // so the first click has a credential to delete.
            Assert.Equal(0, Webservices.UserCreate("", "", "owner@example.org", "secret6", "US", "en_US", ref code));
            Assert.Equal(0, Webservices.DeviceAdd(uuid, sig, code));
            Assert.Equal(0, Webservices.CreateCredential(uuid, sig, code));
            // The first click turns the setting off and the check must read false; the second
            // turns it on and the check must read true. The check is polled because the change can
            // land after the click returns.
            foreach (bool on in new[] { false, true })
            {
                Click("useTheEasyWiFiNetworkToolStripMenuItem1");
                Until(() => Webservices.CheckCredential(uuid, sig, code, ref check) == 0 && check == on, "credential " + on);
            }
        }
    }
}
