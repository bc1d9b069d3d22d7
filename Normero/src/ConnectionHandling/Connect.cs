using System;
using System.Runtime.InteropServices;

namespace Normero.ConnectionHandling
{
    /// <summary>
    /// P/Invoke surface of the native connect library; every string argument is a NUL-terminated
    /// ASCII byte array and every handle comes from Init.
    /// </summary>
    public class Connect
    {

	//--------------------------------------------------------------------
	//  Debug Levels
	//--------------------------------------------------------------------

	public enum DebugLevel : int {
	    /// <summary>
	    /// The native library reports its level through DSDebugLevel, and ConnectWrapper.DebugLevel
	    /// casts that int straight to this enum, so values outside 0 to 2 surface as unnamed
	    /// members.
	    /// </summary>
	    Off = 0x00000000,      // Regular User
	    On = 0x00000001,       // Internal User
	    Verbose = 0x00000002,  // Core Developers
	}

        //------------------------------------------------------------------
        //  Events
        //------------------------------------------------------------------
        
        public enum Notification : uint {
	    None           = 0x00000000,
	    Register       = 0x00000001,
	    Profile        = 0x00000002,
	    Message        = 0x00000004,
	    Software       = 0x00000008,
	    CoreLog        = 0x00000020,
	    Config         = 0x00000040,
	    LocalTemplates = 0x00000800,
	    /// <summary>
	    /// All bits set is the failure sentinel and is not a real combination of the flags above;
	    /// GetNotificationBits throws on it.
	    /// </summary>
	    Error          = 0xffffffff,
        }
    
        //-------------------------------------------------------------------
        //  Results
        //-------------------------------------------------------------------

	public enum Result : int {
	    /// <summary>
	    /// Zero doubles as the general success code: SetRegistration's result is also compared
	    /// against this value.
	    /// </summary>
	    LogoutSucceeded     = 0x00000000, // Logout succeeded.

	    Alive              = 0x0000000a,
	    AliveNotice        = 0x0000000b,
	    NotAlive           = 0x00000014,

	    /// <summary>
	    /// Codes fall into bands: 10 to 20 liveness, 50 to 54 success, 100 to 105 login failures,
	    /// 150 to 153 registration state.
	    /// </summary>
	    Ok                     = 0x00000032, // Request completed normally.
	    OkNotice               = 0x00000033,
	    OkNoLogin              = 0x00000034,
	    OkNoLoginNotice        = 0x00000035,
	    Notice                 = 0x00000036, // Ok with unspecified notice

	    LoginFailed            = 0x00000064, // Login denied.
	    LoginFailedNoCredentials=0x00000066,
	    NeedUsername           = 0x00000067, // Need username.
	    NeedPassword           = 0x00000068, // Need password.
	    NeedBothUsernameAndPassword = 0x00000069,

	    /// <summary>
	    /// SetRegistration receives these three values as the device's registration state, not as a
	    /// result.
	    /// </summary>
	    RegistrationComplete=0x00000096,
	    RegistrationPending =0x00000097,
	    RegistrationError   =0x00000098,
	    RegistrationUnknown =0x00000099,


	    Error              = 0x000000ff, // Request failed due to an error.
	    /// <summary>
	    /// Outside the one-byte range used by the other codes.
	    /// </summary>
	    ConnectionImpossible=0x00008002 // Most likely the local adapter
		                       // is not on.
	}



        //------------------------------------------------------------------
        //  Networks this device might connect to.
        //------------------------------------------------------------------

        [StructLayout(LayoutKind.Explicit)]
	public struct Network {
	    /// <summary>
	    /// Only the first byte is declared; offsets 0 to 31 are reserved for a 32-byte SSID,
	    /// matching the 32-byte limit in TryLogin.
	    /// </summary>
	    [FieldOffset(0)]  public byte ssid;
	    [FieldOffset(32)] public int  ssid_len;
	    /// <summary>
	    /// Offsets 36 to 51 are reserved, but only six bytes are used.
	    /// </summary>
	    [FieldOffset(36)] public byte bssid; /* for now, six bytes */
	    [FieldOffset(52)] public int  rssi;
	    [FieldOffset(56)] public int  secure;
        };

	//-----------------------------------------------------------------
	// LocationLog
	//-----------------------------------------------------------------

	public struct LocationLog {
	    public float  latitude;
	    public float  latitude_uncertainty;
	    public float  longitude;
	    public float  longitude_uncertainty;
	    public float  altitude;
	    public float  altitude_uncertainty;
	    /// <summary>
	    /// Integer timestamp; the unit is whatever the native side expects.
	    /// </summary>
	    public int    timestamp;
	    public Network network;
	    public int    scanlist_count;
	    /// <summary>
	    /// Native pointer to scanlist_count Network entries; the caller must keep that memory alive
	    /// and pinned for the call.
	    /// </summary>
	    public unsafe Network* scanlist;
        }

	/// <summary>
	/// Sentinels for an unknown position; they lie outside the valid latitude range of ±90 and
	/// longitude range of ±180.
	/// </summary>
	public const int DS_CONNECT_LATITUDE_UNKNOWN = 100;
	public const int DS_CONNECT_LONGITUDE_UNKNOWN = 1000;
	public const int DS_CONNECT_ALTITUDE_UNKNOWN = -10000000;

        //------------------------------------------------------------------
        //  Data exchanged during connection process.
        //------------------------------------------------------------------

        public const string profileDataName        = "profile";
        /// <summary>
        /// Names passed to GetData; the versioned suffix selects the format the core returns.
        /// </summary>
        public const string localTemplatesDataName = "local-templates/xml/1";
        public const string softwareDataName       = "software/xml/1";
        public const string configDataName         = "config/xml/1";

