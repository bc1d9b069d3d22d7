/*
 * Turns events from the connection state machine into user-interface changes (status icon,
 * tooltip, network text, enabled commands, balloons and dialogs) and passes user commands back to
 * the connection. The constructor builds the device identity and the Connection, subscribes to its
 * state events, sets manual-mode and registration-link state, starts the connection, and on first
 * run shows the welcome box and starts a connect. Handlers that can be raised on other threads
 * move themselves onto the form's thread with Invoke or BeginInvoke before touching any control.
 * The software update flow runs through a state event, a prompt, a background download into the
 * temp folder and the launch of the downloaded file. Two fields carry state between events:
 * lastToolTip is saved before a profile update and restored when the update reports back, and
 * showSoftwareUpdateNotification decides between an update dialog and plain menu items.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Diagnostics;

using System.Windows.Forms;
using System.IO;

using Normero.Networking;
using Normero.SupplicantManagement;
using Normero.VendorCustomization;
using Normero.Utilities;
using Normero.ConnectionHandling;

using Normero.ProfileHandling;
using Connect = Normero.ConnectionHandling.Connect;

namespace Normero.UserInterface
{
    public class UserInterfaceLogic : IDisposable
    {
        /// <summary>
        /// Proxy for gui window or tray icon.
        /// </summary>
        IUserInterface userInterface;

        // Core connection class for state machine managing connetions.
        Connection connection;

        // Top level user interface window
        Form form;

        // Container for device uuid fetching from file.
        DeviceIdentity identity;

        // Object that contains branding strings for this vertical market.
        IVendorBranding vendorBranding;

        /// <summary>
        /// Supplies ClientRegistrationType, which decides between user-code registration and
        /// default registration in the constructor and in the RegistrationFailed case; it is also
        /// handed to the Connection.
        /// </summary>
        IVendorExtensions vendorExtensions;

        // Provider of uuids (factory needed for testability)
        IUUIDProvider uuidProvider;

        /// <summary>
        /// While true, a SoftwareUpdateAvailable event opens the update dialog. Declining the
        /// dialog sets it to false, so later events only show the new-version menu items.
        /// HandleNewVersionItemClick sets it back to true.
        /// </summary>
        bool showSoftwareUpdateNotification = true;

        /// <summary>
        /// Tooltip saved by AttemptProfileUpdate before it shows "Updating Networks...". The
        /// UpdateProfileNothing, UpdateProfileCompleted and UpdateProfileFailed cases restore it.
        /// </summary>
        string lastToolTip = "";

        /// <summary>
        /// Stored from the constructor argument and also passed into the DeviceIdentity built
        /// there.
        /// </summary>
        IIntelAppUp intelAppUp;

        /// <summary>
        /// Order matters here: the state-event handler is attached before connection.Start, so
        /// events raised from the start onwards reach the UI. The first-run connect happens only
        /// after Start.
        /// </summary>
        public UserInterfaceLogic(IUserInterface userInterface,
            INetworkEventProvider networkEventProvider,
            IWirelessNetworkProvider networkProvider,
            ISupplicantManager supplicantManager,
            ProfileStore profileStore,
            IUUIDProvider uuidProvider,
            IKeyProvider keyProvider,
            IRegistrationStateProvider registrationStateProvider,
            ILicenseProvider licenseProvider,
            IExternalNotificationProvider externalNotificationProvider,
            IModelNameProvider modelNameProvider,
            IIntelAppUp intelAppUp,
            IVendorBranding vendorBranding,
            IVendorExtensions vendorExtensions,
            IVendorLicense vendorLicense,
            bool networkSelectionSingleShot)
        {
            this.userInterface = userInterface;
            this.vendorBranding = vendorBranding;
            this.vendorExtensions = vendorExtensions;
            this.uuidProvider = uuidProvider;
            this.intelAppUp = intelAppUp;
            // Used only to marshal handlers onto the UI thread through InvokeRequired, Invoke and
            // BeginInvoke; it refers to the same object as userInterface when that implementation
            // is a Form.
            this.form = userInterface as Form;
            this.identity = new DeviceIdentity(uuidProvider, keyProvider, registrationStateProvider, modelNameProvider, vendorLicense, intelAppUp);
                
            this.connection = new Connection(networkEventProvider, networkProvider, supplicantManager, profileStore, identity, licenseProvider, externalNotificationProvider, vendorExtensions, networkSelectionSingleShot);
            this.connection.ConnectionStateEvent += new ConnectionStateEventDelegate(HandleConnectionStateEvent);

            // With automatic mode off, the UI starts in manual-mode appearance before any
            // connection event arrives.
            if (!Settings.Enabled)
            {
                userInterface.IndicateManualMode();
                userInterface.TooltipText = userInterface.ManualModeTooltipString;
            }

            // User-code registration never shows the register link. If the first-run message has
            // already been shown on an earlier run, registration messages are switched on so that
            // a later RegistrationPending event displays its text.
            if (vendorExtensions.ClientRegistrationType == RegistrationType.UserCode)
            {
                userInterface.RegisterLinkVisible = false;
                if (Settings.DisplayFirstRunMessage == false)
                {
                    Settings.ShowRegistrationMessage = true;
                }
            }
            else
            {
                // With default registration, the register link stays visible until the identity
                // reports RegistrationState.Complete.
                if (this.identity.RegistrationState != RegistrationState.Complete)
                {
                    userInterface.RegisterLinkVisible = true;
                }
                else
                {
                    userInterface.RegisterLinkVisible = false;
                }
            }

            connection.Start();

            // First run only. The flag is cleared straight after the welcome box, so the welcome
            // appears once. User-code clients are then asked for their code. This TryConnect does
            // not check Settings.Enabled, whereas HandleMainFormLoadEvent does.
            if (Settings.DisplayFirstRunMessage == true)
            {
                userInterface.BringToForeground();
                userInterface.ShowWelcomeBox();
                Settings.DisplayFirstRunMessage = false;
                if (vendorExtensions.ClientRegistrationType == RegistrationType.UserCode)
                {
                    userInterface.PromptForUserCode(null);
                    Settings.ShowRegistrationMessage = true;
                }
                connection.TryConnect();
            }

            Settings.EnabledChangedEvent +=new Settings.SettingChangedDelegate(HandleEnabledChangedEvent);
        }

        /// <summary>
        /// Raised by Settings, possibly off the UI thread. It re-enters itself through the
        /// synchronous Invoke, so the caller waits until the UI has been updated. Turning automatic
        /// mode on asks for a fresh connect; turning it off only switches the display to manual
        /// mode and does not stop the connection.
        /// </summary>
        void HandleEnabledChangedEvent(EventArgs e)
        {
            if (form.InvokeRequired)
            {
                Settings.SettingChangedDelegate del = new Settings.SettingChangedDelegate(this.HandleEnabledChangedEvent);
                form.Invoke(del, new object[] { e });
                return;
            }

            if (Settings.Enabled)
            {
                this.RequestConnectionRefresh();
            }
            else
            {
                userInterface.IndicateManualMode();
                userInterface.TooltipText = userInterface.ManualModeTooltipString;    
            }
        }

        public WirelessNetworkProfile ConnectedNetwork
        {
            get
            {
                return connection.ConnectedNetwork;
            }
        }

        public bool Internal
        {
            get
            {
                return connection.Internal;
            }
        }

        public string Signature
        {
            get
            {
                // Comes from the connection's connect wrapper, read on every access.
                return connection.ConnectWrapper.GetSignature();
            }
        }

        public string UUID
        {
            get
            {
                // Asks the provider for the id on every read; nothing is cached in this class.
                return uuidProvider.Retrieve().ToString();
            }
        }

        public string VersionString
        {
            get
            {
                string internalAddon = (connection.Internal) ? ".Internal" : "";
                return string.Format("Version {0}{1}",
                          Assembly.GetExecutingAssembly().GetName().Version, 
                          internalAddon);
            }
        }
        
        /// <summary>
        /// Kick off connection state machine on FormLoad event.
        /// </summary>
        public void HandleMainFormLoadEvent(object sender, EventArgs e)
        {
            // In manual mode the form load does not start a connect; the state machine was already
            // started in the constructor.
            if (Settings.Enabled)
            {
                connection.TryConnect();
            }
        }

        /// <summary>
        /// Triggers a new connection scan and (maybe) sends requested hotspot credentials again.
        /// </summary>
        public void RequestConnectionRefresh()
        {
            // Calls TryConnect whatever the Settings.Enabled value; HandleEnabledChangedEvent and
            // HandleNewVersionItemClick reach the connection through here.
            connection.TryConnect();
        }

        /// <summary>
        /// Spawn a thread to scan and pop up a network selection form.
        /// </summary>
        public void RequestSelectNetwork()
        {
            connection.TrySelectNetwork();
        }

        public void RequestLogout()
        {
            connection.TryLogout();
        }

        /// <summary>
        /// Runs at the end of the Connected and LoggedIn cases. At that point the tooltip has just
        /// been set to "Online" or "Online (SSID)", and that is the text saved in lastToolTip.
        /// </summary>
        void AttemptProfileUpdate()
        {
            Connect.Log(string.Format("USERINTERFACE: AttemptProfileUpdate: RegstrationState:{0} UseEasyWifi:{1}",this.identity.RegistrationState, Settings.UseTheEasyWiFiNetwork));

            // A profile update is attempted only for a fully registered device whose
            // UseTheEasyWiFiNetwork setting is on. Otherwise the UI is left untouched.
            if ((this.identity.RegistrationState != RegistrationState.Complete) || !Settings.UseTheEasyWiFiNetwork)
            {
                return;
            }

            bool startedManager = Manager.Start(
                connection, this.identity, VersionString);

            Connect.Log("USERINTERFACE: AttemptProfileUpdate: Started?" + startedManager);

            // If Manager.Start reports that it did not start, the icon is not animated and the
            // tooltip is not replaced, so no UpdateProfile event is needed to undo anything.
            if (!startedManager)
            {
                return;
            }

            this.userInterface.StartIconAnimation();

            lastToolTip = userInterface.TooltipText;
            userInterface.TooltipText = "Updating Networks...";
        }

        /// <summary>
        /// Catches messages sent by connection class and updates user interface accordingly.
        /// </summary>
        private object HandleConnectionStateEvent(object sender, ConnectionStateEventArgs e)
        {
            // Raised by the connection, possibly on a worker thread. In either UIHandlingMode the
            // call is posted with BeginInvoke, so the raising thread does not wait and gets null
            // back. The posted call then runs the switch below on the UI thread.
            if (form.InvokeRequired)
            {
                ConnectionStateEventDelegate del = new ConnectionStateEventDelegate(this.HandleConnectionStateEvent);
                if (e.UIHandlingMode == UIHandlingMode.Concurrent)
                {
                    form.BeginInvoke(del, new object[] { sender, e });
                    return null;
                }
                else
                {
                    form.BeginInvoke(del, new object[] { sender, e });
                    return null;
                }
            }

            object commandResult = null;

            Connect.Log(string.Format("USERINTERFACE: Begin Event: {0}", e == null ? "NULL" : e.ToString()));

            // Any exception while updating the UI is logged and swallowed, so it never reaches the
            // connection's event raiser. The finally block logs the end of each event, including
            // failed ones.
            try
            {
                switch (e.ConnectionState)
                {
                    // While a connect is in progress, refresh and logout are disabled and any open
                    // credentials prompt is closed. Events without an SSID hide the network text.
                    case State.Connecting:
                        DisableRefresh();
                        DisableLogout();
                        userInterface.IndicateBusy("Connecting...");
                        userInterface.HideCredentialsPrompt();
                        userInterface.TooltipText = "Connecting...";
                        if (e.ContainsSSID)
                        {
                            userInterface.NetworkText = e.Network.SSID.ToString();
                        }
                        else
                        {
                            userInterface.HideNetworkText();
                        }
                        break;
                    // Both states share the display. Only LoggedIn adds the success balloon, and
                    // the connect sound plays only when an SSID is known. AttemptProfileUpdate
                    // runs last so that it saves the final "Online" tooltip.
                    case State.Connected:
                    case State.LoggedIn:
                        EnableRefresh();
                        userInterface.LogoutEnabled = connection.CanLogOut;
                        IndicateConnectedOrManualMode();
                        if (e.ContainsSSID)
                        {                            
                            userInterface.TooltipText = string.Format("Online ({0})", e.Network.SSID);
                            userInterface.NetworkText = e.Network.SSID.ToString();
                        }
                        else
                        {
                            userInterface.TooltipText = "Online";
                            userInterface.HideNetworkText();
                        }
                        if (e.ConnectionState == State.LoggedIn)
                        {
                            userInterface.ShowBalloon(vendorBranding.VendorApplicationName + " login successful", userInterface.TooltipText, true);
                        }
                        if (Settings.PlaySoundOnConnect && e.ContainsSSID)
                        {
                            userInterface.PlayConnectSound();
                        }
                        AttemptProfileUpdate();
                        break;
                    // The inner switch decides which fields the prompt asks for: NeedPassword asks
                    // for the password only, NeedUsername for the username only, and
                    // NeedBothUsernameAndPassword falls to default and asks for both.
                    case State.NeedPassword:
                    case State.NeedUsername:
                    case State.NeedBothUsernameAndPassword:
                        EnableRefresh();
                        DisableLogout();
                        userInterface.IndicateCredentialsNeeded();
                        userInterface.TooltipText = Settings.Enabled ? "No credentials" : userInterface.ManualModeTooltipString;
                        bool needPassword = false;
                        bool needUsername = false;
                        switch (e.ConnectionState)
                        {
                            case State.NeedPassword:
                                needPassword = true;
                                break;
                            case State.NeedUsername:
                                needUsername = true;
                                break;
                            default:
                                needPassword = true;
                                needUsername = true;
                                break;
                        }
                        userInterface.ShowCredentialsPrompt(e.Network.SSID, needUsername, needPassword);
                        userInterface.NewVersionItemsVisible = false;
                        break;
                    // All four states clear the connected display, but only NoCredentials and
                    // LoginFailed with a known SSID build a balloon message. For SSID "CafeNet"
                    // and server text "Bad password", LoginFailed gives "Could not log into
                    // CafeNet", then a newline, then "Bad password" in quotes. LogoutSucceeded and
                    // GeneralFailure show no balloon.
                    case State.LogoutSucceeded:
                    case State.DisconnectedLoginFailed:
                    case State.DisconnectedNoCredentials:
                    case State.DisconnectedGeneralFailure:
                        DisableLogout();
                        IndicateNotConnectedOrManualMode();
                        string message = null;
                        if (e.ContainsSSID)
                        {
                            if (Settings.Enabled)
                            {
                                userInterface.NetworkText = e.Network.SSID.ToString();
                            }
                            else
                            {
                                userInterface.HideNetworkText();
                            }
                            switch (e.ConnectionState)
                            {
                                case State.DisconnectedNoCredentials:
                                    message = string.Format("No account information for {0}", e.Network.SSID);
                                    break;
                                case State.DisconnectedLoginFailed:
                                    message = string.Format("Could not log into {0}", e.Network.SSID);
                                    if (e.Message != null && e.Message != "")
                                    {
                                        message += "\n\"" + e.Message + "\"";
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            userInterface.HideNetworkText();
                        }
                        userInterface.TooltipText = Settings.Enabled ? "Offline" : userInterface.ManualModeTooltipString;
                        if (message != null)
                        {
                            userInterface.ShowBalloon(vendorBranding.VendorApplicationName + " login failed", message, false);
                        }
                        userInterface.NewVersionItemsVisible = false;
                        break;
                    case State.LoggingOut:
                        userInterface.IndicateBusy("Logging out...");
                        DisableRefresh();
                        DisableLogout();
                        userInterface.TooltipText = "Logging out...";
                        break;
                    // The session is still up after a failed logout, so the connected display
                    // returns and logout is re-enabled according to connection.CanLogOut.
                    case State.LogoutFailed:
                        EnableRefresh();
                        IndicateConnectedOrManualMode();
                        userInterface.LogoutEnabled = connection.CanLogOut;
                        userInterface.ShowBalloon(vendorBranding.VendorApplicationName + " logout failed", vendorBranding.VendorApplicationName + " was unable to log out from the hotspot", false);
                        userInterface.TooltipText = Settings.Enabled ? "Logout failed" : userInterface.ManualModeTooltipString;
                        break;
                    case State.RegistrationUnknown:
                        Settings.ResetRegistrationMessage();
                        this.userInterface.RegisterLinkVisible = true;
                        break;
                    case State.RegistrationPending:
                        string msg = e.Message;
                        Settings.RegistrationMessage = msg;
                        string url = e.Url;
                        this.userInterface.RegisterLinkVisible = true;
                        if (Settings.ShowRegistrationMessage)
                        {
                            if ((url != null) && (url.Length > 10)) // 10 is arbitrary but we need to make it long enough so url isn't just the string "http://"
                            {
                                // Browser
                                this.userInterface.OpenRegistrationUrl(url, msg);
                            }
                            else
                            {
                                // Dialog box
                                this.userInterface.ShowServerMessage(msg);
                            }
                        }
                        break;
                    // Clears the stored registration message, hides the link and calls TryConnect
                    // again now that registration is done.
                    case State.RegistrationComplete:
                        Settings.RegistrationMessage = "";
                        EnableRefresh();
                        userInterface.LogoutEnabled = connection.CanLogOut;
                        IndicateConnectedOrManualMode();
                        userInterface.RegisterLinkVisible = false;
                        connection.TryConnect();
                        break;
                    // The balloon appears only for default registration; ShowRegistrationFailure
                    // is called for every registration type. A null server message is replaced by
                    // the generic "Unable to contact server" text only in the balloon.
                    case State.RegistrationFailed:
                        EnableRefresh();
                        userInterface.RegisterLinkVisible = true;
                        if (this.vendorExtensions.ClientRegistrationType == RegistrationType.Default)
                        {
                            userInterface.ShowBalloon(vendorBranding.VendorApplicationName + " registration failed", e.Message == null ? "Unable to contact server.  Please try again later." : e.Message, false);
                        }
                        this.userInterface.ShowRegistrationFailure(e.Message);
                        break;
                    case State.RegistrationException:
                        EnableRefresh();
                        this.userInterface.RegisterLinkVisible = true;
                        this.userInterface.HandleException("An error occurred while trying to register.", e.Message);
                        this.userInterface.BringToForeground();
                        break;
                    // The update details are read from connection.SoftwareUpdate, not from the
                    // event. OK starts the download. Any other result turns off further dialogs,
                    // so the next SoftwareUpdateAvailable only shows the new-version menu items.
                    case State.SoftwareUpdateAvailable:
                        SoftwareUpdate update = connection.SoftwareUpdate;
                        if (showSoftwareUpdateNotification)
                        {
                            DialogResult result = userInterface.ShowSoftwareUpdateDialog(update.version, update.descriptionURL);

                            if (result == DialogResult.OK)
                            {
                                DownloadNewVersion(update.uri);
                            }
                            else
                            {
                                showSoftwareUpdateNotification = false;
                            }
                        }
                        else
                        {
                            userInterface.NewVersionItemsVisible = true;
                        }
                        break;
                    case State.MessageToDisplay:
                        userInterface.ShowServerMessage(e.Message);
                        break;
                    case State.URLToDisplay:
                        this.userInterface.ShowServerUrlMessage(e.Message);
                        break;
                    case State.UpdateProfileProgress:
                        this.userInterface.TooltipText = e.Message;
                        break;
                    // Each of the three profile-update results puts back the tooltip saved by
                    // AttemptProfileUpdate. Completed and Failed also show a balloon, and
                    // Completed rebuilds the network selector's preferred list.
                    case State.UpdateProfileNothing:
                        IndicateConnectedOrManualMode();
                        this.userInterface.TooltipText = lastToolTip;
                        break;
                    case State.UpdateProfileCompleted:
                        IndicateConnectedOrManualMode();
                        this.userInterface.TooltipText = lastToolTip;

                        userInterface.TooltipText = lastToolTip;
                        userInterface.ShowBalloon(vendorBranding.VendorApplicationName + " network update complete.",
                            "Success", false);
                        connection.NetworkSelector.RebuildPreferredList(true, false);
                        break;
                    case State.UpdateProfileFailed:
                        IndicateConnectedOrManualMode();
                        this.userInterface.TooltipText = lastToolTip;

                        string errorMessage = "Unable to contact server.  Please try again later.";
                        userInterface.ShowBalloon(vendorBranding.VendorApplicationName + " network update failed.",
                            errorMessage, false);
                        break;
                }
            }
            catch (Exception exception)
            {
                Connect.Log(string.Format("USERINTERFACE: Exception Event: {0} Ex:{1}", e == null ? "NULL" : e.ToString(), exception.Message));
            }
            finally
            {
                Connect.Log(string.Format("USERINTERFACE: End Event: {0}", e == null ? "NULL" : e.ToString()));
            }
            return commandResult;
        }

        /// <summary>
        /// In automatic mode with a single-shot request pending, the busy "Connecting..."
        /// indication is kept instead of showing offline, and refresh is left as it was. Every
        /// other path enables refresh. ShowOffline is called in every case.
        /// </summary>
        private void IndicateNotConnectedOrManualMode()
        {
            if (Settings.Enabled)
            {
                if (connection.SingleShotRequested)
                {
                    userInterface.IndicateBusy("Connecting...");
                }
                else
                {
                    EnableRefresh();
                    userInterface.IndicateNotConnected();
                }
            }
            else
            {
                EnableRefresh();
                userInterface.IndicateManualMode();
            }
            userInterface.ShowOffline();
        }

        /// <summary>
        /// The icon follows the mode, manual or connected, but ShowOnline is called in both cases.
        /// </summary>
        private void IndicateConnectedOrManualMode()
        {
            if (Settings.Enabled)
            {
                userInterface.IndicateConnected();
            }
            else
            {
                userInterface.IndicateManualMode();
            }
            userInterface.ShowOnline();
        }

        /*Stuff for updates from here on down*/
        public void HandleNewVersionItemClick()
        {
            showSoftwareUpdateNotification = true;
            this.userInterface.NewVersionItemsVisible = false;
            RequestConnectionRefresh();
        }

        public void HandleRegisterItemClick()
        {
            // Setting this first makes the RegistrationPending event that follows TryRegister open
            // its browser page or dialog.
            Settings.ShowRegistrationMessage = true;
            connection.TryRegister();
        }

        /// <summary>
        /// Asynchronously start the download of the new software binary that was
        /// identified in the version check.
        /// </summary>
        public void DownloadNewVersion(Uri uri)
        {
            userInterface.DownloadProgressBarValue = 0;
            userInterface.DownloadUIVisible = true;

            string programName = uri.Segments[uri.Segments.Length - 1];

            string filePath = Path.Combine(Path.GetTempPath(), programName);

            WebClient client = new WebClient();
            client.DownloadCompleteEvent += new WebClient.DownloadCompleteEventDelegate(HandleDownloadComplete);
            client.DownloadProgressEvent += new WebClient.DownloadProgressEventDelegate(HandleDownloadProgress);
            client.BeginDownload(uri, filePath);
        }

        /// <summary>
        /// Raised by the download client and marshalled with a synchronous Invoke. A finished
        /// download offers to install; OK starts the downloaded file and exits the application. A
        /// cancelled download with an exception rethrows it into the catch block. Every path that
        /// does not install hides the download UI and shows the new-version items, so the user can
        /// start again from the menu.
        /// </summary>
        private void HandleDownloadComplete(object sender, WebClient.DownloadCompleteEventArgs e)
        {
            if (form.InvokeRequired)
            {
                WebClient.DownloadCompleteEventDelegate del = new WebClient.DownloadCompleteEventDelegate(this.HandleDownloadComplete);
                form.Invoke(del, new Object[] { sender, e });
                return;
            }
            
            try
            {
                if (!e.Cancelled)
                {
                    userInterface.DownloadUIVisible = false;
                    DialogResult result;
                    result = MessageBox.Show("The new version of " + vendorBranding.VendorApplicationName + " is ready to be installed.", 
                        vendorBranding.VendorApplicationName + " download complete", 
                        MessageBoxButtons.OKCancel, 
                        MessageBoxIcon.Asterisk, 
                        MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.OK)
                    {
                        Process.Start(e.DownloadedFilePathname, null);
                        Application.Exit();
                    }
                    else
                    {
                        userInterface.DownloadUIVisible = false;
                        userInterface.NewVersionItemsVisible = true;
                    }
                }
                else
                {
                    if (e.Exception != null)
                    {
                        throw e.Exception;
                    }
                    userInterface.DownloadUIVisible = false;
                    userInterface.NewVersionItemsVisible = true;
                }
            }
            catch (Exception ex)
            {
                userInterface.HandleDownloadException(ex);
                userInterface.DownloadUIVisible = false;
                userInterface.NewVersionItemsVisible = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke and copies the reported percentage straight into
        /// the progress bar.
        /// </summary>
        private void HandleDownloadProgress(object sender, WebClient.DownloadProgressEventArgs e)
        {
            if (form.InvokeRequired)
            {
                WebClient.DownloadProgressEventDelegate del = new WebClient.DownloadProgressEventDelegate(this.HandleDownloadProgress);
                form.Invoke(del, new Object[] { sender, e });
                return;
            }

            userInterface.DownloadProgressBarValue = e.Percentage;
        }

        public void SetCredentials(Credentials credentials, bool upload)
        {
            connection.SetCredentials(credentials, upload);
        }

        public void SelectNetwork(SSID failedSSID)
        {
            // Network selection runs on a thread-pool thread, so the UI thread stays responsive.
            // The failed SSID is passed through as the work item's state object.
            ThreadPool.QueueUserWorkItem(new WaitCallback(connection.SelectNetwork), failedSSID);
        }

        private void EnableRefresh()
        {
            userInterface.ConnectEnabled = true;
        }

        private void DisableRefresh()
        {
            userInterface.ConnectEnabled = false;
        }

        private void DisableLogout()
        {
            userInterface.LogoutEnabled = false;
        }

        /// <summary>
        /// Makes Dispose run only once; later calls do nothing.
        /// </summary>
        bool isDisposed = false;

        public void Dispose()
        {
            if (!isDisposed)
            {
                isDisposed = true;
                // The connection is disposed first, then the profile Manager is stopped and the
                // result of Stop is logged.
                connection.Dispose();

                bool stopped = Manager.Stop();
                Connect.Log("USERINTERFACE: ProfileManager Stop: " + stopped);
            }
        }
        
        /// <summary>
        /// Passes straight through to the connection. While it is true,
        /// IndicateNotConnectedOrManualMode shows "Connecting..." instead of the offline state in
        /// automatic mode.
        /// </summary>
        public bool SingleShotRequested 
        { 
            get
            { 
                return connection.SingleShotRequested;
            }
            set
            {
                connection.SingleShotRequested = value;
            }

        }
    }
}
