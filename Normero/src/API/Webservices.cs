using System;
using System.Net;
using System.IO;
using System.Xml;
using Normero.ConnectionHandling;

namespace Normero.API
{
    /// <summary>
    /// Static client for the provider REST API. Each call returns 0 on success, -1 on a transport
    /// or parse exception, and otherwise the server's error code; Error holds the message. The
    /// shared static error makes concurrent calls overwrite each other's message.
    /// </summary>
    public class Webservices
    {
	private static string URI { get { return Normero.Utilities.Settings.WebServiceURI; } }
	private static string provider_id = "YOUR_PROVIDER_ID";
	private static string error = "";
	private static int log_max = 5;

	
	/// <summary>
	/// Maps API result codes to user-facing text. Several unrelated codes deliberately share the
	/// generic sign-in failure message, and unknown codes fall back to "General error".
	/// </summary>
	public static string ErrorMessage(int code)
	{
	    switch (code)
	    {
		case -1:
		    return "Unable to contact server. Please check your internet connection and your computer's time and date.";
		case  0:
		    return "Success";
		case  100:
		    return "Server is currently unavailable.  Please try again later.";
		case  200:
		    return "Sign in Failed.  No account was found that matched the email address and password entered.";
		case  204:
		    return "Sign in Failed.  No account was found that matched the email address and password entered.";
		case  301:
		    return "Invalid email address.";
		case  411:
		    return "Sign in Failed.  No account was found that matched the email address and password entered.";
		case  414:
		    return "Please provide a correct Partner_ID or UUID.";
		case  415:
		    return "Sign in Failed.  No account was found that matched the email address and password entered.";
		case  401:
		    return "The email address is already in use.  Please try another.";
		case  402:
		    return "The email address does not exist.";
		case  404:
		    return "The credential for this email address is invalid.";
		case  405:
		    return "The Device PIN does not exist.";
		case  406:
		    return "The UUID does not exist.";
		case  407:
		    return "Sign in Failed.  No account was found that matched the email address and password entered.";
		case  408:
		    return "The device is already activated.";
		case  409:
		    return "Duplicate provider.";
		case  410:
		    return "The user does not have the selected provider.";
		case  417:
		    return "The user code does not exist.";
		case  418:
		    return "The email address already exists.";
		case  419:
		    return "Sign in Failed.  No account was found that matched the email address and password entered.";
		case  420:
		    return "Device does not belong to the user.";
		default:
		    return "General error";
	    }
	}

	public static string Error
	{
	    get
	    {
		return error;
	    }
	}

	/// <summary>
	/// Messages are written only when their level is at or below log_max.
	/// </summary>
	private static void Log(int level, string message)
	{
	    if (log_max >= level)
		Connect.Log(message);
	}
	
	public static int Test(string uuid,
			       string sig,
			       string echo)
	{
	    int code = 0;
	    error = "";
	    
	    try
	    {
		// The uuid, sig and echo values are inserted without escaping, so they must already be
		// URL-safe.
		string strURL = "{0}ds.test.echo&uuid={1}&sig={2}&param={3}";
		
		HttpWebRequest req = (HttpWebRequest) WebRequest.Create(
		    String.Format(strURL,
				  URI,
				  uuid,
				  sig,
				  echo)); 
		HttpWebResponse response = (HttpWebResponse) req.GetResponse();
		
		XmlDocument xml = new XmlDocument();
		// Setting XmlResolver to null stops the parser from fetching external entities or DTDs
		// referenced by the response.
		xml.XmlResolver = null;
		try
		{
		    xml.Load(response.GetResponseStream());
		}
		finally
		{
		    response.Close();
		}
		XmlElement xe = xml.DocumentElement;

		// A missing status attribute or missing element throws NullReferenceException, which the
		// catch reports as -1.
		if (xe.Attributes["status"].Value ==  "fail")
		    code = ParseError(xe);
	    }
	    catch (Exception e)
	    {
		code = -1;
		error = e.Message;
	    }
	    return code;
	}

	public static int GetUserCode(string uuid,
				      string sig,
				      ref string user_code)
	{
	    int code = 0;
	    error = "";
	    user_code = "";
	    
	    try
	    {
		string strURL = "{0}ds.user.get&uuid={1}&sig={2}";
		
		HttpWebRequest req = (HttpWebRequest) WebRequest.Create(
		    String.Format(strURL,
				  URI,
				  uuid,
				  sig)); 
		HttpWebResponse response =
		    (HttpWebResponse) req.GetResponse();
		
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		try
		{
		    xml.Load(response.GetResponseStream());
		}
		finally
		{
		    response.Close();
		}
		XmlElement xe = xml.DocumentElement;

		if (xe.Attributes["status"].Value == "fail")
		    code = ParseError(xe);
		else
		{
		    user_code = xe["user"]["user_code"].InnerText; 
		    return code;
		}
	    }
	    catch (Exception e)
	    {
		code = -1;
		error = e.Message;
	    }
	    return code;
	}

