/*
 * Wraps the native Connect core behind managed methods that share one handle obtained at
 * construction. The constructor gives the core a log folder under the user's application data,
 * initializes the core, then pushes the registration state, so every other instance method relies
 * on a live handle. Strings go in as NUL-terminated ASCII byte arrays. Strings coming back are
 * measured with StrLen, decoded as UTF-8 and mostly released with Connect.Free. Data blobs,
 * registration results and location records likewise copy native memory into managed arrays before
 * it is freed.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;
using Normero.Networking;
using Normero.Utilities;

namespace Normero.ConnectionHandling
{
    /// <summary>
    /// Outcome of TryRegister: the core's result code, a message for the user and, when the core
    /// supplies one, a registration URL.
    /// </summary>
    public struct RegistrationResult
    {
        public Connect.Result resultCode;
        public string resultString;
        public string resultUrl;
        public RegistrationResult(Connect.Result resultCode, string resultString)
        {
            this.resultCode = resultCode;
            this.resultString = resultString;
            this.resultUrl = null;
        }
    }

    public class ConnectWrapper
    {
        /// <summary>
        /// Native session handle from Connect.Init; the constructor throws before any method can
        /// run if it is zero, and every instance call passes it back to the core.
        /// </summary>
        private IntPtr handle;

        // Helper for converting strings into bytes.
        private byte[] GetBytes(string toConvert)
        {
            // Null stays null, so the core receives a null pointer. Otherwise a NUL is appended
            // before ASCII encoding, so "ab" becomes 61 62 00; Encoding.ASCII replaces non-ASCII
            // characters with '?'.
            if (toConvert == null)
            {
                return null;
            }
            else
            {
                return Encoding.ASCII.GetBytes(toConvert + '\0');
            }
        }

        public ConnectWrapper(string name, DeviceIdentity deviceIdentity, uint[] license, byte[] configDataBytes)
        {
            // The folder is created if missing, so the path handed to the core exists before Init
            // runs.
            string coreLogDir = Path.Combine(
                                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                    "Normero");
            if (!Directory.Exists(coreLogDir))
            {
                Directory.CreateDirectory(coreLogDir);
            }

            Connect.CoreLogDir(GetBytes(coreLogDir));

            // The identity key goes to the core as Base64 text, and a null config is passed with
            // length 0.
            handle = Connect.Init(GetBytes(name), GetBytes(deviceIdentity.UUID.ToString()), GetBytes(Convert.ToBase64String((deviceIdentity.Key))), 
                                    license, configDataBytes, ((configDataBytes == null) ? 0 : configDataBytes.Length));
            if (handle == IntPtr.Zero)
            {
                throw new ConnectException("Failed to initialize connect library");
            }

            // Runs only after the handle check, since it needs a live handle; a failure here
            // throws out of the constructor.
            this.SetRegistrationState(deviceIdentity.RegistrationState);
        }

        // Simply tell the core whether we are registered or not
        public void SetRegistrationState(RegistrationState registrationState)
        {
            Connect.Result newState;
            // Maps the managed state onto the core's registration codes; any state other than
            // Pending or Complete is sent as RegistrationUnknown.
            switch (registrationState)
            {
                case RegistrationState.Pending:
                    newState = Connect.Result.RegistrationPending;
                    break;
                case RegistrationState.Complete:
                    newState = Connect.Result.RegistrationComplete;
                    break;
                default:
                    newState = Connect.Result.RegistrationUnknown;
                    break;
            }

            int result = Connect.SetRegistration(handle, (int)newState);
            // The core reports success as 0, the same value as LogoutSucceeded, so any nonzero
            // result throws.
            if (result != (int)Connect.Result.LogoutSucceeded)
            {
                throw new System.ApplicationException("Error setting registration state.");
            }
        }

        /// <summary>
        /// The culture name is sent with underscores, so "en-US" reaches the core as "en_US".
        /// </summary>
        public void SetLocale(CultureInfo cultureInfo)
        {
            // converting between dash and underscore
            Connect.SetLocale(handle, GetBytes(cultureInfo.Name.Replace('-','_')));
        }

        public void SetDeviceName(string name)
        {
            Connect.SetName(handle, GetBytes(name));
        }

        public void SetModelName(string modelName)
        {
            if (modelName != null)
            {
                Connect.SetModel(handle, GetBytes(modelName));
            }
        }

        public int SetCredential(Credentials credentials, bool upload)
        {
            return Connect.SetCredential(handle, GetBytes(credentials.Username), GetBytes(credentials.Password), upload ? 1 : 0);
        }

        public int PostLogin()
        {
            return Connect.PostLogin(handle);
        }

        // For UUID re-generation purposes.
        public static Guid GenerateUUID(uint[] license, byte[] uniqueBytes)
        {
            IntPtr returnConst;
            returnConst = Connect.GenerateUUID(license, uniqueBytes, uniqueBytes.Length);

            if (returnConst == IntPtr.Zero)
            {
                throw new ConnectException("Unable to generate UUID.");
            }
            else
            {
                // The core returns a NUL-terminated string. Its StrLen bytes are copied out and
                // the native buffer is freed before parsing, and the Guid constructor throws
                // FormatException if the text is not a valid GUID.
                int uuidLength = Connect.StrLen(returnConst);
                byte[] uuid = new byte[uuidLength];
                Marshal.Copy(returnConst, uuid, 0, uuidLength);
                Connect.Free(returnConst);
                ASCIIEncoding enc = new ASCIIEncoding();

                return new Guid(enc.GetString(uuid, 0, uuidLength));
            }
        }

        // Login to Network.  No credentials needed after DSConnect initialization.
        public Connect.Result TryLogin(SSID ssid, BSSID bssid)
        {
	    int ssidLength = 0;
	    byte[] ssidBytes;
	    if (ssid != null)
	    {
		ssidLength = ssid.Length;
		ssidBytes = ssid.Bytes;
		// The length is checked against SSID.maxLength before the core sees it; a longer SSID
		// throws ArgumentException, and a null SSID is sent as a null array with length 0.
		if (ssidLength > SSID.maxLength)
		{
		    throw new System.ArgumentException(
			String.Format("SSID \"{0}\" longer than {1} bytes.", 
				      ssid, SSID.maxLength), "ssid");
		}
	    }
	    else
	    {
		ssidBytes = null;
	    }
    
	    string bssidString;
	    // A null or empty BSSID is sent as the text of twelve '0' characters. Otherwise the
	    // BSSID's text form is sent once its byte length has been checked against
	    // BSSID.FixedLength.
	    if (bssid != null && !bssid.Empty)
	    {
		bssidString = bssid.ToString();
		if (!bssid.ValidLength())
		{
		    throw new System.ArgumentException(
			String.Format("BSSID \"{0}\" not {1} bytes.", 
				      bssid, BSSID.FixedLength), "bssid");
		}
	    }
	    else
	    {
		bssidString = "000000000000";
	    }
    
	    // The core's int is cast straight to Connect.Result, so codes the enum does not name pass
	    // through as unnamed values.
	    Connect.Result result = (Connect.Result)
		Connect.Login(handle, ssidBytes, ssidLength, GetBytes(bssidString));

            return result;
        }

        /// <summary>
        /// Get the notification bits from the Connect core.
        /// </summary>
        public Connect.Notification GetNotificationBits()
        {
            // Error has all bits set, so a native return of -1 casts to 0xffffffff and throws; any
            // other value is returned as a set of notification flags.
            Connect.Notification returnValue = (Connect.Notification)Connect.Notifications(handle);
            if (returnValue == Connect.Notification.Error)
            {
                throw new ConnectException("Error getting notification bits.");
            }

            return returnValue;
        }

        public string GetSignature()
        {
            IntPtr returnPointer = Connect.GetSignature(handle);
            // Both a null pointer and an empty string give null.
            if (returnPointer == IntPtr.Zero)
            {
                return null;
            }

            int stringLength = Connect.StrLen(returnPointer);
            if (stringLength == 0)
            {
                return null;
            }

            Byte[] messageBytes = new Byte[stringLength];
            Marshal.Copy(returnPointer, messageBytes, 0, stringLength);
            UTF8Encoding enc = new UTF8Encoding();
            string signature = enc.GetString(messageBytes, 0, stringLength);

            return signature;
        }

        public string GetVersion()
        {
            IntPtr returnConst = Connect.Version();
            string version = ConnectWrapper.PointerToUTF8String(returnConst);

            return version;
        }

        public string GetUrlMessage()
        {
            IntPtr returnPointer = Connect.GetUrlMessage(handle);
            // PointerToUTF8String returns null for a null pointer; the native buffer is released
            // with Connect.Free once it has been copied.
            string urlMessage = ConnectWrapper.PointerToUTF8String(returnPointer);
            Connect.Free(returnPointer);
            return urlMessage;
        }

        public string GetMessage()
        {
            IntPtr returnPointer = Connect.GetMessage(handle);
            string message = ConnectWrapper.PointerToUTF8String(returnPointer);
            Connect.Free(returnPointer);
            return message;
        }

        public string GetHotspotMessage()
        {
            IntPtr returnPointer = Connect.GetHotspotMessage(handle);
            string message = ConnectWrapper.PointerToUTF8String(returnPointer);
            Connect.Free(returnPointer);
	    return message;
	}

        public bool SetRegistrationElement(string elementName, string elementValue)
        {
            Connect.SetRegistrationElement(handle, this.GetBytes(elementName), this.GetBytes(elementValue));
            return true;
        }

        public RegistrationResult TryRegister()
        {
            RegistrationResult registrationResult = new RegistrationResult();

            // Two pointer-sized slots receive the addresses of native strings written by the core:
            // the user message and the registration URL.
            IntPtr stringReturn = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
            IntPtr stringUrlReturn = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));

            registrationResult.resultCode = (Connect.Result)Connect.Register(handle, stringReturn, stringUrlReturn);

            // Message (show User)
            if (stringReturn != IntPtr.Zero)
            {
                // The slot holds a pointer to a core-allocated string, which is decoded and freed
                // with Connect.Free; the slot itself came from AllocHGlobal and goes back through
                // FreeHGlobal.
                IntPtr tmpStringReturn = Marshal.ReadIntPtr(stringReturn);
                if (tmpStringReturn != IntPtr.Zero)
                {
                    registrationResult.resultString = ConnectWrapper.PointerToUTF8String(tmpStringReturn);
                    Connect.Free(tmpStringReturn);
                }
                else
                {
                    // A missing message is replaced by fixed text so the user still has something
                    // to show; a missing URL, below, stays null.
                    registrationResult.resultString = "Registration client error.";
                }
                Marshal.FreeHGlobal(stringReturn);
            }

            // Register URL (registration pending)
            if (stringUrlReturn != IntPtr.Zero)
            {
                IntPtr tmpStringUrlReturn = Marshal.ReadIntPtr(stringUrlReturn);
                if (tmpStringUrlReturn != IntPtr.Zero)
                {
                    registrationResult.resultUrl = ConnectWrapper.PointerToUTF8String(tmpStringUrlReturn);
                    Connect.Free(tmpStringUrlReturn);
                }
                else
                {
                    registrationResult.resultUrl = null;
                }
                Marshal.FreeHGlobal(stringUrlReturn);
            }

            return registrationResult;
        }

        public static string PointerToUTF8String(IntPtr stringPointer)
        {
            string returnString;
            // Null gives null. Otherwise StrLen counts bytes, not characters, so the two bytes C3
            // A9 are copied as length 2 and decode to the single character é.
            if (stringPointer == IntPtr.Zero)
            {
                returnString = null;
            }
            else
            {
                int stringLength = Connect.StrLen(stringPointer);
                Byte[] stringBytes = new Byte[stringLength];
                Marshal.Copy(stringPointer, stringBytes, 0, stringLength);
                UTF8Encoding enc = new UTF8Encoding();
                returnString = enc.GetString(stringBytes, 0, stringLength);
            }
            return returnString;

        }

        public void UpdateKey(byte[] key)
        {
            //Convert the key from byte[] to base64
            Connect.Result updateKeyResult = (Connect.Result)Connect.UpdateKey(handle, GetBytes(System.Convert.ToBase64String(key)));
            // Only Result.Error throws; any other code the core returns is accepted.
            if (updateKeyResult == Connect.Result.Error)
            {
                throw new Exception();
            }
        }

        public byte[] GetProfileData()
        {
            return GetData(Connect.profileDataName);
        }

        public byte[] GetLocalTemplatesData()
        {
            return GetData(Connect.localTemplatesDataName);
        }

        public byte[] GetConfigData()
        {
            return GetData(Connect.configDataName);
        }

        public byte[] GetSoftwareData()
        {
            return GetData(Connect.softwareDataName);
        }

        private byte[] GetData(string dataName)
        {
            int returnLength;
            byte[] returnBytes = null;
            // The core allocates the buffer and reports its byte count through returnLength.
            IntPtr dataPointer = Connect.GetData(handle, GetBytes(dataName), out returnLength);
            if (dataPointer != IntPtr.Zero)
            {
                if (returnLength != 0)
                {
                    returnBytes = new Byte[returnLength];
                    Marshal.Copy(dataPointer, returnBytes, 0, returnLength);
                }

                // The native buffer is freed whenever it is non-null, including when its length is
                // 0.
                Connect.Free(dataPointer);
            }

            // A null pointer and a zero-length buffer both end here, so every Get...Data call
            // either returns at least one byte or throws ConnectException.
            if (returnBytes == null)
            {
                throw new ConnectException(String.Format("Failed to get \"{0}\" data.", dataName));
            }

            return returnBytes;
        }

        public bool CanLogOut
        {
            get
            {
                return (Connect.CanLogOut(handle) != 0);
            }
        }

        public static byte[] CreateKey()
        {
            // The core returns the new key as Base64 text, which is decoded to raw bytes: the
            // inverse of how the constructor and UpdateKey pass keys in.
            IntPtr keyPointer = Connect.Keygen();
            string keyBase64 = ConnectWrapper.PointerToUTF8String(keyPointer);
            byte[] key = Convert.FromBase64String(keyBase64);
            Connect.Free(keyPointer);
            return key;
        }

        public Connect.Result TryLogout()
        {
            Connect.Result logoutResult = (Connect.Result)Connect.Logout(handle);
            // Every nonzero code collapses to Error, so callers see only LogoutSucceeded or Error.
            if (logoutResult != Connect.Result.LogoutSucceeded)
            {
                logoutResult = Connect.Result.Error;
            }

            return logoutResult;
        }

        public void UploadLog()
        {
            // The core log is cleared only after an upload that returned 0, so a failed upload
            // keeps the log for a later try.
            if (Connect.CoreLogUpload(handle) == 0)
            {
                Connect.CoreLogClear(handle);
            }
        }

        public void ClearLog()
        {
            Connect.CoreLogClear(handle);
        }

        public void ClearLocalTemplates()
        {
            Connect.ClearLocalTemplates(handle);
        }

        public void UpdateConfig(byte[] configDataBytes)
        {
            Connect.UpdateConfig(handle, configDataBytes, configDataBytes.Length);
        }

        public int UpdateLoginCache(byte[] templatesDataBytes)
        {
            return Connect.UpdateLoginCache(handle, templatesDataBytes);
        }

	public static bool Internal
	{
	    get
	    {
		bool internalUser = false;
		if (Connect.Internal() != 0)
		{
		    internalUser = true;
		}
		return internalUser;
	    }
	}

	public static Connect.DebugLevel DebugLevel
	{
	    get
	    {
		// The core's int is cast directly; values other than 0, 1 and 2 become unnamed DebugLevel
		// values.
		return (Connect.DebugLevel) Connect.DSDebugLevel();
	    }
	}

        // Hands the core one location record: the current network and the scan list.
        public unsafe bool LocationLogAdd(Network network, ProfileList scanList)
        {
            // Any exception while building or sending the record is caught and reported as false,
            // including a scan list that yields more profiles than its Count.
            try
            {
                // One Connect.Network block per scanned profile; a profile counts as secure unless
                // its supported security type is None or Unspecified.
                Connect.Network[] blocks = new Connect.Network[scanList.Count];
                int i = 0;
                foreach (Normero.SupplicantManagement.WirelessNetworkProfile profile in scanList)
                {
                    Normero.SupplicantManagement.Security.Type type = profile.Security.SupportedTypes;
                    FillNetwork(ref blocks[i++], profile.SSID, profile.BSSID, profile.SignalStrength,
                        type != Normero.SupplicantManagement.Security.Type.None && type != Normero.SupplicantManagement.Security.Type.Unspecified);
                }
                Connect.LocationLog log = new Connect.LocationLog();
                // No position is known here, so latitude, longitude and altitude get the core's
                // unknown markers, and the uncertainty fields stay 0.
                log.latitude = Connect.DS_CONNECT_LATITUDE_UNKNOWN;
                log.longitude = Connect.DS_CONNECT_LONGITUDE_UNKNOWN;
                log.altitude = Connect.DS_CONNECT_ALTITUDE_UNKNOWN;
                // Whole seconds since the Unix epoch in UTC, so one minute past the epoch is 60.
                log.timestamp = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                FillNetwork(ref log.network, network.SSID, network.BSSID, 0, false);
                log.scanlist_count = blocks.Length;
                // fixed pins the array so the scanlist pointer stays valid while the core reads
                // it; log is a local, so its address stays stable for the call.
                fixed (Connect.Network* list = blocks)
                {
                    log.scanlist = list;
                    return Connect.DSConnectLocationLog(handle, (IntPtr)(&log)) == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Writes the SSID and BSSID bytes beyond the single bytes that Connect.Network declares.
        private static unsafe void FillNetwork(ref Connect.Network block, SSID ssid, BSSID bssid, int rssi, bool secure)
        {
            // Pinning the block lets the copies write past the single declared ssid and bssid
            // bytes into the space the explicit layout leaves: 32 bytes before ssid_len and 16
            // before rssi.
            fixed (Connect.Network* p = &block)
            {
                byte[] ssidBytes = ssid == null ? new byte[0] : ssid.Bytes;
                // The SSID is clipped to SSID.maxLength and ssid_len records the clipped count; a
                // null SSID writes nothing and stores length 0.
                int length = Math.Min(ssidBytes.Length, SSID.maxLength);
                Marshal.Copy(ssidBytes, 0, (IntPtr)(&p->ssid), length);
                p->ssid_len = length;
                if (bssid != null && bssid.Bytes != null)
                {
                    // At most BSSID.FixedLength bytes are copied. With no BSSID bytes the field
                    // keeps what the block already held, which is zero for a freshly created
                    // block.
                    Marshal.Copy(bssid.Bytes, 0, (IntPtr)(&p->bssid), Math.Min(bssid.Bytes.Length, BSSID.FixedLength));
                }
                p->rssi = rssi;
                p->secure = secure ? 1 : 0;
            }
        }

        public bool LocationLogUpload()
        {
	    bool locationLogUpload;
            if (Connect.DSConnectLocationLogUpload(handle) == 0)
            {
                locationLogUpload = true;
            }
            else
            {
                locationLogUpload = false;
            }

	    return locationLogUpload;
	}



    }
}
