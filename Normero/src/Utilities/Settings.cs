using System;
using System.IO;
using System.Xml;

namespace Normero.Utilities
{
	/// <summary>
	/// Static holder for user preferences, cached in memory and persisted to settings.xml; every
	/// setter writes the whole file again.
	/// </summary>
	public static class Settings
	{
		// Stored file name and path of settings file.
		private const string settingsFileName = "settings.xml";

		/// <summary>
		/// Shared with ProfileStore, so settings.xml and added.xml live in the same folder under
		/// ApplicationData.
		/// </summary>
		private const string subfolderName = "Normero";
		private static string settingsFilePathname;

		/// <summary>
		/// Used as the initial value and restored by ResetRegistrationMessage.
		/// </summary>
		private const string defaultRegistrationMessage = "Connect this device to the Internet to register.";

		// Declared settings.
		private static bool enabled = true;
		/// <summary>
		/// The initial values below are what the program runs with when the settings file is absent
		/// or fails to load.
		/// </summary>
		private static bool displayStillRunningBalloon = true;

		// This is a user preference to give precedence to wireless (802.11) native network,
		// i.e. Wireless Zero Configuration (WZC), 
		// or Extensible Authentication (AuthStart), rather than Mobile Provisioning
		// when both networks are available.
		private static bool preferWZC = true;

		// Mobile Provisioning support
		private static bool mobileProvisioningEnabled = true;
		private static bool mobilePauseOnStartup = false;
		/// <summary>
		/// Written with TimeSpan.ToString and read back with TimeSpan.Parse, so 30 seconds is
		/// stored as "00:00:30".
		/// </summary>
		private static TimeSpan profileRetryDelay = TimeSpan.FromSeconds(30.0);

		// If this is true, reset the preferWZC (reset Mobile Provisioning) on container startup.
		private static bool resetPreferWZC = true;

		// On a failed registration, display a message prompting the user to
		// connect.  This string dictates the content of that message.
		private static string registrationMessage = defaultRegistrationMessage;

		// Play a sound on connect?
		private static bool playSoundOnConnect = true;

		// Try New Locations setting.
		private static bool tryNewLocations = true;

		// Display First Run message?
		private static bool displayFirstRunMessage = true;

		// If true, use default sound on connect.
		private static bool useDefaultSound = true;

		// User is prompted if error occurs when attempting to use custom sound.
		private static string customSoundFilePathname = "";

		// If true, display the Registration message at startup.
		private static bool showRegistrationMessage = false;

		// If true, reset the Start at Boot time value to defaultAutoStart.
		private static bool resetAutoStart = false;

		// The default Start at boot time.
		private static bool defaultAutoStart = true;

		// APICredentials
		private static bool sucessfulAPICredential = false;

		// Use The Easy WiFi Network
		private static bool useTheEasyWiFiNetwork = true;

		// First Time to register to Wifipass
		private static bool firstTimeRegister = true;

		// Custom number of retries to IntelAppUp service
		private static int numberOfIntelAppUpRetries = 100;

		// Addresses of the provider's web service (REST API) and of its profile feed
		private static string webServiceURI = "https://api.service.example/ws/rest?method=";
		private static string profileFeedURI = "https://profiles.service.example/profile?";

		// Synchronization handle
		private static object settingsSyncRoot = new object();
		/// <summary>
		/// Separate from settingsSyncRoot so that subscribing to or raising events never waits on a
		/// file write.
		/// </summary>
		private static object eventSyncRoot = new object();

		// This is the class constructor.  As soon as this type is referenced in any
		// way, we prepare all the documented public interface.
		static Settings()
		{
			// Get the common application data as the source for the settings file path.
			string settingsFileFolder =
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), subfolderName);

			// Create the settings file directory, if it doesn't exist.
			if (!Directory.Exists(settingsFileFolder))
				Directory.CreateDirectory(settingsFileFolder);

			// Create the settings file path name.
			settingsFilePathname = Path.Combine(settingsFileFolder, settingsFileName);

			// Load the settings once.  Memory will be the bible, after this, 
			// until the process exits.
			LoadSettings();

