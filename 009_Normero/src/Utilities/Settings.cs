/*
 * Keeps the client's user preferences in static fields, mirrored to settings.xml in a Normero
 * folder under the application data directory. The static constructor builds the path, loads
 * whatever the file holds over the defaults, and may write the file back at once. Property setters
 * store the field and rewrite the whole file. Enabled and CanMatchAny do so only when the value
 * changes, and then raise a change event on a thread-pool thread.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;

namespace Normero.Utilities
{
	public static class Settings
	{
		private const string settingsFileName = "settings.xml";
		private const string subfolderName = "Normero";
		/// <summary>
		/// Used until a registration message is loaded or set; ResetRegistrationMessage restores it
		/// and saves.
		/// </summary>
		private const string defaultRegistrationMessage = "Connect this device to the Internet to register.";
		private static string settingsFilePathname;

		public delegate void SettingChangedDelegate(EventArgs e);

		/// <summary>
		/// The field initializers are the defaults, and they survive for any element LoadSettings
		/// fails to reach.
		/// </summary>
		private static bool enabled = true;
		private static bool displayStillRunningBalloon = true;
		private static bool preferWZC = true;
		private static bool mobileProvisioningEnabled = true;
		private static bool mobilePauseOnStartup = false;
		private static TimeSpan profileRetryDelay = TimeSpan.FromSeconds(30);
		/// <summary>
		/// Starts true so that when no file loads, or the file says True, the static constructor
		/// forces preferWZC to true and saves once.
		/// </summary>
		private static bool resetPreferWZC = true;
		private static string registrationMessage = defaultRegistrationMessage;
		private static bool playSoundOnConnect = true;
		private static bool connectToAnyOpenNetwork = true;
		private static bool displayFirstRunMessage = true;
		private static bool useDefaultSound = true;
		private static string customSoundFilePathname = "";
		private static bool showRegistrationMessage = false;
		private static bool resetAutoStart = false;
		/// <summary>
		/// Held only while SaveSettings writes the file, so concurrent saves run one after another.
		/// </summary>
		private static object settingsSyncRoot = new object();

		/// <summary>
		/// The custom accessors take eventSyncRoot, so subscribing or unsubscribing from another
		/// thread waits while SendCanMatchAnyChanged is delivering.
		/// </summary>
		public static event SettingChangedDelegate CanMatchAnyChangedEvent
		{
			add
			{
				lock (eventSyncRoot)
				{
					canMatchAnyChangedEvent += value;
				}
			}
			remove
			{
				lock (eventSyncRoot)
				{
					canMatchAnyChangedEvent -= value;
				}
			}
		}

		public static event SettingChangedDelegate EnabledChangedEvent
		{
			add
			{
				lock (eventSyncRoot)
				{
					enabledChangedEvent += value;
				}
			}
			remove
			{
				lock (eventSyncRoot)
				{
					enabledChangedEvent -= value;
				}
			}
		} // EnabledChangedEvent

		/// <summary>
		/// Private backing delegates that only the Send methods invoke, under eventSyncRoot.
		/// eventSyncRoot is set by the static field initializers, before the static constructor or
		/// any accessor can run.
		/// </summary>
		private static event SettingChangedDelegate canMatchAnyChangedEvent;
		private static event SettingChangedDelegate enabledChangedEvent;
		private static object eventSyncRoot = new object();

		static Settings()
		{
			// Find the settings file (a %app data%/Normero/settings.xml
			string settingsFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), subfolderName);
			// Creates the Normero folder if it is absent, so the XmlWriter in SaveSettings can
			// create the file there.
			if (!Directory.Exists(settingsFolderPath))
			{
				Directory.CreateDirectory(settingsFolderPath);
			}
			settingsFilePathname = Path.Combine(settingsFolderPath, settingsFileName);

			LoadSettings();

			// if the ResetPreferWZC boolean is set, the value of PreferWZC was
			// probably last set by a version where the option didn't exist.
			// Try to perform the initial update here.
			if (resetPreferWZC)
			{
				// Example: on first run the file is missing, so Load throws and resetPreferWZC
				// keeps its true default. This block then writes a file with PreferWZC True and
				// ResetPreferWZC False; later loads read False and skip it.
				preferWZC = true;
				resetPreferWZC = false;
				SaveSettings();
			}
		} // constructor

		/// <summary>
		/// Reads the elements in a fixed order and stops at the first failure. A missing element
		/// makes the indexer return null and throws NullReferenceException, and a bad value throws
		/// from Parse. Fields read before the failure keep the file's values, later ones keep their
		/// defaults, and only the message goes to the console.
		/// </summary>
		private static void LoadSettings()
		{
			try
			{
				XmlDocument settingsXmlDoc = new XmlDocument();
				settingsXmlDoc.Load(settingsFilePathname);

				XmlNode topNode = settingsXmlDoc.SelectSingleNode("/NormeroSettings");

				enabled = Boolean.Parse(topNode["Enabled"].InnerText.Trim());
				displayStillRunningBalloon = Boolean.Parse(topNode["DisplayStillRunningBalloon"].InnerText.Trim());
				preferWZC = Boolean.Parse(topNode["PreferWZC"].InnerText.Trim());
				mobileProvisioningEnabled = Boolean.Parse(topNode["MobileProvisioningEnabled"].InnerText.Trim());
				mobilePauseOnStartup = Boolean.Parse(topNode["MobilePauseOnStartup"].InnerText.Trim());
				// TimeSpan.Parse reads the text that TimeSpan.ToString writes; for example, the
				// 30-second default round-trips as 00:00:30.
				profileRetryDelay = TimeSpan.Parse(topNode["ProfileRetryDelay"].InnerText.Trim());
				// Read after PreferWZC: if this element is missing, resetPreferWZC stays true and
				// the constructor overwrites the loaded PreferWZC with true.
				resetPreferWZC = Boolean.Parse(topNode["ResetPreferWZC"].InnerText.Trim());
				registrationMessage = topNode["RegistrationMessage"].InnerText.Trim();
				playSoundOnConnect = Boolean.Parse(topNode["PlaySoundOnConnect"].InnerText.Trim());
				connectToAnyOpenNetwork = Boolean.Parse(topNode["ConnectToAnyOpenNetwork"].InnerText.Trim());
				displayFirstRunMessage = Boolean.Parse(topNode["DisplayFirstRunMessage"].InnerText.Trim());
				useDefaultSound = Boolean.Parse(topNode["UseDefaultSound"].InnerText.Trim());
				customSoundFilePathname = topNode["CustomSoundFilePathname"].InnerText.Trim();
				showRegistrationMessage = Boolean.Parse(topNode["ShowRegistrationMessage"].InnerText.Trim());
				resetAutoStart = Boolean.Parse(topNode["ResetAutoStart"].InnerText.Trim());
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		} // LoadSettings()

		/// <summary>
		/// Rewrites the whole file from the current fields each time, so every element LoadSettings
		/// expects is present. Any exception is swallowed, so a failed save keeps the new value in
		/// memory only.
		/// </summary>
		private static void SaveSettings()
		{
			lock (settingsSyncRoot)
			{
				try
				{
					XmlWriterSettings xmlSettings = new XmlWriterSettings();
					xmlSettings.Indent = true;
					xmlSettings.IndentChars = "\t";
					XmlWriter xmlWriter = XmlWriter.Create(settingsFilePathname, xmlSettings);
					xmlWriter.WriteStartDocument();
					xmlWriter.WriteStartElement("NormeroSettings");

					xmlWriter.WriteElementString("Enabled", enabled.ToString());
					xmlWriter.WriteElementString("DisplayStillRunningBalloon", displayStillRunningBalloon.ToString());
					xmlWriter.WriteElementString("PreferWZC", preferWZC.ToString());
					xmlWriter.WriteElementString("MobileProvisioningEnabled", MobileProvisioningEnabled.ToString());
					xmlWriter.WriteElementString("MobilePauseOnStartup", mobilePauseOnStartup.ToString());
					xmlWriter.WriteElementString("ProfileRetryDelay", profileRetryDelay.ToString());
					xmlWriter.WriteElementString("ResetPreferWZC", resetPreferWZC.ToString());
					xmlWriter.WriteElementString("RegistrationMessage", registrationMessage);
					xmlWriter.WriteElementString("PlaySoundOnConnect", playSoundOnConnect.ToString());
					xmlWriter.WriteElementString("ConnectToAnyOpenNetwork", connectToAnyOpenNetwork.ToString());
					xmlWriter.WriteElementString("DisplayFirstRunMessage", displayFirstRunMessage.ToString());
					xmlWriter.WriteElementString("UseDefaultSound", useDefaultSound.ToString());
					xmlWriter.WriteElementString("CustomSoundFilePathname", customSoundFilePathname);
					xmlWriter.WriteElementString("ShowRegistrationMessage", showRegistrationMessage.ToString());
					xmlWriter.WriteElementString("ResetAutoStart", resetAutoStart.ToString());

					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndDocument();
					xmlWriter.Close();
				}
				catch
				{
					// ignore - return to not killing the program
				}
			}
		}

		public static bool Enabled
		{
			get { return enabled; }
			set
			{
				// Only a real change saves and notifies, so assigning the current value again
				// raises no event.
				if (value != enabled)
				{
					enabled = value;
					SaveSettings();
					// Queued to the thread pool, so handlers run on a pool thread, not the
					// caller's, and may run after the setter has returned. The EventArgs carries
					// no value, so handlers read Enabled.
					ThreadPool.QueueUserWorkItem(new WaitCallback(SendEnabledChanged));
				}
			}
		} // Enabled

		public static bool DisplayStillRunningBalloon
		{
			get { return displayStillRunningBalloon; }
			set
			{
				// Unlike Enabled and CanMatchAny, this setter and the remaining ones save on every
				// assignment, even an unchanged one, and raise no event.
				displayStillRunningBalloon = value;
				SaveSettings();
			}
		} // DisplayStillRunningBalloon

		/// <summary>
		/// Determines whether the client should bind to (if available) the built-in supplicant
		/// </summary>
		public static bool PreferWZC
		{
			get
			{
				return preferWZC;
			}
			set
			{
				preferWZC = value;
				SaveSettings();
			}
		} // PreferWZC

		/// <summary>
		/// Determines if mobile devices should show profiles on mobile devices.  Used to record
		/// the values set by Thin App
		/// </summary>
		public static bool MobileProvisioningEnabled
		{
			get
			{
				return mobileProvisioningEnabled;
			}
			set
			{
				mobileProvisioningEnabled = value;
				SaveSettings();
			}
		} // MobileProvisioningEnabled

		/// <summary>
		/// Indicates that Discus Mobile should pause at startup, waiting for a debugger to attach
		/// 
		/// This flag is set by Thin App.  Please do not remove
		/// </summary>
		public static bool MobilePauseOnStartup
		{
			get
			{
				return mobilePauseOnStartup;
			}
			set
			{
				mobilePauseOnStartup = value;
				SaveSettings();
			}
		} // MobilePauseOnStartup

		/// <summary>
		/// Dictates the time between attempts to provision profiles via the ConfigurationManager
		/// class.  This option is use by mobile clients only
		/// </summary>
		public static TimeSpan ProfileRetryDelay
		{
			get
			{
				return profileRetryDelay;
			}
			set
			{
				profileRetryDelay = value;
				SaveSettings();
			}
		} // ProfileRetryDelay

		/// <summary>
		/// Backed by connectToAnyOpenNetwork and stored as the ConnectToAnyOpenNetwork element.
		/// </summary>
		public static bool CanMatchAny
		{
			get { return connectToAnyOpenNetwork; }
			set
			{
				if (value != connectToAnyOpenNetwork)
				{
					connectToAnyOpenNetwork = value;
					SaveSettings();
					ThreadPool.QueueUserWorkItem(new WaitCallback(SendCanMatchAnyChanged));
				}
			}
		} // ConnectToAnyOpenNetwork

		/// <summary>
		/// Invokes the handlers while holding eventSyncRoot, so subscription changes from other
		/// threads wait until delivery ends. A handler may unsubscribe itself because the lock is
		/// reentrant on the same thread.
		/// </summary>
		private static void SendCanMatchAnyChanged(object stateInfo)
		{
			lock (eventSyncRoot)
			{
				if (canMatchAnyChangedEvent != null)
				{
					canMatchAnyChangedEvent(new EventArgs());
				}
			}
		}

		private static void SendEnabledChanged(object stateInfo)
		{
			lock (eventSyncRoot)
			{
				if (enabledChangedEvent != null)
				{
					enabledChangedEvent(new EventArgs());
				}
			}
		}

		public static string RegistrationMessage
		{
			get { return registrationMessage; }
			set
			{
				registrationMessage = value;
				SaveSettings();
			}
		} // RegistrationMessage

		public static bool ShowRegistrationMessage
		{
			get { return showRegistrationMessage; }
			set
			{
				showRegistrationMessage = value;
				SaveSettings();
			}
		} // ShowRegistrationMessage

		public static bool PlaySoundOnConnect
		{
			get { return playSoundOnConnect; }
			set
			{
				playSoundOnConnect = value;
				SaveSettings();
			}
		} // PlaySoundOnConnect

		/// <summary>
		/// Goes through the property, so the default is also saved to the file.
		/// </summary>
		public static void ResetRegistrationMessage()
		{
			RegistrationMessage = defaultRegistrationMessage;
		} // Reset Registration Message

		public static bool DisplayFirstRunMessage
		{
			get { return displayFirstRunMessage; }
			set
			{
				displayFirstRunMessage = value;
				SaveSettings();
			}
		} // DisplayFirstRunMessage

		public static bool UseDefaultSound
		{
			get { return useDefaultSound; }
			set
			{
				useDefaultSound = value;
				SaveSettings();
			}
		} // UseDefaultSound

		public static string CustomSoundFilePathname
		{
			get { return customSoundFilePathname; }
			set
			{
				customSoundFilePathname = value;
				SaveSettings();
			}
		} // CustomSoundFilePathname

		public static bool ResetAutoStart
		{
			get { return resetAutoStart; }
			set
			{
				resetAutoStart = value;
				SaveSettings();
			}
		}
	} // Settings
} // Normero.Utilities