	// Initialization
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectInit")]
	public static extern IntPtr Init(byte[] name, byte[] uuid, byte[] key, 
					 uint[] license, byte[] config, int config_len);

	// Test for network
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectTestNetwork")]
	public static extern int TestNetwork(IntPtr handle, byte[] ssid, int ssidLength, byte[] bssid);

	// DSconnect Deinit
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectDeinit")]
	public static extern void Deinit(IntPtr handle);

	// DSconnect Core log directory
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectCoreLogDir")]
	public static extern void CoreLogDir(byte[] dirString);

	// DSconnect Set Locale
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectSetLocale")]
	public static extern int SetLocale(IntPtr handle, byte[] localeString);

	// DSconnect Set Name
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectSetDevicename")]
	public static extern int SetName(IntPtr handle, byte[] deviceName);

	// DSconnect Set Model
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectSetModel")]
	public static extern int SetModel(IntPtr handle, byte[] modelName);

	// DSconnect Set Credentials
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectSetCredential")]
	public static extern int SetCredential(IntPtr handle, byte[] username, byte[] password, int store);

	// DSconnect Post Login
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectPostLogin")]
	public static extern int PostLogin(IntPtr handle);
	
	// DSconnect Set Registration element
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectSetRegistrationElement")]
	public static extern int SetRegistrationElement(IntPtr handle, byte[] name, byte[] value);

        // DSconnect Register
        [DllImport("DSConnect.dll", EntryPoint = "DSConnectRegisterUrl")]
        public static extern int Register(IntPtr handle, IntPtr resultStringPointer, IntPtr resultStringUrl);

        // DSconnect Notifications
        [DllImport("DSConnect.dll", EntryPoint = "DSConnectNotifications")]
        public static extern int Notifications(IntPtr handle);

        // DSconnect Message
	//
	// For out string parameters, use IntPtrs here and then convert using the static
	// function PointerToUTF8String.  Then Free
        [DllImport("DSConnect.dll", EntryPoint = "DSConnectMessage")]
        public static extern IntPtr GetMessage(IntPtr handle);

        // DSconnect get Url
	//
	// For out string parameters, use IntPtrs here and then convert using the static
	// function PointerToUTF8String.  Then Free
        [DllImport("DSConnect.dll", EntryPoint = "DSConnectUrlMessage")]
        public static extern IntPtr GetUrlMessage(IntPtr handle);

	// Get Data
	//
	// For semi-out string IntPtrs, you still have to use PointerToUTF8String
	// to convert, then use Free.
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectGetData")]
	public static extern IntPtr GetData(IntPtr handle, byte[] name, out int length);

	// Put Data
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectPutData")]
	public static extern int PutData(IntPtr handle, IntPtr data, int length, IntPtr resultStringPointer);

	// Send updated login info to the login cache
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectUpdateLoginCache")]
	public static extern int UpdateLoginCache(IntPtr handle, byte[] templates);

	// Login 
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectLogin")]
	public static extern int Login(IntPtr handle, byte[] ssid, int ssidLength, byte[] bssid);

	// Logout
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectLogout")]
	public static extern int Logout(IntPtr handle);

	// Keygen
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectKeygen")]
	public static extern IntPtr Keygen();

	// Signature
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectSignature")]
	public static extern IntPtr GetSignature(IntPtr handle);

        // UUIDGen
        [DllImport("DSConnect.dll", EntryPoint = "DSConnectUUIDGen")]
        public static extern IntPtr GenerateUUID(uint[] license, byte[] unique, int uniqueLength);

        // Version
        [DllImport("DSConnect.dll", EntryPoint = "DSConnectVersion")]
        public static extern IntPtr Version();

	// Update Key
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectUpdateKey")]
	public static extern int UpdateKey(IntPtr handle, byte[] key);

	// Set Registration Status
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectSetRegistration")]
	public static extern int SetRegistration(
		   IntPtr handle, 
		   int    state);

	// Can we Log out right now?
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectCanLogOut")]
	public static extern int CanLogOut(IntPtr handle);

	// Upload core log
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectCoreLogUpload")]
	public static extern int CoreLogUpload(IntPtr handle);

	// Clear core log
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectCoreLogClear")]
	public static extern int CoreLogClear(IntPtr handle);

	//Clear out local-templates
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectClearLocalTemplates")]
	public static extern int ClearLocalTemplates(IntPtr handle);

	// DSConnect Update Config
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectUpdateConfig")]
	public static extern int UpdateConfig(IntPtr handle, byte[] data, int length);

	// DSconnect Message to show to non-DS hotspots.
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectHotspotMessage")]
	public static extern IntPtr GetHotspotMessage(IntPtr handle);

        // Free
        [DllImport("DSConnect.dll")]
        public static extern void Free(IntPtr pointer);

	// String length - for C-style strings returned by DSConnect calls.
	[DllImport("DSConnect.dll")]
	public static extern int StrLen(IntPtr stringPointer);

	// Not compiled with -DEXTERNAL
	[DllImport("DSConnect.dll")]
	public static extern int Internal();

	// Elevated Logging
	[DllImport("DSConnect.dll")]
	public static extern  int DSDebugLevel();

	// C# debug logging
	[DllImport("DSConnect.dll", EntryPoint = "DSConnectLogLF", CharSet = CharSet.Unicode)]
	public static extern void Log(string message);
        
        //------------------------------------------------------------
        // Location bits
        //------------------------------------------------------------

	[DllImport("DSConnect.dll")]
	public static extern int DSConnectLocationLog(IntPtr handle, 
			IntPtr locationLog);

	/// <summary>
	/// Returns 0 on success, as LocationLogUpload relies on.
	/// </summary>
	[DllImport("DSConnect.dll")]
	public static extern int DSConnectLocationLogUpload(IntPtr handle);
    }

}