			// The first time through this, via the LoadSettings opertaion itself, the value will
			// definately be set to 'true', however this test forces a re-write.
			if (resetPreferWZC == true)
			{
				// Change memory of it.
				preferWZC = true;
				// Cleared before SaveSettings so the saved file records that the reset has already
				// run.
				resetPreferWZC = false;

				// Save the settings.
				SaveSettings();
			}
		}

		/// <summary>
		/// Handlers run on a thread-pool thread, not on the thread that set the value, so UI
		/// handlers need to marshal back to their own thread.
		/// </summary>
		public delegate void SettingChangedDelegate(EventArgs e);

		// tryNewLocationsChangedEvent object
		private static event SettingChangedDelegate tryNewLocationsChangedEvent = null;

		// Enabled changed event
		private static event SettingChangedDelegate enabledChangedEvent = null;

		// UseTheEasyWiFiNetwork
		private static event SettingChangedDelegate useTheEasyWiFiNetworkChangedEvent = null;

		// Enabled
		public static bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				// Only a real change writes the file and raises the event; setting the same value
				// again does nothing.
				if (value != enabled)
				{
					enabled = value;

					SaveSettings();

					// Raised after the save, on the thread pool, so the setter does not wait on
					// subscribers.
					System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SendEnabledChanged));
				}
			}
		}

		/// <summary>
		/// Explicit accessors with a lock so that adding or removing a handler cannot race with
		/// SendEnabledChanged reading the field.
		/// </summary>
		public static event SettingChangedDelegate EnabledChangedEvent
		{
			add
			{
				lock (eventSyncRoot)
				{
					enabledChangedEvent = (SettingChangedDelegate)System.Delegate.
						Combine(enabledChangedEvent, value);
				}
			}
			remove
			{
				lock (eventSyncRoot)
				{
					enabledChangedEvent = (SettingChangedDelegate)System.Delegate.
						Remove(enabledChangedEvent, value);
				}
			}
		}

		private static void SendEnabledChanged(object stateInfo)
		{
			// The lock is held while handlers run, so a handler that subscribes or unsubscribes
			// from another thread and waits on it would deadlock.
			lock (eventSyncRoot)
			{
				if (enabledChangedEvent != null)
				{
					enabledChangedEvent(new EventArgs());
				}
			}
		}

		// Try New Locations
		public static bool TryNewLocations
		{
			get
			{
				return tryNewLocations;
			}
			set
			{
				if (value != tryNewLocations)
				{
					// Change memory cache.
					tryNewLocations = value;

					// Save the settings.
					SaveSettings();

					// Send event
					System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SendTryNewLocationsChanged));
				}
			}
		}

		/// <summary>
		/// Event for changes to TryNewLocations, which is stored as ConnectToAnyOpenNetwork.
		/// </summary>
		public static event SettingChangedDelegate CanMatchAnyChangedEvent
		{
			add
			{
				lock (eventSyncRoot)
				{
					tryNewLocationsChangedEvent = (SettingChangedDelegate)System.Delegate.
						Combine(tryNewLocationsChangedEvent, value);
				}
			}
			remove
			{
				lock (eventSyncRoot)
				{
					tryNewLocationsChangedEvent = (SettingChangedDelegate)System.Delegate.
						Remove(tryNewLocationsChangedEvent, value);
				}
			}
		}

		private static void SendTryNewLocationsChanged(object stateInfo)
		{
			lock (eventSyncRoot)
			{
				if (tryNewLocationsChangedEvent != null)
				{
					tryNewLocationsChangedEvent(new EventArgs());
				}
			}
		}

		// NumberOfIntelAppUpRetries
		public static int NumberOfIntelAppUpRetries
		{
			get
			{
				return numberOfIntelAppUpRetries;
			}
			set
			{
				if (value != numberOfIntelAppUpRetries)
				{
					// Change memory cache.
					numberOfIntelAppUpRetries = value;

					// Save the settings.
					SaveSettings();
				}
			}
		}

		// Use The Easy WiFi Network
		public static bool UseTheEasyWiFiNetwork
		{
			get
			{
				return useTheEasyWiFiNetwork;
			}
			// Any change also clears the saved API credential flag, and both values go out in the
			// same save.
			set
			{
				if (value != useTheEasyWiFiNetwork)
				{
					// Change memory cache.
					useTheEasyWiFiNetwork = value;

					//Lost the credentials.
					sucessfulAPICredential = false;

					// Save the settings.
					SaveSettings();

					// Send event
					System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SendUseEasyWiFiChanged));
				}
			}
		}

		// Force to connect to WiP2Pserver but doesn't change any AP
		public static void ForceUseEasyWiFi(bool use)
		{
			// Change memory cache.
			useTheEasyWiFiNetwork = use;

			//Lost the credentials.
			sucessfulAPICredential = false;

			// Save the settings.
			SaveSettings();

			// Send event
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SendUseEasyWiFiChanged));
		}

		public static event SettingChangedDelegate UseEasyWiFiChangedEvent
		{
			add
			{
				lock (eventSyncRoot)
				{
					useTheEasyWiFiNetworkChangedEvent = (SettingChangedDelegate)System.Delegate.
						Combine(useTheEasyWiFiNetworkChangedEvent, value);
				}
			}
			remove
			{
				lock (eventSyncRoot)
				{
					useTheEasyWiFiNetworkChangedEvent = (SettingChangedDelegate)System.Delegate.
						Remove(useTheEasyWiFiNetworkChangedEvent, value);
				}
			}
		}

		/// <summary>
		/// Runs on the thread pool; shared by the UseTheEasyWiFiNetwork setter and
		/// ForceUseEasyWiFi.
		/// </summary>
		private static void SendUseEasyWiFiChanged(object stateInfo)
		{
			lock (eventSyncRoot)
			{
				if (useTheEasyWiFiNetworkChangedEvent != null)
				{
					useTheEasyWiFiNetworkChangedEvent(new EventArgs());
				}
			}
		}

		/// <summary>
		/// Any missing element among the required ones, or a value that will not parse, throws and
		/// stops loading there. Fields read before the failure keep their loaded values; the rest
		/// keep their defaults.
		/// </summary>
		private static void LoadSettings()
		{
			try
			{
				// Create XML document
				XmlDocument settingsDocument = new XmlDocument();
				// No resolver, so external DTDs or entities named in the file are never fetched.
				settingsDocument.XmlResolver = null;

				// Load document
				settingsDocument.Load(settingsFilePathname);

				// Get "settings" element in document
				XmlNode settings = settingsDocument.SelectSingleNode("/NormeroSettings");

				// Get preferences from document and save them in class fields
				enabled = System.Boolean.Parse(settings["Enabled"].InnerText.Trim());
				displayStillRunningBalloon = System.Boolean.Parse(settings["DisplayStillRunningBalloon"].InnerText.Trim());
				preferWZC = System.Boolean.Parse(settings["PreferWZC"].InnerText.Trim());

				mobileProvisioningEnabled = System.Boolean.Parse(settings["MobileProvisioningEnabled"].InnerText.Trim());
				mobilePauseOnStartup = System.Boolean.Parse(settings["MobilePauseOnStartup"].InnerText.Trim());
				profileRetryDelay = TimeSpan.Parse(settings["ProfileRetryDelay"].InnerText.Trim());

				resetPreferWZC = System.Boolean.Parse(settings["ResetPreferWZC"].InnerText.Trim());

				registrationMessage = settings["RegistrationMessage"].InnerText.Trim();
				playSoundOnConnect = bool.Parse(settings["PlaySoundOnConnect"].InnerText.Trim());
				// The XML element name differs from the property name; keep both names in step
				// with SaveSettings.
				tryNewLocations = bool.Parse(settings["ConnectToAnyOpenNetwork"].InnerText.Trim());
				displayFirstRunMessage = bool.Parse(settings["DisplayFirstRunMessage"].InnerText.Trim());
				useDefaultSound = bool.Parse(settings["UseDefaultSound"].InnerText.Trim());
				customSoundFilePathname = settings["CustomSoundFilePathname"].InnerText.Trim();
				showRegistrationMessage = bool.Parse(settings["ShowRegistrationMessage"].InnerText.Trim());
				resetAutoStart = bool.Parse(settings["ResetAutoStart"].InnerText.Trim());

				// conditional value updates aren't reset-able.
				if (settings["DefaultAutoStart"] != null)
					defaultAutoStart = bool.Parse(settings["DefaultAutoStart"].InnerText.Trim());

				// These elements are optional; an older file without them leaves the defaults
				// unchanged instead of failing the whole load.
				if (settings["UseEasyWiFi"] != null)
					useTheEasyWiFiNetwork = bool.Parse(settings["UseEasyWiFi"].InnerText.Trim());

				if (settings["NumberOfIntelAppUpRetries"] != null)
					numberOfIntelAppUpRetries = int.Parse(settings["NumberOfIntelAppUpRetries"].InnerText.Trim());

				if (settings["SucessfulAPICredential"] != null)
					sucessfulAPICredential = bool.Parse(settings["SucessfulAPICredential"].InnerText.Trim());

				if (settings["FirstTimeRegister"] != null)
					firstTimeRegister = bool.Parse(settings["FirstTimeRegister"].InnerText.Trim());

				if (settings["WebServiceURI"] != null)
					webServiceURI = settings["WebServiceURI"].InnerText.Trim();

				if (settings["ProfileFeedURI"] != null)
					profileFeedURI = settings["ProfileFeedURI"].InnerText.Trim();
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// Rewrites the whole file with every field, under settingsSyncRoot so that setters on
		/// different threads cannot interleave their writes.
		/// </summary>
		private static void SaveSettings()
		{
			lock (settingsSyncRoot)
			{
				try
				{
					// Create XML writer settings
					XmlWriterSettings writerSettings = new XmlWriterSettings();
					writerSettings.Indent = true;
					writerSettings.IndentChars = "\t";

					// Create XML writer
					XmlWriter writer = XmlWriter.Create(settingsFilePathname, writerSettings);

					// Start document
					writer.WriteStartDocument();

					// Open  "DevicscapeSettings" element
					writer.WriteStartElement("NormeroSettings");

					// Write settings
					writer.WriteElementString("Enabled", enabled.ToString());
					writer.WriteElementString("DisplayStillRunningBalloon", displayStillRunningBalloon.ToString());
					writer.WriteElementString("PreferWZC", preferWZC.ToString());
					// Reads through the property; it returns the same field.
					writer.WriteElementString("MobileProvisioningEnabled", MobileProvisioningEnabled.ToString());
					writer.WriteElementString("MobilePauseOnStartup", mobilePauseOnStartup.ToString());
					writer.WriteElementString("ProfileRetryDelay", profileRetryDelay.ToString());
					writer.WriteElementString("ResetPreferWZC", resetPreferWZC.ToString());
					writer.WriteElementString("RegistrationMessage", registrationMessage);
					writer.WriteElementString("PlaySoundOnConnect", playSoundOnConnect.ToString());
					writer.WriteElementString("ConnectToAnyOpenNetwork", tryNewLocations.ToString());
					writer.WriteElementString("DisplayFirstRunMessage", displayFirstRunMessage.ToString()); ;
					writer.WriteElementString("UseDefaultSound", useDefaultSound.ToString());
					writer.WriteElementString("CustomSoundFilePathname", customSoundFilePathname);
					writer.WriteElementString("ShowRegistrationMessage", showRegistrationMessage.ToString()); ;
					writer.WriteElementString("ResetAutoStart", resetAutoStart.ToString()); ;
					writer.WriteElementString("DefaultAutoStart", defaultAutoStart.ToString()); ;
					writer.WriteElementString("UseEasyWiFi", useTheEasyWiFiNetwork.ToString());
					writer.WriteElementString("FirstTimeRegister", firstTimeRegister.ToString());
					writer.WriteElementString("SucessfulAPICredential", sucessfulAPICredential.ToString());
					writer.WriteElementString("NumberOfIntelAppUpRetries", numberOfIntelAppUpRetries.ToString());
					writer.WriteElementString("WebServiceURI", webServiceURI);
					writer.WriteElementString("ProfileFeedURI", profileFeedURI);

					// Close "NormeroSettings" element
					writer.WriteEndElement();

					// Close document and release resources
					writer.WriteEndDocument();
					// If an exception is thrown before this point, the writer is left open and the
					// file may stay truncated or locked until it is collected.
					writer.Close();

				}
				catch
				{
					// Silently ignore any failure writing to settings file.
					// If the save doesn't occur, the next invocation of RingLeader will revert
					// to the last at-rest version of the settings.
				}
			}
		}

		// Other settings follow from here out

		public static bool SuccessfulAPICredential
		{
			get
			{
				return sucessfulAPICredential;
			}
			set
			{
				sucessfulAPICredential = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static string WebServiceURI
		{
			get
			{
				return webServiceURI;
			}
			set
			{
				// Change memory cache.
				webServiceURI = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static string ProfileFeedURI
		{
			get
			{
				return profileFeedURI;
			}
			set
			{
				// Change memory cache.
				profileFeedURI = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static bool DisplayStillRunningBalloon
		{
			get
			{
				return displayStillRunningBalloon;
			}
			set
			{
				// Change memory cache.
				displayStillRunningBalloon = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static bool PreferWZC
		{
			get
			{
				return preferWZC;
			}
			set
			{
				// Change memory cache.
				preferWZC = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static bool MobileProvisioningEnabled
		{
			get
			{
				return mobileProvisioningEnabled;
			}
			set
			{
				// Change memory cache.
				mobileProvisioningEnabled = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static bool MobilePauseOnStartup
		{
			get
			{
				return mobilePauseOnStartup;
			}
			set
			{
				// Change memory cache.
				mobilePauseOnStartup = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static TimeSpan ProfileRetryDelay
		{
			get
			{
				return profileRetryDelay;
			}
			set
			{
				// Change memory cache.
				profileRetryDelay = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static string RegistrationMessage
		{
			get
			{
				return registrationMessage;
			}
			set
			{
				// Change memory cache.
				registrationMessage = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static bool ShowRegistrationMessage
		{
			get
			{
				return showRegistrationMessage;
			}
			set
			{
				// Change memory cache.
				showRegistrationMessage = value;

				// Save the settings.
				SaveSettings();
			}
		}

		// Play sound on connect?
		public static bool PlaySoundOnConnect
		{
			get
			{
				return playSoundOnConnect;
			}
			set
			{
				// Change memory cache.
				playSoundOnConnect = value;

				// Save the settings.
				SaveSettings();
			}
		}

		/// <summary>
		/// Goes through the property setter, so the default message is saved to the file as well.
		/// </summary>
		public static void ResetRegistrationMessage()
		{
			RegistrationMessage = defaultRegistrationMessage;
		}

		// Display First Run message?
		public static bool DisplayFirstRunMessage
		{
			get
			{
				return displayFirstRunMessage;
			}
			set
			{
				// Change memory cache.
				displayFirstRunMessage = value;

				// Save the settings.
				SaveSettings();
			}
		}

		// First Time Register
		public static bool FirstTimeRegister
		{
			get
			{
				return firstTimeRegister;
			}
			set
			{
				// Change memory cache.
				firstTimeRegister = value;

				// Save the settings.
				SaveSettings();
			}
		}

		// Use default sound?
		public static bool UseDefaultSound
		{
			get
			{
				return useDefaultSound;
			}
			set
			{
				// Change memory cache.
				useDefaultSound = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static string CustomSoundFilePathname
		{
			get
			{
				return customSoundFilePathname;
			}
			set
			{
				// Change memory cache.
				customSoundFilePathname = value;

				// Save the settings.
				SaveSettings();
			}
		}

		// Auto start at login?
		public static bool ResetAutoStart
		{
			get
			{
				return resetAutoStart;
			}
			set
			{
				// Change memory cache.
				resetAutoStart = value;

				// Save the settings.
				SaveSettings();
			}
		}

		public static bool DefaultAutoStart
		{
			get
			{
				return defaultAutoStart;
			}
			set
			{
				// Change memory cache.
				defaultAutoStart = value;

				// Save the settings.
				SaveSettings();
			}
		}
	}
}
