namespace Normero.ConnectionHandling
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Xml;

    using Normero.Networking;
    using Normero.SupplicantManagement;
    using Normero.Utilities;
    using Normero.VendorCustomization;

    using Microsoft.Win32;

    /// <summary>
    /// Connection object.
    /// </summary>
    public class Connection : IDisposable
    {
        /// <summary>
        /// Connection event wait object.
        /// </summary>
        private readonly ConnectionWaitEvent connectionWaitEvent = new ConnectionWaitEvent();

        /// <summary>
        /// Network event provider.
        /// </summary>
        private INetworkEventProvider networkEventProvider;

        /// <summary>
        /// Wireless network provider
        /// </summary>
        private IWirelessNetworkProvider wirelessNetworkProvider;

        /// <summary>
        /// This event object is used to synchronize access to this object.
        /// </summary>
        private readonly object eventSyncRoot = new object();

        /// <summary>
        /// Network selector.
        /// </summary>
        private NetworkSelector networkSelector;

        /// <summary>
        /// Connect manager reference.
        /// </summary>
        private ConnectWrapper connect;

        /// <summary>
        /// License key provider.
        /// </summary>
        private ILicenseProvider licenseProvider;

        /// <summary>
        /// External notification provider
        /// </summary>
        private IExternalNotificationProvider externalNotificationProvider;

        /// <summary>
        /// Vendor Extensions
        /// </summary>
        private IVendorExtensions vendorExtensions;

        /// <summary>
        /// Connection state event.
        /// </summary>
        private event ConnectionStateEventDelegate connectionStateEvent;

        /// <summary>
        /// Device identity.
        /// </summary>
        private DeviceIdentity identity;

        /// <summary>
        /// Whether client is internal or not.
        /// </summary>
        private bool isInternal;

        /// <summary>
        /// Debug level (OFF, CRITICAL, WARN, INFO, DEBUG)
        /// </summary>
        private Connect.DebugLevel debugLevel;

        /// <summary>
        /// Profile store.
        /// </summary>
        private ProfileStore profileStore;

        /// <summary>
        /// Network single shot
        /// </summary>
        private bool networkSelectionSingleShot;

        /// <summary>
        /// Network selection single shot property
        /// </summary>
        private Boolean singleShotRequested;

        /// <summary>
        /// Control flow variable for event loop thread.
        /// </summary>
        private bool eventLoopThreadRun = true;

        private static int isSameCount = 0;

        // Needs to be static for wired case
        private static Network lastNetwork = new Network();
        private ConfigStore configStore;

        /// <summary>
        /// Software update
        /// </summary>
        private SoftwareUpdate softwareUpdate = new SoftwareUpdate();

        /// <summary>
        /// Software update lock
        /// </summary>
        private object softwareUpdateLock = new object();

        /// <summary>
        /// Initializes a new instance of the Connection class.
        /// </summary>
        /// <param name="networkEventProvider">Network event provider</param>
        /// <param name="networkProvider">Network provider</param>
        /// <param name="supplicantManager">Supplicant manager</param>
        /// <param name="profileStore">The profile store</param>
        /// <param name="identity">The device identity</param>
        /// <param name="licenseProvider">The licence provider</param>
        /// <param name="networkSelectionSingleShot">Network selection single shot valu</param>
        public Connection(INetworkEventProvider networkEventProvider, IWirelessNetworkProvider networkProvider, ISupplicantManager supplicantManager, ProfileStore profileStore, DeviceIdentity identity, ILicenseProvider licenseProvider, IExternalNotificationProvider externalNotificationProvider, IVendorExtensions vendorExtensions, bool networkSelectionSingleShot)
        {
            this.identity = identity;
            this.networkEventProvider = networkEventProvider;
            this.wirelessNetworkProvider = networkProvider;
            this.licenseProvider = licenseProvider;
            this.externalNotificationProvider = externalNotificationProvider;
            this.profileStore = profileStore;
            this.vendorExtensions = vendorExtensions;
            this.networkSelectionSingleShot = networkSelectionSingleShot;

            // The selector gets this instance so that it can call back into it, for example
            // through SignalConnectionStateEvent.
            this.networkSelector = new NetworkSelector(supplicantManager, profileStore, this);

            this.configStore = new ConfigStore();
            // The config must be loaded before ConnectWrapper is built, because the wrapper takes
            // it as a constructor argument.
            byte[] config = configStore.LoadConfig();

            //get instance of connect... passing configData... done here instead of static data in constructor
            // to make credential clearing simpler (currently not done).
            this.connect = new ConnectWrapper(licenseProvider.PlatformName, identity, licenseProvider.License, config);

            // Configure the locale for localized strings
            this.connect.SetLocale(System.Globalization.CultureInfo.CurrentCulture);

            // Device name settings from computer.
            try
            {
                // A failing host-name or model lookup does not stop construction.
                connect.SetDeviceName(Dns.GetHostName());
            }
            catch
            {
                // Don't care about fail here.
            }

            try
            {
                connect.SetModelName(identity.ModelName);
            }
            catch
            {
                // Don't care about fail here.
            }

            // Both values are read once from the static wrapper state and are not refreshed
            // afterwards.
            this.isInternal = ConnectWrapper.Internal;
            this.debugLevel = ConnectWrapper.DebugLevel;
        }

        /// <summary>
        /// Gets the network selector.
        /// </summary>
        public NetworkSelector NetworkSelector
        {
            get
            {
                return this.networkSelector;
            }
        }

        /// <summary>
        /// Gets the account manager.
        /// </summary>
        public ConnectWrapper ConnectWrapper
        {
            get
            {
                return this.connect;
            }
        }

        /// <summary>
        /// Gets the licence provider
        /// </summary>
        public ILicenseProvider LicenseProvider
        {
            get
            {
                return licenseProvider;
            }
        }

        /// <summary>
        /// Gets the device identity.
        /// </summary>
        public DeviceIdentity Identity
        {
            get
            {
                return this.identity;
            }
        }

        /// <summary>
        /// Gets the current software update
        /// </summary>
        public SoftwareUpdate SoftwareUpdate
        {
            get
            {
                SoftwareUpdate retUpdate;
                lock (this.softwareUpdateLock)
                {
                    retUpdate = this.softwareUpdate;
                }

                return retUpdate;
            }
        }

        /// <summary>
        /// Gets whether this client is internal or not.
        /// </summary>
        public bool Internal
        {
            get
            {
                return this.isInternal;
            }
        }

        /// <summary>
        /// Gets the debug level
        /// </summary>
        public Connect.DebugLevel DebugLevel
        {
            get
            {
                return this.debugLevel;
            }
        }

        /// <summary>
        /// Gets the currently connected network.
        /// </summary>
        public WirelessNetworkProfile ConnectedNetwork
        {
            get
            {
                return this.networkSelector.ConnectedNetwork;
            }
        }

        /// <summary>
        /// Gets the known networks.
        /// </summary>
        public ProfileList AddedNetworks
        {
            get
            {
                return this.networkSelector.AddedNetworks;
            }
        }

        /// <summary>
        /// Gets the tried networks.
        /// </summary>
        public ProfileList TriedNetworks
        {
            get
            {
                return this.networkSelector.TriedNetworks;
            }
        }

        /// <summary>
        /// This is set from outside and cleared after every successful connect.
        /// </summary>
        public Boolean SingleShotRequested
        {
            get { return singleShotRequested; }
            set { singleShotRequested = value; }
        }

        /// <summary>
        /// This is fixed at construction; there is no setter.
        /// </summary>
        public Boolean NetworkSelectionSingleShot
        {
            get { return networkSelectionSingleShot; }
        }

        public event ConnectionStateEventDelegate ConnectionStateEvent
        {
            add
            {
                // This is the same lock that dispatch holds, so adding or removing a handler waits
                // for any event currently being delivered.
                lock (this.eventSyncRoot)
                {
                    this.connectionStateEvent += value;
                }
            }

            remove
            {
                lock (this.eventSyncRoot)
                {
                    this.connectionStateEvent -= value;
                }
            }
        }

        /// <summary>
        /// Starts this instance and waits for network events.
        /// </summary>
        public void Start()
        {
            // The loop thread is started before subscribing, so it exists before any network event
            // can be signalled.
            this.StartEventLoopThread();
            this.SubscribeToNetworkEvents();
        }

        /// <summary>
        /// Starts the event loop thread.
        /// </summary>
        private void StartEventLoopThread()
        {
            Thread connectionThread = new Thread(new ThreadStart(this.EventLoopThread));
            // As a background thread, it does not keep the process alive at exit.
            connectionThread.IsBackground = true;
            connectionThread.Name = "Connection event loop";
            connectionThread.Start();
        }

        /// <summary>
        /// Signals the connection event.
        /// </summary>
        public void TryConnect()
        {
            Connect.Log("CONNECTION: " + "Explicit event with TryConnect");
            this.SignalConnectionEvent(ConnectionWaitEvent.Type.Normal);
        }

        /// <summary>
        /// Signals the connection event for selecting a new network.
        /// </summary>
        public void TrySelectNetwork()
        {
            Connect.Log("CONNECTION: " + "Explicit event with TrySelectNetwork");
            this.SignalConnectionEvent(ConnectionWaitEvent.Type.NetworkSelect);
        }

        /// <summary>
        /// Gets whether it is actually able to Log out.
        /// If it is online and have login-account, can log out.
        /// </summary>
        public bool CanLogOut
        {
            get
            {
                return this.connect.CanLogOut;
            }
        }

        /// <summary>
        /// Subscribes to network events.
        /// </summary>
        private void SubscribeToNetworkEvents()
        {
            this.networkEventProvider.NetworkEvent += this.HandleNetworkEvent;
        }

        /// <summary>
        /// Handles network events.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event args</param>
        private void HandleNetworkEvent(Object sender, NetworkEventArgs e)
        {
            Connect.Log(String.Format("CONNECTION: " + "Network system event received {0} {1}", sender, e));
            // Only system events are gated by Settings.Enabled. TryConnect and TrySelectNetwork
            // signal regardless.
            if (Settings.Enabled)
            {
                this.SignalConnectionEvent(ConnectionWaitEvent.Type.System);
            }
            else
            {
                Connect.Log("CONNECTION: Disabled.  Ignoring event.");
            }
        }

        public void SetCredentials(Credentials credentials, bool upload)
        {
            // The credential is stored first, then a Normal event makes the loop retry the login
            // with it.
            connect.SetCredential(credentials, upload);
            //event loop reasserts connection on credentials
            TryConnect();
        }

        public void SelectNetwork(object failedSSID)
        {
            // TryEnter does not wait. If connect is busy, the selection is skipped silently, and
            // any exception from it is swallowed. An argument that is not an SSID reaches the
            // selector as null.
            if (Monitor.TryEnter(this.connect))
            {
                try
                {
                    networkSelector.SelectNetwork(failedSSID as SSID);
                }
                catch
                {
                }
                finally
                {
                    Monitor.Exit(this.connect);
                }
            }
        }

        /// <summary>
        /// Signals the connection event.
        /// </summary>
        /// <param name="type">The event type to signal</param>
        private void SignalConnectionEvent(ConnectionWaitEvent.Type type)
        {
            this.connectionWaitEvent.Set(type);
        }

        /// <summary>
        /// Performs connection logic.
        /// </summary>
        private void EventLoopThread()
        {
            while (this.eventLoopThreadRun)
            {
                ConnectionWaitEvent.Type eventType = this.connectionWaitEvent.WaitOne();
                // The flag is checked again after waking, so a wake-up after the loop is told to
                // stop does no work.
                if (this.eventLoopThreadRun)
                {
                    try
                    {
                        // TryEnter does not wait. If TryRegister, TryLogout or SelectNetwork holds
                        // the connect monitor on another thread, this event is only logged and
                        // then dropped. Nothing re-queues it.
                        if (Monitor.TryEnter(this.connect))
                        {
                            this.EventLoopMutex(eventType);
                            Monitor.Exit(this.connect);
                        }
                        else
                        {
                            Connect.Log("CONNECTION: Failed to acquire connect mutex.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Each exception in the inner chain is logged, outermost first.
                        for (Exception ex1 = ex; null != ex1; ex1 = ex1.InnerException)
                        {
                            Connect.Log(string.Format("CONNECTION: Exception with mutex: {0} {1}", ex1.Message, ex1.StackTrace));
                        }
                    }
                    finally
                    {
                        try
                        {
                            // This Exit releases the monitor when EventLoopMutex threw before the
                            // Exit above. When the monitor is no longer held, or TryEnter failed,
                            // Exit throws SynchronizationLockException, which the empty catch
                            // absorbs.
                            Monitor.Exit(this.connect);
                        }
                        catch
                        {
                        }
                    } // try      
                }
            }
        }

        private void EventLoopMutex(ConnectionWaitEvent.Type eventType)
        {
            Connect.Result connectResult;
            State connectionState;

            Boolean login = false;
            Boolean reselection = false;
            Boolean ipFound = false;

            Boolean isSame = false;

            Boolean isWiredConnection = false;

            Network network = wirelessNetworkProvider.FindDefaultWirelessNetwork(ref isWiredConnection);

            // When either side lacks a BSSID, the networks are treated as different.
            if (network == null ||
                network.BSSID == null ||
                lastNetwork == null ||
                lastNetwork.BSSID == null)
            {
                isSame = false;
            }
            else
            {
                isSame = network.BSSID.Equals(lastNetwork.BSSID);
            }

            // This counts consecutive wired events on an unchanged BSSID, for example 0, 1, 2 over
            // three events on one wired network. Any wireless event or BSSID change resets it to
            // 0. It is static and shared across instances.
            if (isWiredConnection && isSame == true)
            {
                ++isSameCount;
            }
            else
            {
                isSameCount = 0;
            }

            // lastNetwork is updated before the early return below, so each event is compared with
            // the previous event's network, even when that was null or the event was skipped. It
            // is static, so all Connection instances share it.
            lastNetwork = network;

            if (isWiredConnection)
            {
                // A wired connection whose BSSID matches the previous event and whose event is
                // System returns without a UI event or a login attempt. Normal and NetworkSelect
                // events on the same wired network still go through.
                if (isSame == true && eventType == ConnectionWaitEvent.Type.System)
                { // nothing to do, wired situation, same network twice, only on wakeup
                    return;
                }
            }

            switch (eventType)
            {
                case ConnectionWaitEvent.Type.System:
                case ConnectionWaitEvent.Type.Normal:
                    this.SignalConnectionStateEvent(UIHandlingMode.Blocking, State.Connecting, network, null);
                    break;
                case ConnectionWaitEvent.Type.NetworkSelect:
                    // A NetworkSelect event reports Connecting without a network, because no
                    // particular one is being tried.
                    this.SignalConnectionStateEvent(UIHandlingMode.Blocking, State.Connecting, null, null);
                    break;
            }

            if (eventType == ConnectionWaitEvent.Type.Normal ||
                eventType == ConnectionWaitEvent.Type.System)
            {
                try
                {
                    // Works on both S and D.
                    IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());

                    foreach (IPAddress ip in hostEntry.AddressList)
                    {
                        if (ip.AddressFamily == AddressFamily.InterNetwork &&
                            !IPAddress.IsLoopback(ip))
                        {
                            ipFound = true;
                            break;
                        }
                    }
                }
                catch
                {
                    // Ignore exceptions here...
                }

                Connect.Log(String.Format("CONNECTION: have IP address = {0}", ipFound));

                if (ipFound && network != null)
                {
                    Connect.Log(String.Format("CONNECTION: Attempting to connect ({0}).", network.ToString(true)));
                    connectResult = connect.TryLogin(network.SSID, network.BSSID);
                    // A Notice result gets its notifications handled and exactly one retry. The
                    // second result is used whatever it is, and a second Notice is handled again
                    // by the switch further down.
                    if (connectResult == Connect.Result.Notice)
                    {
                        // There are notifications.
                        // Perform notifications and try again
                        this.ProcessNotifications();
                        connectResult = connect.TryLogin(network.SSID, network.BSSID);
                    }
                }
                else
                {
                    Connect.Log(String.Format("CONNECTION: Network \"{0}\" not available.", network));
                    connectResult = Connect.Result.ConnectionImpossible;
                }

                Connect.Log("CONNECTION: ConnectResult:" + connectResult);
                // The three credential results are folded into LoginFailedNoCredentials so that
                // the failure switch below maps them all to NeedBothUsernameAndPassword.
                switch (connectResult)
                {
                    case (Connect.Result.NeedUsername):
                    case (Connect.Result.NeedPassword):
                    case (Connect.Result.NeedBothUsernameAndPassword):
                        connectResult = Connect.Result.LoginFailedNoCredentials;
                        break;
                }

                switch (connectResult)
                {
                    case Connect.Result.Ok:
                    case Connect.Result.OkNotice:
                        // Only Ok and OkNotice mark the connection as connected to the external
                        // provider. OkNoLogin results report Connected instead.
                        this.SignalConnectionStateEvent(UIHandlingMode.Blocking, State.LoggedIn, network, null);
                        this.externalNotificationProvider.IndicateConnected();
                        login = true;
                        break;

                    case Connect.Result.OkNoLogin:
                    case Connect.Result.OkNoLoginNotice:
                        login = true;
                        this.SignalConnectionStateEvent(UIHandlingMode.Blocking, State.Connected, network, null);
                        break;

                    default:
                        // Every failure, including ConnectionImpossible, reports a disconnect.
                        this.externalNotificationProvider.IndicateDisconnected();
                        // Reselection happens only when single-shot mode is off, or when a single
                        // shot was explicitly requested. ConnectionImpossible, meaning no IPv4
                        // address was found, never triggers reselection here.
                        if (!this.networkSelectionSingleShot || this.singleShotRequested)
                        {
                            if (connectResult != Connect.Result.ConnectionImpossible)
                            {
                                reselection = true;
                            }
                        }

                        String hotspotMessage = null;
                        switch (connectResult)
                        {
                            case Connect.Result.LoginFailed:
                                connectionState = State.DisconnectedLoginFailed;
                                // The hotspot message is fetched only for a web-login failure.
                                hotspotMessage = connect.GetHotspotMessage();
                                break;

                            case Connect.Result.LoginFailedNoCredentials:
                                connectionState = State.NeedBothUsernameAndPassword;
                                break;

                            default:
                                connectionState = State.DisconnectedGeneralFailure;
                                break;
                        }

                        this.SignalConnectionStateEvent(UIHandlingMode.Blocking, connectionState, network, hotspotMessage);
                        break;
                }

                // Notice-type results run notification handling, which itself clears or uploads
                // the log. Every other result clears the log, but only after a successful login;
                // failed attempts keep it.
                switch (connectResult)
                {
                    case Connect.Result.OkNotice:
                    case Connect.Result.OkNoLoginNotice:
                    case Connect.Result.Notice:
                        this.ProcessNotifications();
                        break;

                    case Connect.Result.OkNoLogin:
                    default:
                        if (login)
                            connect.ClearLog();
                        break;
                }

                // No over the air registration of users.
                // This just registers the current state of the device.
                if ((login) &&
                    (identity.RegistrationState != RegistrationState.Complete))
                {
                    // Registration is attempted only after a successful connect and only while it
                    // is not yet Complete.
                    this.TryRegister();
                }
            }
            else
            {
                // On the NetworkSelect path no login is attempted. Error keeps PostLogin from
                // running and skips the location upload, but because it is not
                // ConnectionImpossible, the location entry below is still added.
                reselection = true;
                connectResult = Connect.Result.Error;
            }

            if (reselection)
            {
                // Settings.Enabled is checked again here. The current SSID is passed as the failed
                // one.
                if (Settings.Enabled)
                {
                    this.networkSelector.SelectNetwork(network == null ? null : network.SSID);
                }
            }

            switch (connectResult)
            {
                case Connect.Result.Ok:
                case Connect.Result.OkNotice:
                case Connect.Result.OkNoLogin:
                case Connect.Result.OkNoLoginNotice:
                    // All four success codes run PostLogin. Clearing singleShotRequested means
                    // that, in single-shot mode, a later failure will not reselect unless a single
                    // shot is requested again.
                    connect.PostLogin();
                    singleShotRequested = false;
                    break;
            }

            if (connectResult != Connect.Result.ConnectionImpossible)
            {
                // Because we are forcing ConnectionImpossible to
                // look like a successful connect (avoid selecting
                // another network etc. in FIPS configuration, we
                // must not log these.
                Connect.Log(string.Format("CONNECTION: LocationLogAdd connectResult:{0} network:{1}", connectResult, network == null ? "NULL" : network.ToString(true)));
                bool logAdd = ConnectWrapper.LocationLogAdd(network, NetworkSelector.SupplicantManager.GetScanList());
                Connect.Log("CONNECTION: LocationLogAdd?" + logAdd);
            }
            else
            {
                Connect.Log(string.Format("CONNECTION: LocationLogAdd Not logging: connectResult:{0} network:{1}", connectResult, network == null ? "NULL" : network.ToString(true)));
            }

            if (login)
            {
                // Location data is uploaded only after a successful connect.
                bool uploadResult = ConnectWrapper.LocationLogUpload();
                Connect.Log("CONNECTION: LocationLogUpload?" + uploadResult);
            }
            else
            {
                Connect.Log(string.Format("CONNECTION: LocationLogUpload Not uploading: connectResult:{0} network:{1}", connectResult, network == null ? "NULL" : network.ToString(true)));
            }
        }

        /// <summary>
        /// Signals the connection state event.
        /// </summary>
        /// <param name="connectionState">The connection state</param>
        /// <param name="network">The network</param>
        /// <param name="message">The event message</param>
        public object SignalConnectionStateEvent(UIHandlingMode uiHandlingMode, State connectionState, Network network, String message)
        {
            // Handlers run while eventSyncRoot is held, so a Blocking handler also delays
            // subscribe and unsubscribe. For a multicast delegate, the value returned is that of
            // the last handler invoked. With no subscribers, the result is null.
            lock (this.eventSyncRoot)
            {
                Connect.Log(string.Format("CONNECTION: Connection Event UI:{0} State:{1} Network:{2} Message:{3}", uiHandlingMode, connectionState.ToString(), network == null ? "NULL" : network.ToString(true), message));
                if (this.connectionStateEvent != null)
                    return this.connectionStateEvent(this, new ConnectionStateEventArgs(uiHandlingMode, connectionState, network, message));
                return null;
            }
        }

        /// <summary>
        /// Unlike the public overload, this one does not log.
        /// </summary>
        private object SignalConnectionStateEvent(UIHandlingMode uiHandlingMode, State connectionState, Network network, String message, String url)
        {
            lock (this.eventSyncRoot)
            {
                if (this.connectionStateEvent != null)
                    return this.connectionStateEvent(this, new ConnectionStateEventArgs(uiHandlingMode, connectionState, network, message, url));

                return null;
            }
        }

        /// <summary>
        /// Handles events generated by connect indicating further event handling is required.
        /// </summary>
        private void ProcessNotifications()
        {
            Connect.Notification bits;

            try
            {
                // If reading the bits fails, nothing is handled, including log clearing, and
                // registration is not retried on this pass.
                bits = connect.GetNotificationBits();
            }
            catch (ConnectException)
            {
                //logging handled by connect
                return;
            }
            Connect.Log("ProcessNotifications: " + bits);

            // The server's re-register request is honoured only once registration is Complete. The
            // new key is pushed into connect before the state is reset to Unknown, so connect never
            // pairs the old key with the reset state.
            if ((bits & Connect.Notification.Register) != 0 &&
                identity.RegistrationState == RegistrationState.Complete)
            {
                // Re-register requested by server
                identity.CreateNewKey();
                //update the managed key with the new key
                connect.UpdateKey(identity.Key);
                connect.SetRegistrationState(RegistrationState.Unknown);
                this.SignalConnectionStateEvent(UIHandlingMode.Concurrent, State.RegistrationUnknown, null, null);
            }

            // Registration is retried on every notification pass while the identity is not
            // Complete, whether or not the Register bit is set.
            if (identity.RegistrationState != RegistrationState.Complete)
            {
                this.TryRegister();
            }

            if ((bits & Connect.Notification.Profile) != 0)
            {
                //Don't do anything with the profile.
                //Use the delta list instead.
                Connect.Log("CONNECTION: Ignoring received notification for Profile.  Using Delta-Update Profile instead.");
            }
            if ((bits & Connect.Notification.LocalTemplates) != 0)
            {
                //Use the local templates.
                SyncLocalTemplates();
            }

            if ((bits & Connect.Notification.Software) != 0)
            {
                this.HandleSoftwareNotification();
            }

            if ((bits & Connect.Notification.Message) != 0)
            {
                this.HandleMessageNotification();
            }

            if ((bits & Connect.Notification.Config) != 0)
            {
                this.HandleConfigNotification();
            }

            // With CoreLog set, the log is uploaded only over a connection the provider calls
            // upload-friendly; otherwise it is kept for a later pass. Without CoreLog, it is
            // cleared.
            if ((bits & Connect.Notification.CoreLog) != 0)
            {
                if (wirelessNetworkProvider.UploadFriendlyConnection())
                {
                    connect.UploadLog();
                }
            }
            else
            {
                // clear the log
                connect.ClearLog();
            }
        }

        private void HandleSoftwareNotification()
        {
            try
            {
                byte[] xmldata = connect.GetSoftwareData();

                MemoryStream ms = new MemoryStream(xmldata);
                XmlDocument xmldoc = new XmlDocument();
                // A null resolver keeps the parser from fetching any external resource the XML
                // refers to.
                xmldoc.XmlResolver = null;
                xmldoc.Load(ms);

                // This lock pairs with the one in the SoftwareUpdate getter.
                lock (this.softwareUpdateLock)
                {
                    // A missing Software, Version or URL element throws NullReferenceException,
                    // and a malformed URL throws UriFormatException. The outer catch then drops
                    // the notification, and no SoftwareUpdateAvailable event is raised.
                    XmlNode softwareNode = xmldoc.SelectSingleNode("/Software");

                    softwareUpdate.version = softwareNode["Version"].InnerText.Trim();
                    softwareUpdate.uri = new Uri(softwareNode["URL"].InnerText.Trim());

                    try
                    {
                        // DescriptionURL is optional. If it is missing, the previous
                        // descriptionURL value is kept.
                        softwareUpdate.descriptionURL = softwareNode["DescriptionURL"].InnerText.Trim();
                    }
                    catch
                    {
                        // Ignore exception while fetching description
                        // URL since it is not essential to update.
                    }

                    // available is set only after Version and URL have been read without error.
                    softwareUpdate.available = true;
                }

                this.SignalConnectionStateEvent(UIHandlingMode.Blocking, State.SoftwareUpdateAvailable, null, null);
            }
            catch
            {
            }
        }

        private void HandleMessageNotification()
        {
            //Message has a URL associated with it...  Unlikely that this will ever happen in production
            String urlMessage = connect.GetUrlMessage();
            // A URL message takes precedence. When one exists, the plain message is not fetched on
            // this pass. The URL text travels in Message, not in Url.
            if (urlMessage != null)
            {
                SignalConnectionStateEvent(UIHandlingMode.Blocking, State.URLToDisplay, null, urlMessage);
                return;
            }

            String message = connect.GetMessage();
            if (message != null)
            {
                SignalConnectionStateEvent(UIHandlingMode.Blocking, State.MessageToDisplay, null, message);
            }
        }

        private void HandleConfigNotification()
        {
            try
            {
                byte[] config = connect.GetConfigData();
                if (config != null)
                {
                    // The new config is applied to connect first and then persisted, so the next
                    // construction loads it and passes it to ConnectWrapper.
                    connect.UpdateConfig(config);
                    configStore.SaveConfig(config);
                }
            }
            catch (Exception)
            {
                // The config comes in on the ACK or NACK of a request to login.
            }
        }
        private bool DeviceCradled()
        {
            try
            {
                // Only a Cradled value of exactly 1 counts. A missing key makes OpenSubKey return
                // null, and a missing value makes the cast fail. A non-integer value throws
                // InvalidCastException. All of these end in the catch and give false.
                RegistryKey CradledStatus = Registry.LocalMachine.OpenSubKey("System\\State\\Hardware", false);
                if ((int)CradledStatus.GetValue("Cradled") == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                //I get here on the emulator, so we'll consider it NOT to be running on a windows mobile device and return false.
                return false;
            }
        }

        private void SyncLocalTemplates()
        {
            try
            {
                bool CradleStatus = DeviceCradled();

                // When the device is cradled, templates are not synced and the existing ones are
                // kept.
                if (CradleStatus)
                    return;

                //get the local templates from Connect
                connect.ClearLocalTemplates();
                byte[] templates = connect.GetLocalTemplatesData();
                if (templates != null)
                    connect.UpdateLoginCache(templates);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// This function completes user registration within connect and handles completion responses.
        /// </summary>
        public void TryRegister()
        {
            Connect.Log(String.Format("CONNECTION: TryRegister Begin", new Object[] { }));

            RegistrationResult regResult;
            // This is the same monitor the event loop takes with TryEnter. When called from the
            // loop thread, for example through EventLoopMutex or ProcessNotifications, the monitor
            // is re-entered. When called from another thread, this blocks until the loop releases
            // it, and loop events that arrive meanwhile are dropped.
            lock (this.connect)
            {
                try
                {
                    // If there are any vendor specific registration
                    // elements to show at registration screen, show
                    // them first.
                    if (vendorExtensions.getRegElementCount() > 0)
                    {
                        setRegistrationElements();
                    }

                    // Vendor elements are set just before this call so that they are part of the
                    // registration request.
                    regResult = connect.TryRegister();
                    Connect.Log(String.Format("CONNECTION: TryRegister: result:{0}", regResult.ToString()));

                    // Result codes not listed here leave the registration state unchanged and
                    // raise no UI event.
                    switch (regResult.resultCode)
                    {
                        case Connect.Result.RegistrationComplete:
                            // The state is persisted in the identity and mirrored into connect, so
                            // both agree at the next login.
                            identity.SaveRegistrationState(RegistrationState.Complete);
                            connect.SetRegistrationState(RegistrationState.Complete);

                            this.SignalConnectionStateEvent(UIHandlingMode.Blocking, State.RegistrationComplete, null, regResult.resultString);

                            // If using user code as clientkey, after
                            // succesful registration, replace the
                            // user code to the clientkey used last.
                            if (vendorExtensions.ClientRegistrationType == RegistrationType.UserCode)
                            {
                                // After a completed user-code registration, the user-code element
                                // is overwritten with a fixed value.
                                userCodeRegistrationCleanup();
                            }
                            break;

                        case Connect.Result.RegistrationPending:
                            identity.SaveRegistrationState(RegistrationState.Pending);
                            connect.SetRegistrationState(RegistrationState.Pending);
                            // In the shown code, this is the only event that carries a separate
                            // Url.
                            this.SignalConnectionStateEvent(UIHandlingMode.Blocking, State.RegistrationPending, null, regResult.resultString, regResult.resultUrl);
                            break;
                        case Connect.Result.RegistrationError:
                        case Connect.Result.Error:
                            this.SignalConnectionStateEvent(UIHandlingMode.Blocking, State.RegistrationFailed, null, regResult.resultString);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one thrown while saving state, reaches the UI as
                    // RegistrationException with the message and stack trace.
                    this.SignalConnectionStateEvent(UIHandlingMode.Blocking, State.RegistrationException, null, String.Format("Exception while attempting to register:  {0}\n{1}", ex.Message, ex.StackTrace));
                }
            }

            Connect.Log(String.Format("CONNECTION: TryRegister End", new Object[] { }));
        }

        /// <summary>
        /// Logs out on a worker thread.
        /// </summary>
        public void TryLogout()
        {
            // The logout runs on a pool thread so that the caller never waits for the connect
            // monitor.
            ThreadPool.QueueUserWorkItem(new WaitCallback(TryLogout));
        }

        private void TryLogout(Object state)
        {
            Connect.Result logoutResult;
            State connectionState;

            lock (this.connect)
            {
                // Both events are raised while connect is held, so Blocking handlers delay the
                // event loop's TryEnter, and events arriving meanwhile are dropped.
                this.SignalConnectionStateEvent(UIHandlingMode.Blocking, State.LoggingOut, null, null);
                logoutResult = connect.TryLogout();
                if (logoutResult == Connect.Result.LogoutSucceeded) connectionState = State.LogoutSucceeded;
                else connectionState = State.LogoutFailed;
                this.SignalConnectionStateEvent(UIHandlingMode.Blocking, connectionState, null, null);
            }
        }

        private void setRegistrationElements()
        {
            // The count is re-read on every pass. Pairs with a null name or a null value are
            // skipped.
            for (int i = 0; i < vendorExtensions.getRegElementCount(); i++)
            {
                String elementName = vendorExtensions.getElementNameAt(i);
                String elementValue = vendorExtensions.getElementValueAt(i);
                if (elementName != null && elementValue != null)
                {
                    connect.SetRegistrationElement(elementName, elementValue);
                }
            }
        }

        private void userCodeRegistrationCleanup()
        {
            vendorExtensions.setElement(vendorExtensions.ElementUserCode, "000000000");
        }

        ~Connection()
        {
            // With false, nothing is released. The network selector is disposed only through
            // Dispose.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free managed resources
                networkSelector.Dispose();

                // Remove finalizer because resources are now freed and calling finalizer will cause
                // an exception if trying to free already freed resources.
                GC.SuppressFinalize(this);
            }
        }
    }
}