	public static int CheckCredential(string uuid,
					  string sig,
					  string user_code,
					  ref bool check)
	{
	    int code = 0;
	    error = "";
	    check = false;
	    
	    try
	    {
		
		string strURL = "{0}ds.credential.check&uuid={1}&sig={2}&user_code={3}&provider_id={4}";

		HttpWebRequest req = (HttpWebRequest) WebRequest.Create(
		    String.Format(strURL,
				  URI,
				  uuid,
				  sig,
				  user_code,
				  provider_id)); 
		HttpWebResponse response =
		    (HttpWebResponse) req.GetResponse();
		
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		try
		{
		    xml.Load(response.GetResponseStream());
		}
		finally
		{
		    response.Close();
		}
		XmlElement xe = xml.DocumentElement;
		
		
		if (xe.Attributes["status"].Value == "fail")
		    code = ParseError(xe);
		else
		{
		    // Boolean.Parse accepts only "True" or "False", ignoring case. Any other text throws
		    // and comes back as -1 with check still false.
		    check = Boolean.Parse(xe["credential"]["result"].InnerText);
		    return code;
		}
	    }
	    catch (Exception e)
	    {
		code = -1;
		error = e.Message;
	    }
	    return code;
	}

	public static int UserGet(string uuid,
				  string sig,
				  string email,
				  string password,
				  ref string user_code)
	{
	    int code = 0;
	    error = "";
	    user_code = "";
	    
	    try
	    {
		// The password is masked in the log, but email and sig are written in plain text.
		Log(5, String.Format("UserGet: uuid:{0} sig:{1} email:{2} password:{3}",
			   uuid,
			   sig,
			   email,
			   "XXXXXXX"));
		string strURL = "{0}ds.user.get&uuid={1}&sig={2}&email={3}&password={4}";
		
		HttpWebRequest req = (HttpWebRequest) WebRequest.Create(
		    String.Format(strURL,
				  URI,
				  uuid,
				  sig,
				  Uri.EscapeDataString(email ?? ""),
				  Uri.EscapeDataString(password ?? ""))); 
		HttpWebResponse response =
		    (HttpWebResponse) req.GetResponse();
		
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		try
		{
		    xml.Load(response.GetResponseStream());
		}
		finally
		{
		    response.Close();
		}
		XmlElement xe = xml.DocumentElement;

		if (xe.Attributes["status"].Value == "fail")
		{
		    code = ParseError(xe);
		    Log(5, String.Format("UserGet Failed: {0} {1}", code,  ""));
		}
		else
		{
		    user_code = xe["user"]["user_code"].InnerText;
		    Log(5, String.Format("UserGet Success: uuid:{0} sig:{1} user_code:{2}",
					 uuid,
					 sig,
					 user_code));
		    return code;
		}
	    }
	    catch (Exception e)
	    {
		code = -1;
		error = e.Message;
		Log(5, String.Format("UserGet Failed: {0} {1}", code,  error));
	    }
	    return code;
	}
	
	public static int UserCreate(string uuid,
				     string sig,
				     string email,
				     string password,
				     string country_code,
				     string locale,
				     ref string user_code)
	{
	    int code = 0;
	    error = "";
	    user_code = "";
	    
	    try
	    {
		Log(5, String.Format("UserCreate: uuid:{0} sig:{1} email:{2} password:{3} country_code:{4} locale{5}",
			   uuid,
			   sig,
			   email,
			   "XXXXXXX",
			   country_code,
			   locale));
		string strURL = "{0}ds.user.create&uuid={1}&sig={2}&email={3}&password={4}&country_code={5}&locale={6}";
		
		HttpWebRequest req = (HttpWebRequest) WebRequest.Create(
		    String.Format(strURL,
				  URI,
				  uuid,
				  sig,
				  Uri.EscapeDataString(email ?? ""),
				  Uri.EscapeDataString(password ?? ""),
				  Uri.EscapeDataString(country_code ?? ""),
				  Uri.EscapeDataString(locale ?? ""))); 
		HttpWebResponse response =
		    (HttpWebResponse) req.GetResponse();
		
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		try
		{
		    xml.Load(response.GetResponseStream());
		}
		finally
		{
		    response.Close();
		}
		XmlElement xe = xml.DocumentElement;

		if (xe.Attributes["status"].Value == "fail")
		{
		    code = ParseError(xe);
		    Log(5, String.Format("UserCreate Failed: {0} {1}", code,  ""));
		}
		else
		{
		    user_code =  xe["user"]["user_code"].InnerText;
		    Log(5, String.Format("UserCreate Success: uuid:{0} sig:{1} user_code:{2}",
					 uuid,
					 sig,
					 user_code));
		    return code;
		}
	    }
	    catch (Exception e)
	    {
		code = -1;
		error = e.Message;
		Log(5, String.Format("UserCreate Failed: {0} {1}", code,  error));
	    }
	    return code;
	}

