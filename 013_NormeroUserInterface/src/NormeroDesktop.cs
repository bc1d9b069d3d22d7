/*
 * Runs the Windows desktop tray application: a Form that implements IUserInterface so that a
 * UserInterfaceLogic instance can drive its labels, menus, tray icon, balloons and dialogs. The
 * constructor builds that logic from desktop-specific providers. The form starts minimized and
 * hidden and lives mostly as a notification-area icon; when the user closes it, it hides instead
 * of exiting. Connection progress shows as a timer-driven tray icon animation that settles on a
 * requested final icon at the end of a cycle. Balloon clicks and closes are dispatched by a
 * balloonType field, and an ignored credentials balloon is withdrawn by a ten-second timer.
 */
namespace Normero.UserInterface
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    using Normero.ConnectionHandling;
    using Normero.Networking;
    using Normero.SupplicantManagement;
    using Normero.UserInterface.Properties;
    using Normero.Utilities;
    using Normero.VendorCustomization;

    using Microsoft.Win32;

    using System.Reflection;
    using System.Security;
    using System.Net;
    using System.Media;

    using Utilities = Normero.Utilities;

    #endregion Using Directives

    /// <summary>
    /// Of the members here, only HandleExceptionNicely checks InvokeRequired and re-posts itself;
    /// the others touch controls directly on whatever thread calls them.
    /// </summary>
    public class NormeroDesktop : Form, IUserInterface
    {
        /// <summary>
        /// Created in the constructor and left null if construction throws, which is why the Load
        /// and FormClosing handlers check it before use.
        /// </summary>
        private UserInterfaceLogic userInterfaceLogic;

        private Icon onIcon;
        private Icon offIcon;
        /// <summary>
        /// Busy animation frames; the last entry is offIcon, so one full cycle ends on the off
        /// image. The array is also the lock object shared by TransitionToIcon and
        /// ProgressIconAnimation.
        /// </summary>
        private Icon[] iconAnimationFrames;
        /// <summary>
        /// Icon to settle on when the animation stops; null while the animation should keep
        /// looping.
        /// </summary>
        private Icon stopIcon;
        /// <summary>
        /// Index of the final frame, 11 with the twelve frames built in initIconAnimationFrames;
        /// the animation can only stop on this frame.
        /// </summary>
        private int lastIconAnimationFrameIndex;
        private int currentIconAnimationFrameIndex;
        /// <summary>
        /// True between StartIconAnimation and StopIconAnimation; TransitionToIcon reads it to
        /// decide whether to set the icon now or defer it to stopIcon.
        /// </summary>
        private bool iconAnimationEnabled;

        /// <summary>
        /// The About box, settings dialog and server message dialog are each kept in a field so
        /// that showing one again first closes and disposes the previous instance.
        /// </summary>
        private Form aboutBox;
        private Form settingsDialog;
        private ServerMessageDialog serverMessageDialog;
        /// <summary>
        /// Set by the first HandleExceptionNicely call so that a second error raised before the
        /// process dies shows no second dialog.
        /// </summary>
        private bool exceptionDialogShown;
        /// <summary>
        /// Created lazily on the first PlayConnectSound call and reused afterwards.
        /// </summary>
        private SoundPlayer connectSoundPlayer;

        /// <summary>
        /// Non-null only while the modal credentials dialog is open, which lets
        /// HideCredentialsPrompt close it.
        /// </summary>
        private CredentialsDialog credentialsDialog;
        /// <summary>
        /// Which balloon is showing, so the BalloonTipClicked and BalloonTipClosed handlers know
        /// what a click or close means; the prompt, hide, form-closing and click paths access it
        /// under lock(notifyIcon).
        /// </summary>
        private BalloonType balloonType;

        /// <summary>
        /// Network and required fields from the last ShowCredentialsPrompt call, kept for when the
        /// user clicks the balloon or it times out.
        /// </summary>
        private CredentialsPromptInfo credentialsPromptInfo;

        /// <summary>
        /// Last raw value given to ConnectionText; the status label shows it formatted into a
        /// resource string.
        /// </summary>
        private string connectionText;

        /// <summary>
        /// Set through RegisterLinkVisible; while it is true and registration is server based,
        /// opening the main window triggers a connection refresh instead of showing the form.
        /// </summary>
        private bool registrationIncomplete;

        private VendorBranding vendorBranding;

        private VendorExtensions vendorExtensions;
        public DesktopUUIDProvider uuidProvider;

        /// <summary>
        /// None means a click or close on the balloon does nothing special; only StillRunning and
        /// CredentialsPrompt have click behaviour in this form.
        /// </summary>
        private enum BalloonType { None, StillRunning, Connected, LoginFailed, CredentialsPrompt };
        private struct CredentialsPromptInfo
        {
            public SSID ssid;
            public bool usernameNeeded;
            public bool passwordNeeded;
        }
        /// <summary>
        /// Lets HandleExceptionNicely re-post itself through BeginInvoke when it is called from a
        /// worker thread.
        /// </summary>
        private delegate void ExceptionHandlerDelegate(Exception e);

        /// <summary>
        /// offIcon must already be assigned, because it is stored as the last element after the
        /// eleven busy images.
        /// </summary>
        private void initIconAnimationFrames()
        {
            iconAnimationFrames = new Icon[]   {
    Normero.UserInterface.Properties.Resources.dsa_busy01,
    Normero.UserInterface.Properties.Resources.dsa_busy02,
    Normero.UserInterface.Properties.Resources.dsa_busy03,
    Normero.UserInterface.Properties.Resources.dsa_busy04,
    Normero.UserInterface.Properties.Resources.dsa_busy05,
    Normero.UserInterface.Properties.Resources.dsa_busy06,
    Normero.UserInterface.Properties.Resources.dsa_busy07,
    Normero.UserInterface.Properties.Resources.dsa_busy08,
    Normero.UserInterface.Properties.Resources.dsa_busy09,
    Normero.UserInterface.Properties.Resources.dsa_busy10,
    Normero.UserInterface.Properties.Resources.dsa_busy11,
    offIcon
};
            // With 12 entries this is 11, the frame on which ProgressIconAnimation may stop.
            lastIconAnimationFrameIndex = iconAnimationFrames.Length - 1;
        }

        public void ShowRegistrationFailure(string message)
        {
            BringToForeground();
        }

        public void PromptForUserCode(string message)
        {
            // prompt is unused on desktop
        }

        /// <summary>
        /// Entries go to the Application log under the source set in the constructor.
        /// </summary>
        EventLog applicationEventLog = new EventLog("Application");

        /// <summary>
        /// Captured in the constructor so that JoinUIThread can tell whether it is already running
        /// on the UI thread.
        /// </summary>
        private System.Threading.Thread uiThread;

        /// <summary>
        /// Runs on the thread that creates the form, and that thread becomes the UI thread recorded
        /// for JoinUIThread.
        /// </summary>
        public NormeroDesktop()
        {
            System.Threading.Thread.CurrentThread.Name = "UI thread";
            uiThread = System.Threading.Thread.CurrentThread;

            // Created before anything that can throw, because the supplicant lookup, both error
            // paths and BrandClient all read branding.
            vendorBranding = new VendorBranding();

            applicationEventLog.Source = "Normero";

            // Builds the controls; the icons below must be set afterwards because notifyIcon only
            // exists once this has run.
            InitializeComponent();

            this.Icon = Normero.UserInterface.Properties.Resources.dsa_on;
            this.notifyIcon.Icon = Normero.UserInterface.Properties.Resources.dsa_off;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Shows the host name in lower case, so a host named OFFICE-PC appears as office-pc.
            this.computerNameLabel.Text = Dns.GetHostName().ToLower();

            onIcon = Normero.UserInterface.Properties.Resources.dsa_on;
            // offIcon is assigned before initIconAnimationFrames because the frame array stores it
            // as its last element.
            offIcon = Normero.UserInterface.Properties.Resources.dsa_off;

            initIconAnimationFrames();

            try
            {
                VendorLicense vendorLicense = new VendorLicense();
                vendorExtensions = new VendorExtensions();
                uuidProvider = new DesktopUUIDProvider();

                // A null result means no supported wireless connection manager was found;
                // handleUnsupportedSupplicantManager then kills the process, so construction does
                // not go on past it.
                ISupplicantManager supplicantManager = DesktopSupplicantManager.GetSupplicantManager(vendorBranding);
                if (supplicantManager == null)
                {
                    handleUnsupportedSupplicantManager();
                }

                // Matching any access point is not used on desktop.
                Settings.CanMatchAny = false;

                // The flag is set when an earlier run found no supported manager and removed the
                // Run entry. Reaching this point means a manager now exists, so auto-start is
                // restored.
                if (Settings.ResetAutoStart)
                {
                    recreateAutoStartKey();
                }

                // All desktop providers go to the shared logic, which calls back into this form
                // through IUserInterface.
                userInterfaceLogic = new UserInterfaceLogic(
                    this,
                    new DesktopNetworkEventProvider(),
                    new DesktopWirelessNetworkProvider(supplicantManager),
                    supplicantManager,
                    new DesktopProfileStore(),
                    uuidProvider,
                    new DesktopKeyProvider(),
                    new DesktopRegistrationStateProvider(),
                    new DesktopLicenseProvider(vendorLicense),
                    new DesktopExternalNotificationProvider(),
                    new DesktopModelNameProvider(),
                    vendorBranding,
                    vendorExtensions,
                    vendorLicense,
                    false
                    );

            }
            catch (Exception e)
            {
                // All initialization errors are handled the same way.
                HandleExceptionNicely(e);
            }
            // Reached only when setup succeeded, since HandleExceptionNicely kills the process
            // after its dialog is dismissed.
            BrandClient();
            // The tray icon is made visible last, after branding has set its tooltip text.
            notifyIcon.Visible = true;
        }

        /// <summary>
        /// Removes the auto-start entry and flags it for recreation on a later successful start,
        /// then logs the reason and kills the process.
        /// </summary>
        private void handleUnsupportedSupplicantManager()
        {
            disableAutoStart();
            Settings.ResetAutoStart = true;
            exitGracefully("Unsupported wireless connection manager", true);
        }

        /// <summary>
        /// Opens the machine-wide Run key for writing and skips the step if the key is missing;
        /// deleting with throwOnMissingValue false does nothing when the entry is absent.
        /// </summary>
        private void disableAutoStart()
        {
            Microsoft.Win32.RegistryKey key = null;

            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);

            if (key != null)
            {
                key.DeleteValue(vendorBranding.VendorApplicationName, false);
            }
        }

        /// <summary>
        /// Points the machine-wide Run entry, named after the vendor application, at this
        /// executable's path, then clears the flag whether or not the key could be opened.
        /// </summary>
        private void recreateAutoStartKey()
        {
            Microsoft.Win32.RegistryKey key = null;

            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);

            if (key != null)
            {
                key.SetValue(vendorBranding.VendorApplicationName, Assembly.GetExecutingAssembly().Location);
            }

            Settings.ResetAutoStart = false;
        }

        /// <summary>
        /// Hides the window and tray icon first so nothing lingers on screen, optionally logs the
        /// reason, then either kills the process or asks the message loop to end.
        /// </summary>
        private void exitGracefully(string message, bool force)
        {
            this.Visible = false;
            notifyIcon.Visible = false;
            if (message != null)
            {
                string versionString;
                // userInterfaceLogic is still null when this runs from the constructor, so any
                // failure reading the version falls back to the application name alone.
                try
                {
                    versionString = vendorBranding.VendorApplicationName + userInterfaceLogic.VersionString;
                }
                catch
                {
                    versionString = vendorBranding.VendorApplicationName;
                }

                // A message M with version text V is logged as "V exiting:  M".
                applicationEventLog.WriteEntry(String.Format("{1} exiting:  {0}", message, versionString), EventLogEntryType.Information);
            }

            // Kill ends the process without raising FormClosing. Application.Exit closes the form
            // with a non-user close reason, so FormClosing disposes userInterfaceLogic.
            if (force)
                Process.GetCurrentProcess().Kill();
            else
                Application.Exit();
        }

        /// <summary>
        /// Applies vendor names to the window, tray tooltip and menu items. The login, logout and
        /// account texts are replaced only when branding supplies them; otherwise the resource
        /// texts set in InitializeComponent remain.
        /// </summary>
        private void BrandClient()
        {
            this.Text = vendorBranding.VendorApplicationName;
            this.notifyIcon.Text = vendorBranding.VendorName;
            this.openNormeroNotifyIconMenuItem.Text = "Open " + vendorBranding.VendorName;
            this.openNormeroNotifyIconMenuItem.ToolTipText = "Open the " + vendorBranding.VendorName + " status window";

            if (vendorBranding.LoginText != null)
            {
                this.connectMainMenuItem.Text = vendorBranding.LoginText;
                this.connectNotifyIconMenuItem.Text = vendorBranding.LoginText;
                this.loginToolStripButton.Text = vendorBranding.LoginText;
            }

            if (vendorBranding.LogoutText != null)
            {
                this.logOutMainMenuItem.Text = vendorBranding.LogoutText;
                this.logOutNotifyIconMenuItem.Text = vendorBranding.LogoutText;
                this.logoutToolStripButton.Text = vendorBranding.LogoutText;
            }

            if (vendorBranding.AccountBrandText != null)
            {
                this.myNormeroMainMenuItem.Text = vendorBranding.AccountBrandText;
                this.myNormeroNotifyIconMenuItem.Text = vendorBranding.AccountBrandText;
            }
        }

        /// <summary>
        /// Reports a fatal error once, then kills the process.
        /// </summary>
        public void HandleExceptionNicely(Exception e)
        {
            // Handle the case where the error happens in a thread other than the UI thread
            if (this.InvokeRequired)
            {
                // BeginInvoke returns to the worker thread at once; the logging, dialog and kill
                // then run on the UI thread.
                ExceptionHandlerDelegate d = new ExceptionHandlerDelegate(HandleExceptionNicely);
                this.BeginInvoke(d, e);
                return;
            }

            // Only the first call acts; later calls, including ones queued before the kill, are
            // ignored.
            if (!exceptionDialogShown)
            {
                exceptionDialogShown = true;
                string versionString;

                try
                {
                    // Falls back to the vendor name when userInterfaceLogic is null, as it is when
                    // the constructor fails.
                    versionString = userInterfaceLogic.VersionString;
                }
                catch
                {
                    versionString = vendorBranding.VendorName;
                }

                try
                {
                    // If writing the event log entry or hiding fails, the empty catch lets the
                    // dialog and kill still happen.
                    applicationEventLog.WriteEntry(String.Format("{2} error:  {0}\n{1}",
                        e.Message, e.StackTrace, versionString),
                        EventLogEntryType.Error);
                    this.Visible = false; // Hide window immediately so it doesn't briefly appear if we kill the process too soon.
                    notifyIcon.Visible = false; // Ditto
                }
                catch
                {
                } // give it a shot...

                // The dialog is modal, so the kill below waits until the user dismisses it.
                MessageBox.Show(String.Format("{0} has encountered an error and must shut down.  Additional information has been written to the Application Event Log.  If this problem persists, please contact " + vendorBranding.VendorName + " technical support.",
                    versionString),
                    vendorBranding.VendorName + " initialization error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // A hard kill skips FormClosing and does not dispose userInterfaceLogic.
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Non-fatal error: logs the detail with the version prefix, shows the user only the
        /// heading, and leaves the process running; it reads userInterfaceLogic, so it needs
        /// construction to have succeeded.
        /// </summary>
        public void HandleException(string heading, string exceptionString)
        {
            applicationEventLog.WriteEntry(String.Format("{0}: {1}", userInterfaceLogic.VersionString, exceptionString),
                EventLogEntryType.Error);
            MessageBox.Show(String.Format("{0}  Additional information has been written to the Application Event Log.",
                heading), vendorBranding.VendorName + " error",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Fills the whole client area with BackColor, then draws the background image at its own
        /// size, right-aligned just below the menu strip and tool strip. For example, an
        /// 800-pixel-wide client area, a 200-pixel-wide image and strips 24 and 25 pixels tall put
        /// the image at x 600, y 49.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // We paint the background here to avoid drawing problems in the
            // background image, transparent controls, and window background.
            e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
            if (this.BackgroundImage != null)
            {
                e.Graphics.DrawImage(this.BackgroundImage,
                                     this.ClientRectangle.Width - this.BackgroundImage.Width,
                                     this.mainMenuStrip.Height + this.toolStrip1.Height,
                                     this.BackgroundImage.Width, this.BackgroundImage.Height);
            }
        }

        /// <summary>
        /// Blocks until the dialog closes and returns its result to the caller.
        /// </summary>
        public DialogResult ShowSoftwareUpdateDialog(string version, string descriptionURL)
        {
            SoftwareUpdateDialog dialog = new SoftwareUpdateDialog(version, descriptionURL);

            return dialog.ShowDialog();
        }

        /// <summary>
        /// Logs only the stack trace, then tells the user with the version text filled into the
        /// message.
        /// </summary>
        public void HandleDownloadException(Exception exception)
        {
            applicationEventLog.WriteEntry(
                exception.StackTrace,
                EventLogEntryType.Error);
            MessageBox.Show(String.Format("An error occurred while trying to update {0}.  Please try again later.  Additional information has been written to the Application Event Log.",
                userInterfaceLogic.VersionString), "Error while updating",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Any earlier instance is closed and disposed before a fresh one is built with the current
        /// branding; ShowDialog blocks until it is dismissed.
        /// </summary>
        public void ShowSettingsDialog()
        {
            if (settingsDialog != null)
            {
                settingsDialog.Close();
                settingsDialog.Dispose();
            }
            settingsDialog = new SettingsDialog(vendorBranding);

            settingsDialog.ShowDialog();
        }

        /// <summary>
        /// Does not open the dialog: it records the request and shows a balloon, and the dialog
        /// opens only if the user clicks that balloon. balloonTimeoutTimer, with its 10000 ms
        /// interval, withdraws the offer if the balloon is ignored.
        /// </summary>
        public void ShowCredentialsPrompt(SSID ssid,
                                          bool usernameNeeded, bool passwordNeeded)
        {
            // Not synchronized normally... synchronize on notifyIcon
            lock (notifyIcon)
            {
                credentialsPromptInfo.ssid = ssid;
                credentialsPromptInfo.usernameNeeded = usernameNeeded;
                credentialsPromptInfo.passwordNeeded = passwordNeeded;

                balloonType = BalloonType.CredentialsPrompt;
                notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                notifyIcon.BalloonTipTitle = vendorBranding.VendorName;
                notifyIcon.BalloonTipText = String.Format("If you have an account for {0}, click here", ssid);
                notifyIcon.ShowBalloonTip(10000);

                balloonTimeoutTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Runs from a balloon click on the UI thread. OK hands the credentials and the remember
        /// choice to the logic; any other result marks the state as not connected and asks the
        /// logic to select that network again.
        /// </summary>
        private void ShowCredentialsPrompt()
        {
            credentialsDialog = new CredentialsDialog(vendorBranding, credentialsPromptInfo.ssid,
                                                      credentialsPromptInfo.usernameNeeded,
                                                      credentialsPromptInfo.passwordNeeded);
            DialogResult result = credentialsDialog.ShowDialog();
            // The dialog's values are copied out before it is disposed two lines below.
            Credentials credentials = new Credentials(credentialsPromptInfo.ssid,
                                                      credentialsDialog.Username,
                                                      credentialsDialog.Password);
            bool remember = credentialsDialog.RememberForLater;
            credentialsDialog.Dispose();
            // Cleared so that HideCredentialsPrompt does not try to close a disposed dialog.
            credentialsDialog = null;

            if (result == DialogResult.OK)
            {
                userInterfaceLogic.SetCredentials(credentials, remember);
            }
            else
            {
                // Cancelled by user

                IndicateNotConnected();
                userInterfaceLogic.SelectNetwork(credentialsPromptInfo.ssid);
            }
        }

        /// <summary>
        /// Closing an open modal dialog makes its ShowDialog return with Cancel, which
        /// ShowCredentialsPrompt handles like a user cancel.
        /// </summary>
        public void HideCredentialsPrompt()
        {
            if (credentialsDialog != null)
            {
                credentialsDialog.Close();
            }
            // Not synchronized normally... synchronize on notifyIcon
            lock (notifyIcon)
            {
                // Only a credentials balloon that is still pending is replaced; once it has been
                // clicked or closed, balloonType is no longer CredentialsPrompt and nothing more
                // is shown.
                if (balloonType == BalloonType.CredentialsPrompt)
                {
                    this.balloonType = BalloonType.None;

                    // On timeout, we click "no thanks" for the user
                    ShowBalloon(vendorBranding.VendorName, String.Format("No credentials for {0}", credentialsPromptInfo.ssid), false);
                }
            }
        }

        /// <summary>
        /// With the default setting the embedded resource stream plays; otherwise the custom file
        /// path is used. The other source is cleared each time so the player drops the previous
        /// choice, and Play returns without waiting for the sound to finish.
        /// </summary>
        public void PlayConnectSound()
        {
            if (null == connectSoundPlayer)
                connectSoundPlayer = new SoundPlayer();
            if (Settings.UseDefaultSound)
            {
                connectSoundPlayer.SoundLocation = null;
                connectSoundPlayer.Stream = Normero.UserInterface.Properties.Resources.NormeroConnectSound;
            }
            else
            {
                connectSoundPlayer.Stream = null;
                connectSoundPlayer.SoundLocation = Settings.CustomSoundFilePathname;
            }
            connectSoundPlayer.Play();
        }

        /// <summary>
        /// Blocks the caller until the UI thread ends; a call from the UI thread itself returns at
        /// once, since joining itself would never return.
        /// </summary>
        public void JoinUIThread()
        {
            if (System.Threading.Thread.CurrentThread != uiThread)
            {
                uiThread.Join();
            }
        }

        public void ShowErrorAlert(string errorString, string captionString)
        {
            MessageBox.Show(errorString, captionString,
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// ProgressBar throws if the value lies outside its Minimum and Maximum.
        /// </summary>
        public int DownloadProgressBarValue { set { downloadProgressBar.Value = value; } }

        /// <summary>
        /// Keeps the menu, tray menu and toolbar logout entries in step; ConnectEnabled does the
        /// same for the login entries.
        /// </summary>
        public bool LogoutEnabled
        {
            set
            {
                this.logOutMainMenuItem.Enabled = value;
                this.logOutNotifyIconMenuItem.Enabled = value;
                this.logoutToolStripButton.Enabled = value;
            }
        }

        public bool ConnectEnabled
        {
            set
            {
                this.connectMainMenuItem.Enabled = value;
                this.connectNotifyIconMenuItem.Enabled = value;
                this.loginToolStripButton.Enabled = value;
            }
        }

        /// <summary>
        /// The setter stores the raw text and shows it substituted into the
        /// ConnectionStatusBaseString resource; the getter returns the raw text.
        /// </summary>
        public string ConnectionText
        {
            get { return connectionText; }
            set
            {
                connectionText = value;
                connectionStatusLabel.Text = String.Format(Resources.ConnectionStatusBaseString,
                    value);
            }
        }

        public string TooltipText { get { return notifyIcon.Text; } set { notifyIcon.Text = value; } }

        /// <summary>
        /// Write-only: showing a network name also switches the status text to Connected and hides
        /// the trying label.
        /// </summary>
        public string NetworkText
        {
            set
            {
                noWirelessNetworkLabel.Text = "Connected";
                tryingLabel.Hide();
                ssidLabel.Text = value;
                ssidLabel.Show();
            }
        }

        public void HideNetworkText()
        {
            ssidLabel.Hide();
            tryingLabel.Hide();
            noWirelessNetworkLabel.Text = "Not Connected";
        }

        public void ShowOnline()
        {
            onlineStatusLabel.Text = "Online";
            onlineStatusLabel.ForeColor = Color.Green;
        }

        /// <summary>
        /// Also hides the network text, so every path that goes offline clears the SSID display.
        /// </summary>
        public void ShowOffline()
        {
            onlineStatusLabel.Text = "Offline";
            onlineStatusLabel.ForeColor = Color.Red;
            HideNetworkText();
        }

        /// <summary>
        /// Formats index and count into the TryingBaseString resource and mirrors the result into
        /// the tray tooltip.
        /// </summary>
        public void IndicateTrying(int index, int count)
        {
            ssidLabel.Hide();

            noWirelessNetworkLabel.Text = "Not Connected";

            ShowOffline();

            // This check is necessary because if a profile is deleted as we
            // progress through the connection attempts, our count becomes stale.
            if (count < index)
                count = index;

            this.tryingLabel.Text = String.Format(Resources.TryingBaseString, index, count);
            tryingLabel.Show();
            TooltipText = tryingLabel.Text;
        }

        /// <summary>
        /// Starts the status-strip progress bar and the tray animation, hides the status image and
        /// shows offline; the animation loops until an Indicate method supplies a final icon.
        /// </summary>
        public void IndicateBusy(string tryingText)
        {
            this.connectionProgressBar.Visible = true;
            StartIconAnimation();

            this.connectionStatusImageButton.Visible = false;

            ShowOffline();
        }

        /// <summary>
        /// Only hides the progress bar; the tray animation stops in ProgressIconAnimation once
        /// TransitionToIcon has supplied a stop icon.
        /// </summary>
        private void StopIndicatingBusy()
        {
            this.connectionProgressBar.Visible = false;
        }

        /// <summary>
        /// The ending states follow one pattern: hide progress, request the final tray icon, then
        /// set the status text and image.
        /// </summary>
        public void IndicateConnected()
        {
            StopIndicatingBusy();
            TransitionToIcon(onIcon);

            ShowOnline();

            this.connectionStatusLabel.Text = Resources.ConnectionStatusBaseString;
            this.connectionStatusImageButton.Image = Resources.access_yes_icon;
            this.connectionStatusImageButton.Visible = true;
        }

        public void IndicateNotConnected()
        {
            StopIndicatingBusy();
            TransitionToIcon(offIcon);

            ShowOffline();

            this.connectionStatusLabel.Text = Resources.ConnectionStatusBaseString;
            this.connectionStatusImageButton.Image = Resources.access_no_icon;
            this.connectionStatusImageButton.Visible = true;
        }

        public void IndicateCredentialsNeeded()
        {
            StopIndicatingBusy();
            TransitionToIcon(Resources.ds_logo_alert_48_32_24_16);

            ShowOffline();

            this.connectionStatusLabel.Text = Resources.ConnectionStatusBaseString;
            this.connectionStatusImageButton.Image = Resources.access_no_icon;
            this.connectionStatusImageButton.Visible = true;
        }

        /// <summary>
        /// Manual mode shows the alert icon and a status text, hides the status image and leaves
        /// the online label unchanged.
        /// </summary>
        public void IndicateManualMode()
        {
            StopIndicatingBusy();
            TransitionToIcon(Resources.ds_logo_alert_48_32_24_16);

            this.connectionStatusLabel.Text = Resources.ManualModeString;

            this.connectionStatusImageButton.Visible = false;
        }

        /// <summary>
        /// While the animation runs, the icon is only recorded in stopIcon and applied when the
        /// cycle reaches its last frame; otherwise it is applied at once. Locking the frame array
        /// keeps this choice consistent with the timer tick.
        /// </summary>
        private void TransitionToIcon(Icon icon)
        {
            lock (iconAnimationFrames)
            {
                if (iconAnimationEnabled)
                {
                    stopIcon = icon;
                }
                else
                {
                    notifyIcon.Icon = icon;
                }
            }
        }

        /// <summary>
        /// balloonType is not changed here, so a click on this balloon gets the handling of
        /// whatever type is already set.
        /// </summary>
        public void ShowBalloon(string title, string text, bool showOnlyTitle)
        {
            notifyIcon.ShowBalloonTip(0, title, text, ToolTipIcon.Info);
        }

        public void BringToForeground()
        {
            OpenMainWindow();
        }

        /// <summary>
        /// Called from ProgressIconAnimation, which sets the final icon right after.
        /// </summary>
        private void StopIconAnimation()
        {
            iconAnimationEnabled = false;
            iconAnimationTimer.Stop();
        }

        /// <summary>
        /// Resets to the first frame and clears any pending stopIcon, so a new busy period
        /// overrides a final icon requested during the previous one.
        /// </summary>
        private void StartIconAnimation()
        {
            currentIconAnimationFrameIndex = 0;
            stopIcon = null;
            notifyIcon.Icon = iconAnimationFrames[0];
            iconAnimationEnabled = true;
            iconAnimationTimer.Start();
        }

        /// <summary>
        /// The form is created minimized; after the logic handles the load event, it is hidden and
        /// removed from the taskbar, leaving only the tray icon.
        /// </summary>
        private void NormeroDesktop_Load(object sender, EventArgs e)
        {
            if (userInterfaceLogic != null)
            {
                userInterfaceLogic.HandleMainFormLoadEvent(sender, (EventArgs)e);
            }
            this.Hide();
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// A user close only hides the window and cancels the close, showing a reminder balloon
        /// each time until that balloon is clicked. Other reasons, such as Application.Exit or
        /// Windows shutdown, let the form close and dispose the logic.
        /// </summary>
        private void NormeroDesktop_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Don't close - just hide
                this.Hide();

                if (Settings.DisplayStillRunningBalloon)
                {
                    lock (notifyIcon)
                    {
                        this.balloonType = BalloonType.StillRunning;
                        notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                        notifyIcon.BalloonTipTitle = vendorBranding.VendorName + " is still running";
                        notifyIcon.BalloonTipText = "To exit " + vendorBranding.VendorName + ", right-click the notification icon and select \"Exit\". Click here to avoid seeing this message in the future.";
                    }
                    notifyIcon.ShowBalloonTip(5000);
                }
                e.Cancel = true;
            }
            else
            {
                if (userInterfaceLogic != null)
                {
                    userInterfaceLogic.Dispose();
                }
            }
        }

        /// <summary>
        /// Minimizing hides the window and its taskbar button; restoring shows the button again.
        /// </summary>
        private void NormeroDesktop_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                this.Hide();
            }
            else
            {
                this.ShowInTaskbar = true;
            }
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenMainWindow();
        }

        /// <summary>
        /// While registration is incomplete and server based, asks the logic to refresh the
        /// connection instead of showing the window; otherwise shows, restores and activates the
        /// form.
        /// </summary>
        private void OpenMainWindow()
        {
            // If we are still supposed to display the signup dialog, hit the server immediately
            // and display it again.
            if (registrationIncomplete && vendorExtensions.ClientRegistrationType == RegistrationType.server_based)
            {
                userInterfaceLogic.RequestConnectionRefresh();
            }
            else
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                this.Activate();
            }
        }
        #region Handlers

        /// <summary>
        /// Used by both the File menu and the tray menu Exit items.
        /// </summary>
        private void exitButton_Click(object sender, EventArgs e)
        {
            userInterfaceLogic.Dispose();
            Application.Exit();
        }

        /// <summary>
        /// Shared by the menu and tray menu connect items; the toolbar login button reaches the
        /// same logic call through its own handler.
        /// </summary>
        private void connectButton_Click(object sender, EventArgs e)
        {
            userInterfaceLogic.RequestConnectionRefresh();
        }

        private void iconAnimationTimer_Tick(object sender, EventArgs e)
        {
            ProgressIconAnimation();
        }

        /// <summary>
        /// Advances one frame per tick. With 12 frames the index runs from 1 to 11 and then wraps
        /// to 0, and a pending stopIcon ends the animation only when the index reaches 11, so a
        /// transition requested mid-cycle waits for the cycle to finish. For example, a stopIcon
        /// set at frame 3 appears after eight more ticks.
        /// </summary>
        private void ProgressIconAnimation()
        {
            lock (iconAnimationFrames)
            {
                if (iconAnimationEnabled)
                {
                    currentIconAnimationFrameIndex++;

                    if (stopIcon != null && currentIconAnimationFrameIndex == lastIconAnimationFrameIndex)
                    {
                        StopIconAnimation();
                        notifyIcon.Icon = stopIcon;
                    }
                    else
                    {
                        // Reached only when index 11 passes with no stop icon; 12 equals Length
                        // and wraps to 0.
                        if (currentIconAnimationFrameIndex >= iconAnimationFrames.Length)
                        {
                            currentIconAnimationFrameIndex = 0;
                        }

                        notifyIcon.Icon = iconAnimationFrames[currentIconAnimationFrameIndex];
                    }
                }
            }
        }

        private void openNormeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenMainWindow();
        }

        private void logOutButton_Click(object sender, EventArgs e)
        {
            userInterfaceLogic.RequestLogout();
        }

        /// <summary>
        /// A StillRunning click turns that reminder setting off. A CredentialsPrompt click stops
        /// the timeout and opens the modal dialog while the notifyIcon lock is held. Every click
        /// resets balloonType to None.
        /// </summary>
        private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            lock (notifyIcon)
            {
                switch (this.balloonType)
                {
                    case BalloonType.StillRunning:
                        Settings.DisplayStillRunningBalloon = false;
                        break;
                    case BalloonType.CredentialsPrompt:
                        // Clicking the balloon disarms the timeout
                        balloonTimeoutTimer.Enabled = false;
                        ShowCredentialsPrompt();
                        break;
                };
                this.balloonType = BalloonType.None;
            }
        }

        private void notifyIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            // The type is read once and reset to None at the end, so a second close of the same
            // balloon does nothing.
            BalloonType localBalloonType = this.balloonType;

            if (localBalloonType == BalloonType.CredentialsPrompt)
            {
                // Clicking "X" signifies abort
                balloonTimeoutTimer.Enabled = false;
                // Same outcome as cancelling the dialog: not connected, then the logic is asked to
                // select the network again.
                IndicateNotConnected();
                userInterfaceLogic.SelectNetwork(credentialsPromptInfo.ssid);
            }

            this.balloonType = BalloonType.None;
        }

        /// <summary>
        /// Opens the vendor URL through the shell; if that throws, the URL is shown in a message so
        /// the user can visit it by hand.
        /// </summary>
        private void myNormeroButton_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(vendorBranding.VendorUrl);
            }
            catch
            {
                MessageBox.Show(vendorBranding.VendorName + " encountered an error launching your default web browser.  To manage your " + vendorBranding.VendorName + " account, please go to " + vendorBranding.VendorUrl,
                    "Error opening web browser",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same replace-then-show pattern as the settings dialog; the box shows the version and the
        /// UUID from uuidProvider.
        /// </summary>
        private void ShowAboutBox()
        {
            if (aboutBox != null)
            {
                aboutBox.Close();
                aboutBox.Dispose();
            }
            aboutBox = new AboutBox(userInterfaceLogic.VersionString, uuidProvider.Retrieve());
            aboutBox.ShowDialog();
        }

        public void OpenRegistrationUrl(string url, string message)
        {
            // There is no need to open up a message window if we are successfully opening up the URL.
            Settings.ShowRegistrationMessage = false;
            try
            {
                // If the shell launch fails, the message is shown in a server message dialog
                // instead.
                Process.Start(url);
            }
            catch
            {
                ShowServerMessage(message);
            }
        }

        /// <summary>
        /// Closes and disposes any earlier server message dialog before showing a new modal one;
        /// the two overloads differ only in the window title.
        /// </summary>
        public void ShowServerMessage(string message)
        {
            if (serverMessageDialog != null)
            {
                serverMessageDialog.Close();
                serverMessageDialog.Dispose();
            }
            serverMessageDialog = new ServerMessageDialog(message);
            serverMessageDialog.ShowDialog();
        }

        public void ShowServerMessage(string message, string windowTitle)
        {
            if (serverMessageDialog != null)
            {
                serverMessageDialog.Close();
                serverMessageDialog.Dispose();
            }
            serverMessageDialog = new ServerMessageDialog(message, windowTitle);
            serverMessageDialog.ShowDialog();
        }

        /// <summary>
        /// Opens the URL; if launching fails, it falls back to a plain message that names the URL.
        /// </summary>
        public void ShowServerUrlMessage(string displayUrl)
        {
            try
            {
                Process.Start(displayUrl);
            }
            catch
            {
                MessageBox.Show("Thank you for using " + vendorBranding.VendorName + ". Be sure to visit " + displayUrl + ".");
            }
        }

        /// <summary>
        /// Modeless: Show returns at once and the box is not tracked in a field.
        /// </summary>
        public void ShowWelcomeBox()
        {
            WelcomeBox welcomeBox = new WelcomeBox();
            welcomeBox.Show();
        }

        private void aboutNormero_Click(object sender, EventArgs e)
        {
            ShowAboutBox();
        }

        private void newVersionItem_Click(object sender, EventArgs e)
        {
            this.userInterfaceLogic.HandleNewVersionItemClick();
        }

        public bool NewVersionItemsVisible
        {
            set
            {
                this.newVersionAvailableMainMenuItem.Visible = value;
                this.newVersionAvailableNotifyIconMenuItem.Visible = value;
            }
        }

        public bool DownloadUIVisible
        {
            set
            {
                this.downloadingLabel.Visible = value;
                this.downloadProgressBar.Visible = value;
            }
        }

        /// <summary>
        /// True means registration is still needed: the register entries appear, the account
        /// entries and their separators hide, and OpenMainWindow refreshes instead of opening while
        /// registration is server based. With server-based registration the tray register item
        /// stays hidden whatever the value.
        /// </summary>
        public bool RegisterLinkVisible
        {
            set
            {
                this.registerMainMenuItem.Visible = value;
                this.registerLinkLabel.Visible = false;
                this.registerToolStripMenuItem.Visible = vendorExtensions.ClientRegistrationType == RegistrationType.server_based ? false : value;
                this.myNormeroMainMenuItem.Visible = !value;
                this.myNormeroNotifyIconMenuItem.Visible = !value;
                this.toolStripSeparator6.Visible = !value;
                this.toolStripSeparator7.Visible = !value;

                registrationIncomplete = value;
            }
        }

        private void newVersionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.userInterfaceLogic.HandleNewVersionItemClick();
        }

        private void settingsMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowSettingsDialog();
        }

        private void registerMenuItem_Click(object sender, EventArgs e)
        {
            this.userInterfaceLogic.HandleRegisterItemClick();
        }

        /// <summary>
        /// Billboard registration goes through the register handler; any other type asks the logic
        /// for a connection refresh.
        /// </summary>
        private void registerLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (vendorExtensions.ClientRegistrationType == RegistrationType.billboard_based)
            {
                this.userInterfaceLogic.HandleRegisterItemClick();
            }
            else
            {
                this.userInterfaceLogic.RequestConnectionRefresh();
            }
        }

        /// <summary>
        /// Disables itself before withdrawing the prompt, so it fires once per
        /// ShowCredentialsPrompt call.
        /// </summary>
        private void balloonTimeoutTimer_Tick(object sender, EventArgs e)
        {
            balloonTimeoutTimer.Enabled = false;
            HideCredentialsPrompt();
        }

        /// <summary>
        /// This and the three properties below are read-only resource texts that the shared logic
        /// can fetch from this form.
        /// </summary>
        public string FirstRunMessageHTML
        {
            get
            {
                return Resources.FirstRunMessageHTML;
            }
        }

        public string FirstRunMessageWindowTitle
        {
            get
            {
                return Resources.FirstRunMessageWindowTitle;
            }
        }

        public string ManualModeString
        {
            get
            {
                return Resources.ManualModeString;
            }
        }

        public string ManualModeTooltipString
        {
            get
            {
                return Resources.ManualModeTooltipString;
            }
        }

        /// <summary>
        /// The toolbar buttons call the same logic methods as the login and logout menu items.
        /// </summary>
        private void loginToolStripButton_Click(object sender, EventArgs e)
        {
            userInterfaceLogic.RequestConnectionRefresh();
        }

        private void logoutToolStripButton_Click(object sender, EventArgs e)
        {
            userInterfaceLogic.RequestLogout();
        }
        #endregion Handlers

        #region Designer

        /// <summary>
        /// Holds the notify icon, the tray context menu and both timers, so Dispose releases them
        /// together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMainMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectMainMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMainMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMainMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMainMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        /// <summary>
        /// The Interval is left at the Timer default of 100 ms, so one 12-frame cycle takes about
        /// 1.2 seconds.
        /// </summary>
        private System.Windows.Forms.Timer iconAnimationTimer;
        private System.Windows.Forms.ToolStripMenuItem logOutMainMenuItem;
        private System.Windows.Forms.ContextMenuStrip notifyIconContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem connectNotifyIconMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logOutNotifyIconMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitNotifyIconMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openNormeroNotifyIconMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem myNormeroMainMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myNormeroNotifyIconMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutNormeroNotifyIconMenuItem;
        private TransparentLabel downloadingLabel;
        private System.Windows.Forms.ToolStripMenuItem newVersionAvailableMainMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newVersionAvailableNotifyIconMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsNotifyIconMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;
        private TransparentLinkLabel registerLinkLabel;
        /// <summary>
        /// Its 10000 ms interval matches the display time requested for the credentials balloon.
        /// </summary>
        private System.Windows.Forms.Timer balloonTimeoutTimer;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel connectionStatusLabel;
        private TransparentGroupBox wifiConnectionGroupBox;
        private TransparentLabel ssidLabel;
        private TransparentLabel computerNameLabel;
        private System.Windows.Forms.Panel signupPanel;
        private System.Windows.Forms.ToolStripProgressBar connectionProgressBar;
        private System.Windows.Forms.ToolStripMenuItem settingsMainMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerMainMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ProgressBar downloadProgressBar;
        private System.Windows.Forms.ToolStripDropDownButton connectionStatusImageButton;
        private TransparentTableLayoutPanel wifiInfoTableLayoutPanel;
        private TransparentLabel noWirelessNetworkLabel;
        private TransparentTableLayoutPanel transparentTableLayoutPanel1;
        private System.Windows.Forms.Label tryingLabel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton loginToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton logoutToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.Label onlineStatusLabel;

        /// <summary>
        /// Disposes the components the designer registered, including the tray icon and timers, and
        /// then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most texts, sizes and positions come from the form's resource file through
        /// ApplyResources, and layout is suspended while controls are added. The File menu and the
        /// tray menu items are wired to the same handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormeroDesktop));
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logOutMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.registerMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myNormeroMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newVersionAvailableMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIconContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openNormeroNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logOutNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myNormeroNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newVersionAvailableNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutNormeroNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitNotifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconAnimationTimer = new System.Windows.Forms.Timer(this.components);
            this.balloonTimeoutTimer = new System.Windows.Forms.Timer(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.connectionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.connectionStatusImageButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.connectionProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.loginToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.logoutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tryingLabel = new System.Windows.Forms.Label();
            this.transparentTableLayoutPanel1 = new TransparentTableLayoutPanel();
            this.downloadProgressBar = new System.Windows.Forms.ProgressBar();
            this.downloadingLabel = new TransparentLabel();
            this.wifiConnectionGroupBox = new TransparentGroupBox();
            this.wifiInfoTableLayoutPanel = new TransparentTableLayoutPanel();
            this.onlineStatusLabel = new System.Windows.Forms.Label();
            this.ssidLabel = new TransparentLabel();
            this.signupPanel = new System.Windows.Forms.Panel();
            this.registerLinkLabel = new TransparentLinkLabel();
            this.noWirelessNetworkLabel = new TransparentLabel();
            this.computerNameLabel = new TransparentLabel();
            this.mainMenuStrip.SuspendLayout();
            this.notifyIconContextMenuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.transparentTableLayoutPanel1.SuspendLayout();
            this.wifiConnectionGroupBox.SuspendLayout();
            this.wifiInfoTableLayoutPanel.SuspendLayout();
            this.signupPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMainMenuItem,
            this.helpMainMenuItem});
            resources.ApplyResources(this.mainMenuStrip, "mainMenuStrip");
            this.mainMenuStrip.Name = "mainMenuStrip";
            // 
            // fileMainMenuItem
            // 
            this.fileMainMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectMainMenuItem,
            this.logOutMainMenuItem,
            this.toolStripSeparator6,
            this.registerMainMenuItem,
            this.myNormeroMainMenuItem,
            this.newVersionAvailableMainMenuItem,
            this.toolStripSeparator4,
            this.settingsMainMenuItem,
            this.toolStripSeparator1,
            this.exitMainMenuItem});
            this.fileMainMenuItem.Name = "fileMainMenuItem";
            resources.ApplyResources(this.fileMainMenuItem, "fileMainMenuItem");
            // 
            // connectMainMenuItem
            // 
            this.connectMainMenuItem.Name = "connectMainMenuItem";
            resources.ApplyResources(this.connectMainMenuItem, "connectMainMenuItem");
            this.connectMainMenuItem.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // logOutMainMenuItem
            // 
            resources.ApplyResources(this.logOutMainMenuItem, "logOutMainMenuItem");
            this.logOutMainMenuItem.Name = "logOutMainMenuItem";
            this.logOutMainMenuItem.Click += new System.EventHandler(this.logOutButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // registerMainMenuItem
            // 
            this.registerMainMenuItem.Name = "registerMainMenuItem";
            resources.ApplyResources(this.registerMainMenuItem, "registerMainMenuItem");
            this.registerMainMenuItem.Click += new System.EventHandler(this.registerMenuItem_Click);
            // 
            // myNormeroMainMenuItem
            // 
            this.myNormeroMainMenuItem.Name = "myNormeroMainMenuItem";
            resources.ApplyResources(this.myNormeroMainMenuItem, "myNormeroMainMenuItem");
            this.myNormeroMainMenuItem.Click += new System.EventHandler(this.myNormeroButton_Click);
            // 
            // newVersionAvailableMainMenuItem
            // 
            this.newVersionAvailableMainMenuItem.Name = "newVersionAvailableMainMenuItem";
            resources.ApplyResources(this.newVersionAvailableMainMenuItem, "newVersionAvailableMainMenuItem");
            this.newVersionAvailableMainMenuItem.Click += new System.EventHandler(this.newVersionItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // settingsMainMenuItem
            // 
            this.settingsMainMenuItem.Name = "settingsMainMenuItem";
            resources.ApplyResources(this.settingsMainMenuItem, "settingsMainMenuItem");
            this.settingsMainMenuItem.Click += new System.EventHandler(this.settingsMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // exitMainMenuItem
            // 
            this.exitMainMenuItem.Name = "exitMainMenuItem";
            resources.ApplyResources(this.exitMainMenuItem, "exitMainMenuItem");
            this.exitMainMenuItem.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // helpMainMenuItem
            // 
            this.helpMainMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMainMenuItem});
            this.helpMainMenuItem.Name = "helpMainMenuItem";
            resources.ApplyResources(this.helpMainMenuItem, "helpMainMenuItem");
            // 
            // aboutMainMenuItem
            // 
            this.aboutMainMenuItem.Name = "aboutMainMenuItem";
            resources.ApplyResources(this.aboutMainMenuItem, "aboutMainMenuItem");
            this.aboutMainMenuItem.Click += new System.EventHandler(this.aboutNormero_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.ContextMenuStrip = this.notifyIconContextMenuStrip;
            resources.ApplyResources(this.notifyIcon, "notifyIcon");
            this.notifyIcon.BalloonTipClosed += new System.EventHandler(this.notifyIcon_BalloonTipClosed);
            this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // notifyIconContextMenuStrip
            // 
            this.notifyIconContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openNormeroNotifyIconMenuItem,
            this.connectNotifyIconMenuItem,
            this.logOutNotifyIconMenuItem,
            this.toolStripSeparator7,
            this.registerToolStripMenuItem,
            this.myNormeroNotifyIconMenuItem,
            this.newVersionAvailableNotifyIconMenuItem,
            this.toolStripSeparator2,
            this.settingsNotifyIconMenuItem,
            this.toolStripSeparator3,
            this.aboutNormeroNotifyIconMenuItem,
            this.exitNotifyIconMenuItem});
            this.notifyIconContextMenuStrip.Name = "notifyIconContextMenuStrip";
            this.notifyIconContextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.notifyIconContextMenuStrip, "notifyIconContextMenuStrip");
            // 
            // openNormeroNotifyIconMenuItem
            // 
            resources.ApplyResources(this.openNormeroNotifyIconMenuItem, "openNormeroNotifyIconMenuItem");
            this.openNormeroNotifyIconMenuItem.Name = "openNormeroNotifyIconMenuItem";
            this.openNormeroNotifyIconMenuItem.Click += new System.EventHandler(this.openNormeroToolStripMenuItem_Click);
            // 
            // connectNotifyIconMenuItem
            // 
            this.connectNotifyIconMenuItem.Name = "connectNotifyIconMenuItem";
            resources.ApplyResources(this.connectNotifyIconMenuItem, "connectNotifyIconMenuItem");
            this.connectNotifyIconMenuItem.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // logOutNotifyIconMenuItem
            // 
            resources.ApplyResources(this.logOutNotifyIconMenuItem, "logOutNotifyIconMenuItem");
            this.logOutNotifyIconMenuItem.Name = "logOutNotifyIconMenuItem";
            this.logOutNotifyIconMenuItem.Click += new System.EventHandler(this.logOutButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            resources.ApplyResources(this.registerToolStripMenuItem, "registerToolStripMenuItem");
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerMenuItem_Click);
            // 
            // myNormeroNotifyIconMenuItem
            // 
            this.myNormeroNotifyIconMenuItem.Name = "myNormeroNotifyIconMenuItem";
            resources.ApplyResources(this.myNormeroNotifyIconMenuItem, "myNormeroNotifyIconMenuItem");
            this.myNormeroNotifyIconMenuItem.Click += new System.EventHandler(this.myNormeroButton_Click);
            // 
            // newVersionAvailableNotifyIconMenuItem
            // 
            this.newVersionAvailableNotifyIconMenuItem.Name = "newVersionAvailableNotifyIconMenuItem";
            resources.ApplyResources(this.newVersionAvailableNotifyIconMenuItem, "newVersionAvailableNotifyIconMenuItem");
            this.newVersionAvailableNotifyIconMenuItem.Click += new System.EventHandler(this.newVersionItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // settingsNotifyIconMenuItem
            // 
            this.settingsNotifyIconMenuItem.Name = "settingsNotifyIconMenuItem";
            resources.ApplyResources(this.settingsNotifyIconMenuItem, "settingsNotifyIconMenuItem");
            this.settingsNotifyIconMenuItem.Click += new System.EventHandler(this.settingsMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // aboutNormeroNotifyIconMenuItem
            // 
            this.aboutNormeroNotifyIconMenuItem.Name = "aboutNormeroNotifyIconMenuItem";
            resources.ApplyResources(this.aboutNormeroNotifyIconMenuItem, "aboutNormeroNotifyIconMenuItem");
            this.aboutNormeroNotifyIconMenuItem.Click += new System.EventHandler(this.aboutNormero_Click);
            // 
            // exitNotifyIconMenuItem
            // 
            this.exitNotifyIconMenuItem.Name = "exitNotifyIconMenuItem";
            resources.ApplyResources(this.exitNotifyIconMenuItem, "exitNotifyIconMenuItem");
            this.exitNotifyIconMenuItem.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // iconAnimationTimer
            // 
            this.iconAnimationTimer.Tick += new System.EventHandler(this.iconAnimationTimer_Tick);
            // 
            // balloonTimeoutTimer
            // 
            this.balloonTimeoutTimer.Interval = 10000;
            this.balloonTimeoutTimer.Tick += new System.EventHandler(this.balloonTimeoutTimer_Tick);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionStatusLabel,
            this.connectionStatusImageButton,
            this.connectionProgressBar});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.ShowItemToolTips = true;
            this.statusStrip.SizingGrip = false;
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            resources.ApplyResources(this.connectionStatusLabel, "connectionStatusLabel");
            // 
            // connectionStatusImageButton
            // 
            this.connectionStatusImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.connectionStatusImageButton, "connectionStatusImageButton");
            this.connectionStatusImageButton.Name = "connectionStatusImageButton";
            this.connectionStatusImageButton.ShowDropDownArrow = false;
            // 
            // connectionProgressBar
            // 
            this.connectionProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.connectionProgressBar.Name = "connectionProgressBar";
            resources.ApplyResources(this.connectionProgressBar, "connectionProgressBar");
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginToolStripButton,
            this.toolStripSeparator5,
            this.logoutToolStripButton});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // loginToolStripButton
            // 
            resources.ApplyResources(this.loginToolStripButton, "loginToolStripButton");
            this.loginToolStripButton.Name = "loginToolStripButton";
            this.loginToolStripButton.Click += new System.EventHandler(this.loginToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // logoutToolStripButton
            // 
            resources.ApplyResources(this.logoutToolStripButton, "logoutToolStripButton");
            this.logoutToolStripButton.Name = "logoutToolStripButton";
            this.logoutToolStripButton.Click += new System.EventHandler(this.logoutToolStripButton_Click);
            // 
            // tryingLabel
            // 
            resources.ApplyResources(this.tryingLabel, "tryingLabel");
            this.tryingLabel.Name = "tryingLabel";
            // 
            // transparentTableLayoutPanel1
            // 
            resources.ApplyResources(this.transparentTableLayoutPanel1, "transparentTableLayoutPanel1");
            this.transparentTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.transparentTableLayoutPanel1.Controls.Add(this.downloadProgressBar, 0, 4);
            this.transparentTableLayoutPanel1.Controls.Add(this.downloadingLabel, 0, 3);
            this.transparentTableLayoutPanel1.Controls.Add(this.wifiConnectionGroupBox, 0, 2);
            this.transparentTableLayoutPanel1.Controls.Add(this.signupPanel, 0, 1);
            this.transparentTableLayoutPanel1.Name = "transparentTableLayoutPanel1";
            // 
            // downloadProgressBar
            // 
            resources.ApplyResources(this.downloadProgressBar, "downloadProgressBar");
            this.downloadProgressBar.Name = "downloadProgressBar";
            // 
            // downloadingLabel
            // 
            resources.ApplyResources(this.downloadingLabel, "downloadingLabel");
            this.downloadingLabel.Name = "downloadingLabel";
            // 
            // wifiConnectionGroupBox
            // 
            resources.ApplyResources(this.wifiConnectionGroupBox, "wifiConnectionGroupBox");
            this.wifiConnectionGroupBox.Controls.Add(this.wifiInfoTableLayoutPanel);
            this.wifiConnectionGroupBox.Name = "wifiConnectionGroupBox";
            this.wifiConnectionGroupBox.TabStop = false;
            // 
            // wifiInfoTableLayoutPanel
            // 
            resources.ApplyResources(this.wifiInfoTableLayoutPanel, "wifiInfoTableLayoutPanel");
            this.wifiInfoTableLayoutPanel.Controls.Add(this.onlineStatusLabel, 0, 1);
            this.wifiInfoTableLayoutPanel.Controls.Add(this.ssidLabel, 0, 0);
            this.wifiInfoTableLayoutPanel.Name = "wifiInfoTableLayoutPanel";
            // 
            // onlineStatusLabel
            // 
            resources.ApplyResources(this.onlineStatusLabel, "onlineStatusLabel");
            this.onlineStatusLabel.ForeColor = System.Drawing.Color.Red;
            this.onlineStatusLabel.Name = "onlineStatusLabel";
            // 
            // ssidLabel
            // 
            resources.ApplyResources(this.ssidLabel, "ssidLabel");
            this.wifiInfoTableLayoutPanel.SetColumnSpan(this.ssidLabel, 2);
            this.ssidLabel.Name = "ssidLabel";
            // 
            // signupPanel
            // 
            resources.ApplyResources(this.signupPanel, "signupPanel");
            this.signupPanel.Controls.Add(this.registerLinkLabel);
            this.signupPanel.Name = "signupPanel";
            // 
            // registerLinkLabel
            // 
            resources.ApplyResources(this.registerLinkLabel, "registerLinkLabel");
            this.registerLinkLabel.Name = "registerLinkLabel";
            this.registerLinkLabel.TabStop = true;
            this.registerLinkLabel.UseCompatibleTextRendering = true;
            this.registerLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.registerLinkLabel_LinkClicked);
            // 
            // noWirelessNetworkLabel
            // 
            resources.ApplyResources(this.noWirelessNetworkLabel, "noWirelessNetworkLabel");
            this.noWirelessNetworkLabel.Name = "noWirelessNetworkLabel";
            // 
            // computerNameLabel
            // 
            resources.ApplyResources(this.computerNameLabel, "computerNameLabel");
            this.computerNameLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.computerNameLabel.Name = "computerNameLabel";
            // 
            // NormeroDesktop
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = Normero.UserInterface.Properties.Resources.MainWindowBackground;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.Controls.Add(this.transparentTableLayoutPanel1);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.mainMenuStrip;
            this.MaximizeBox = false;
            this.Name = "NormeroDesktop";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.SizeChanged += new System.EventHandler(this.NormeroDesktop_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NormeroDesktop_FormClosing);
            this.Load += new System.EventHandler(this.NormeroDesktop_Load);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.notifyIconContextMenuStrip.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.transparentTableLayoutPanel1.ResumeLayout(false);
            this.transparentTableLayoutPanel1.PerformLayout();
            this.wifiConnectionGroupBox.ResumeLayout(false);
            this.wifiInfoTableLayoutPanel.ResumeLayout(false);
            this.wifiInfoTableLayoutPanel.PerformLayout();
            this.signupPanel.ResumeLayout(false);
            this.signupPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
