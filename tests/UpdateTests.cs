/*
 * Checks how the running program handles a software update the service announces: the offer
 * dialog, the download into the temp folder, the prompts that follow, and the menu items that
 * bring the offer back. Each test starts its own program through Announce, with the announced
 * version and download file written into the world's service keys. Choose presses the offer's
 * accept or cancel button on the UI thread and waits for the dialog to close. NewVersionItems
 * reports whether the menu item is available.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Normero.UserInterface;
using Normero.Utilities;
using Xunit;

namespace Normero.Tests
{
    /// <summary>A software update the service announces (world [service] update_*, the file stubs/service.py serves):
    /// the program's offer, the download and what follows.</summary>
    public class UpdateTests : ProgramTests
    {
        /// <summary>Starts the program with version announced (each test its own: the program offers a version once per run).</summary>
        void Announce(string version, string file)
        {
            // World replaces {service} with the running service's address, so the URL points at
            // that server's download path.
            Start(RegistrationState.Complete, "update_version", version, "update_url", "{service}/download/" + file);
        }

        bool NewVersionItems()
        {
            return On(() => Field<ToolStripItem>("newVersionAvailableMainMenuItem").Available);
        }

        void Choose(SoftwareUpdateDialog offer, bool update)
        {
            // update picks AcceptButton and false picks CancelButton; both are cast to Button so
            // PerformClick can be called.
            On(() => ((Button)(update ? offer.AcceptButton : offer.CancelButton)).PerformClick());
            Until(() => !On(() => offer.Visible), "the offer closed");
        }

        [Fact]
        public void OfferShowsTheVersionThenUpdateDownloadsIntoTheTempFolderAndAsksToInstall()
        {
            string file = Path.Combine(Path.GetTempPath(), "EasyWiFiSetup.sh");
            // Deleting first keeps a leftover file from an earlier run from satisfying the content
            // comparison below.
            File.Delete(file);
            Announce("2.0.1", "EasyWiFiSetup.sh");
            SoftwareUpdateDialog offer = Shown<SoftwareUpdateDialog>();
            // The version text is looked for among the texts of the children of the offer's first
            // control.
            Assert.Contains("Version 2.0.1 of Easy WiFi is available.", On(() => offer.Controls[0].Controls.Cast<Control>().Select(c => c.Text)));
            Choose(offer, true);
            Shown<Form>("download complete");
            Assert.Equal(100, On(() => Field<ProgressBar>("downloadProgressBar").Value));
            Assert.Equal(File.ReadAllText(Path.Combine(TestWorld.Root, "stubs", "download", "EasyWiFiSetup.sh")), File.ReadAllText(file));
            // Declining the install prompt is what lets the New version items come back.
            Answer("download complete", DialogResult.Cancel);
            Until(NewVersionItems, "the New version items");
        }

        [Fact]
        public void LaterClosesTheOfferThenTheNewVersionItemsAppearAndOfferItAgain()
        {
            Announce("2.0.2", "EasyWiFiSetup.sh");
            Choose(Shown<SoftwareUpdateDialog>(), false);
            Click("connectMainMenuItem");
            Until(NewVersionItems, "the New version items");
            Click("newVersionAvailableMainMenuItem");
            SoftwareUpdateDialog offer = Shown<SoftwareUpdateDialog>();
            // While the offer is shown again, the items are hidden.
            Assert.False(NewVersionItems());
            Choose(offer, false);
        }

        [Fact]
        public void FailedDownloadIsReportedAndTheNewVersionItemsComeBack()
        {
            // The announced file is one the download cannot fetch, so choosing to update leads to
            // the error box instead of the install prompt.
            Announce("2.0.3", "missing.exe");
            Choose(Shown<SoftwareUpdateDialog>(), true);
            Answer("Error while updating", DialogResult.OK);
            Until(NewVersionItems, "the New version items");
        }
    }
}