	public static int DeviceAdd(string uuid,
				    string sig,
				    string user_code)
	{
	    int code = 0;
	    error = "";
	    
	    try
	    {
		Log(5, String.Format("DeviceAdd: uuid:{0} sig:{1} user_code:{2}",
			   uuid,
			   sig,
			   user_code));
		string strURL = "{0}ds.device.add&uuid={1}&sig={2}&user_code={3}";
		
		HttpWebRequest req = (HttpWebRequest) WebRequest.Create(
		    String.Format(strURL,
				  URI,
				  uuid,
				  sig,
				  user_code)); 
		HttpWebResponse response =
		    (HttpWebResponse) req.GetResponse();
		
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		try
		{
		    xml.Load(response.GetResponseStream());
		}
		finally
		{
		    response.Close();
		}
		XmlElement xe = xml.DocumentElement;

		if (xe.Attributes["status"].Value == "fail")
		{
		    code = ParseError(xe);
		    Log(5, String.Format("DeviceAdd: Failed: {0} {1}",
					 code,
					 ""));
		}
		else
		{
		    // These assignments change only the local copies used for the log message. The
		    // caller's arguments are not changed.
		    uuid = xe["device"]["uuid"].InnerText;
		    user_code = xe["device"]["user_code"].InnerText;
		    Log(5, String.Format("Created user: returned_uuid:{0} sig:{1} returned_user_code:{2}",
					 uuid,
					 sig,
					 user_code));
		    return code;
		}
	    }
	    catch (Exception e)
	    {
		code = -1;
		error = e.Message;
		Log(5, String.Format("DeviceAdd: Failed: {0} {1}",
					 code,
					 error));
	    }
	    return code;
	}

	/// <summary>
	/// Reads the err element's code and msg. A missing element or a non-numeric code throws, and
	/// the caller's catch turns that into -1.
	/// </summary>
	private static int ParseError(XmlElement xe)
	{
	    int code = Convert.ToInt32(xe["err"].Attributes["code"].Value);
	    error = xe["err"].Attributes["msg"].Value;
	    return code;
	}
	
	
	public static int CreateCredential(string uuid,
					   string sig,
					   string user_code)
	{
	    int code = 0;
	    error = "";
	    
	    try
	    {
		string strURL = "{0}ds.credential.create&uuid={1}&sig={2}&user_code={3}&provider_id={4}";

		HttpWebRequest req = (HttpWebRequest) WebRequest.Create(
		    String.Format(strURL,
				  URI,
				  uuid,
				  sig,
				  user_code,
				  provider_id)); 
		HttpWebResponse response =
		    (HttpWebResponse) req.GetResponse();
		
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		try
		{
		    xml.Load(response.GetResponseStream());
		}
		finally
		{
		    response.Close();
		}
		XmlElement xe = xml.DocumentElement;
		
		
		if (xe.Attributes["status"].Value == "fail")
		    code = ParseError(xe);
		else
		{
		    Log(5, String.Format("Created credential: uuid:{0} sig:{1} user_code:{2}",
					 uuid,
					 sig,
					 user_code));
		}
		
	    }
	    catch (Exception e)
	    {
		code = -1;
		error = e.Message;
		// The success and failure paths both return code. The early return has the same effect as
		// falling through.
		return code;
	    }
	    
	    return code;
	}

	public static int DeleteCredential(string uuid,
					   string sig,
					   string user_code)
	{
	    int code = 0;
	    error = "";
	    
	    try
	    {
		string strURL = "{0}ds.credential.delete&uuid={1}&sig={2}&user_code={3}&provider_id={4}";

		HttpWebRequest req = (HttpWebRequest) WebRequest.Create(
		    String.Format(strURL,
				  URI,
				  uuid,
				  sig,
				  user_code,
				  provider_id)); 
		HttpWebResponse response =
		    (HttpWebResponse) req.GetResponse();
		
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		try
		{
		    xml.Load(response.GetResponseStream());
		}
		finally
		{
		    response.Close();
		}
		XmlElement xe = xml.DocumentElement;
		
		
		if (xe.Attributes["status"].Value == "fail")
		    code = ParseError(xe);
		else
		{
		    Log(5, String.Format("Deleted credential: uuid:{0} sig:{1} user_code:{2}",
					 uuid,
					 sig,
					 user_code));
		}
		
	    }
	    catch (Exception e)
	    {
		code = -1;
		error = e.Message;
		return code;
	    }
	    
	    return code;
	}
    }
}
