/*
 * Downloads a device profile from a web feed in batches and writes it into a local SQLite
 * database, on a background thread that Manager starts and stops. Reader.Entry first registers a
 * credential through Webservices. It then picks a download mode from the stored position marker
 * and repeatedly calls APIProfile, hands each response stream to Parser, and stores the next
 * marker with InternalDB.UpdateJid. Progress, failure and completion are reported to the UI
 * through connection.SignalConnectionStateEvent. InternalDB.Sync guards database access shared
 * with other threads, and Manager.sync guards the static thread and reader fields.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Security.Cryptography;
using System.Windows.Forms;
using Normero.Networking;
using Normero.Utilities;
using Normero.ConnectionHandling;
using System.Data.SQLite;
using Normero.API;


namespace Normero.ProfileHandling
{
    /// <summary>
    /// Holds the state for one update run. Manager creates a new instance for every thread it
    /// starts, and the fields are set only in the constructor and read afterwards.
    /// </summary>
    public class Reader
    {
	/// <summary>
	/// Milliseconds slept between consecutive batch requests.
	/// </summary>
	private const int requestPause = 50;
	/// <summary>
	/// Value sent as the max query parameter of each batch request.
	/// </summary>
	private const int requestSize =	10000;
	private const int pollingPause = 10000;
	    
	private ILicenseProvider licenseProvider;
	/// <summary>
	/// Sent as the X-Ds-Signature header on every feed request. It is captured once in the
	/// constructor, while the credential calls in Entry fetch the signature again from the
	/// connection.
	/// </summary>
	private string signature;
	private DeviceIdentity identity;
	private string version;
	private Connection connection;
	    
	/// <summary>
	/// Lost means no stored position marker. Init means a marker exists and InternalDB reports an
	/// initial database. Normal covers every other case.
	/// </summary>
	private enum DBState
	{
	    Init,
		Lost,
		Normal
		};
	/// <summary>
	/// Thread entry point. Any failure while registering the credential signals
	/// UpdateProfileFailed and returns before any profile download starts.
	/// </summary>
	public void Entry()
	{
	    try
	    {
		Logger.Do(3, string.Format("Starting thread to do IntelAppUp checks and Normero Delta Profile Update."));
		    
		// The AppUp status is only logged; its result does not stop the update.
		if (identity.IntelAppUp.Enabled)
		{
		    IntelAppUpCode code = identity.IntelAppUp.GetAuthStatus(
			false,
			Settings.NumberOfIntelAppUpRetries);
		    Logger.Do(3, string.Format("IntelAppUp: Returned status {0}:{1}",
					       (int) code,
					       code.ToString())); 
		}
		    
		string code_user = "";
		string code_uuid = connection.Identity.UUID.ToString();
		string code_signature = connection.ConnectWrapper.GetSignature();
		int result = Webservices.GetUserCode(code_uuid,
						     code_signature,
						     ref code_user);
		Logger.Do(5, string.Format("GetUserCode Code:{0} API Error:{1} UserCode:{2}",
					   result,
					   Webservices.Error,
					   code_user));
		// A nonzero code from any Webservices call becomes an exception, so the single catch below
		// reports UpdateProfileFailed and no download starts.
		if (result != 0)
		    throw new Exception();
		
		bool check = false;
		result = Webservices.CheckCredential(code_uuid,
						     code_signature,
						     code_user,
						     ref check);
		Logger.Do(5, string.Format("CheckCredential Code:{0} API Error:{1} Check:{2}",
					   result,
					   Webservices.Error,
					   check));
		if (result != 0)
		    throw new Exception();
		
		// The credential is created only when CheckCredential succeeded and reported false.
		if (!check)
		{
		    result = Webservices.CreateCredential(code_uuid,
							  code_signature,
							  code_user);
		    Logger.Do(5, string.Format("CreateCredentials Code:{0} API Error:{1}",
					       result,
					       Webservices.Error));
		    if (result != 0)
			throw new Exception();
		}
		    
	    }
	    catch (Exception e)
	    {
		Logger.Do(0, string.Format("Unable to create credential: {0}",
					   e.Message));
		connection.SignalConnectionStateEvent(UIHandlingMode.Concurrent,
						      State.UpdateProfileFailed,
						      null,
						      e.Message);
		return;
	    }	
	    	
	    // Delta Profile Update.
	    
	    bool nothingUpdated = false;
	    try
	    {
	        Profile profile = new Profile();

		DBState profile_state = DBState.Normal;
		lock (InternalDB.Sync)
		{
		    // The marker is read under the database lock, so the chosen state matches the database
		    // at that moment. With no marker, the download starts from id "0".
		    profile.id = InternalDB.SelectJid();
		    if (profile.id.Length == 0)
		    {
		        profile.id = "0";
		        profile_state = DBState.Lost;
		    }
		    else
		    {
		        if (InternalDB.IsInitial())
			    profile_state = DBState.Init;
		        else
			    profile_state = DBState.Normal;
		    }
		}
		Logger.Do(5, "DBState:" + profile_state.ToString());
		switch (profile_state)
		{
		    case DBState.Lost:
		    case DBState.Normal:
			// These modes commit each batch in its own transaction, so a later failure keeps the
			// batches already stored.
			ProfileUpdateLoop(ref profile, false, false, true, ref nothingUpdated);
			break;

		    case DBState.Init:
		        // One lock and one transaction cover both passes, so an initial database gets the
		        // personal and network data together or stays unchanged.
		        lock (InternalDB.Sync)
		        {
			    using (SQLiteTransaction transaction = InternalDB.BeginTransaction())
		            {
			        try
			        {
			            // ProfileUpdateLoop advances profile through ref. The state saved here
			            // starts the second pass from the same position, not from where the
			            // personal pass ended.
			            Profile _profile = profile.Copy();
				
				    ProfileUpdateLoop(ref profile, true, false, false, ref nothingUpdated);
				    profile = _profile.Copy();
				    ProfileUpdateLoop(ref profile, false, true, false, ref nothingUpdated);

			            transaction.Commit();
			        }
			        catch (Exception e)
			        {
			            Logger.Do(0, "Exception in InitDB case: " + e.Message); 
			            transaction.Rollback();
			            // Rethrown after the rollback so the outer catch signals
			            // UpdateProfileFailed.
			            throw e;
			        }
			    }
			}
			break;
	        }
	    }
	    catch (Exception e)
	    {
		Logger.Do(0,"Stopping delta update: " + e.Message);
		connection.SignalConnectionStateEvent(UIHandlingMode.Concurrent,
						      State.UpdateProfileFailed,
						      null,
						      e.Message);
		return;
	    }

	    // Only reached when every download pass returned without throwing.
	    if (nothingUpdated)
		connection.SignalConnectionStateEvent(UIHandlingMode.Concurrent,
						      State.UpdateProfileNothing,
						      null,
						      null);
	    else
		connection.SignalConnectionStateEvent(UIHandlingMode.Concurrent,
						      State.UpdateProfileCompleted,
						      null,
						      null);
	}

	/// <summary>
	/// Requests batches until an end condition is met, using the profile left by the parser as the
	/// position for the next request. When useTransaction is false, the caller must already hold a
	/// transaction.
	/// </summary>
	private void ProfileUpdateLoop(ref Profile profile,
				       bool personal,
				       bool dsnet,
				       bool useTransaction,
				       ref bool nothingUpdated)
	{
	    // Largest remaining total seen so far, used as the base for progress.
	    uint _total = 0;
	    for(;;)
	    {
		Logger.Do(1, string.Format("ProfileUpdateLoop: profile:{0} personal:{1} dsnet:{2}",
					   profile.ToString(), personal, dsnet));
		Stream stream = APIProfile(profile,
					   requestSize,
					   personal,
					   dsnet);
		// With useTransaction, a batch that fails to parse is rolled back and logged, and the error
		// reaches the caller. Without it, a parse error reaches the caller, whose transaction then rolls
		// back.
		if (useTransaction)
		{
		    lock(InternalDB.Sync)
		    {
			using (SQLiteTransaction transaction = InternalDB.BeginTransaction())
			{
			    try
			    {
				Parser.Do(stream, ref profile);
				Logger.Do(5, "ProfileUpdateLoop: Returned Profile: " + profile.ToString());
				// Stores the server's next marker when one is given, otherwise the current id, so
				// a later run resumes from here.
				if (profile.next.Length > 0)
				    InternalDB.UpdateJid(profile.next);
				else
				    InternalDB.UpdateJid(profile.id);
				transaction.Commit();
			    }
			    catch (Exception e)
			    {
				Logger.Do(0,"ProfileUpdateLoop: Exception in ProfileUpdateLoop with transaction : " + e.Message); 
				transaction.Rollback();
				stream.Close();
				// Rethrown so the caller signals the failure instead of requesting the same batch again.
				throw;
			    }
			}
		    }
		}
		else
		{
		    try
		    {
			Parser.Do(stream, ref profile);
		    }
		    catch
		    {
			stream.Close();
			throw;
		    }
		    Logger.Do(1, "ProfileUpdateLoop: Returned Profile: " + profile.ToString());
		    if (profile.next.Length > 0)
			InternalDB.UpdateJid(profile.next);
		    else
			InternalDB.UpdateJid(profile.id);
		}
		stream.Close();

		try
		{
		    // The loop ends when no total was ever reported, or at 100 percent when count equals
		    // the largest total or is zero. Otherwise progress is the share already consumed. With
		    // a first total of 30000 and 20000 now reported, percent is 100 * (1 - 20000/30000),
		    // which shows as 33. nothingUpdated is only ever set to true here.
		    if (_total < profile.total)
			_total =  profile.total;
		    if (_total == 0)
		    {
			// nothing to update.
			nothingUpdated = true;
			break;
		    }
		    else if (profile.count == _total || profile.count == 0)
		    {
			const float percent = 100f;
			SetUIHoverPercentage(personal, percent);
			break;
		    }
		    else
		    {
			float percent = 100.0f * (1.0f - ((float)profile.total / (float)(_total == 0 ? 1 : _total)));
			SetUIHoverPercentage(personal, percent);
		    }
		}
		catch (Exception e)
		{
		    // Errors while computing or sending progress are only logged, and the loop goes on to
		    // the next batch.
		    Logger.Do(1, "ProfileUpdateLoop: Exception with percentage: " + e.Message);
		}
		Thread.Sleep(requestPause);
	    }
	}		


	/// <summary>
	/// Sends a progress text such as "Updating Networks (33%)" to the UI; the f0 format rounds
	/// percent to a whole number.
	/// </summary>
	private void SetUIHoverPercentage(bool personal, float percent)
	{
	    string update;
	    if (personal)
		update = "Updating Personal Networks";
	    else
		update = "Updating Networks";
	    update += " (" + percent.ToString("f0") + "%)";
	    Logger.Do(5, "ProfileUpdateLoop: " + update);
	    connection.SignalConnectionStateEvent(UIHandlingMode.Concurrent,
						  State.UpdateProfileProgress,
						  null,
						  update);
	}	
	
	/// <summary>
	/// Builds the feed URL from the profile position and flags and returns the open response
	/// stream, which the caller must close. A next marker takes precedence over the start id.
	/// </summary>
	private Stream APIProfile(Profile profile,
				  uint max,
				  bool personal,
				  bool dsnet)
	{
	    string url = Settings.ProfileFeedURI;

	    if (profile.next.Length > 0)
	        url = url + "&next=" + profile.next;
	    else 
	        url = url + "&start=" + profile.id;
	    url = url + "&max=" + max;
	    if (personal)
	        url = url + "&personal=" + 1;
	    if (dsnet)
		url = url + "&dsnet=" + 1;
	    
	    HttpWebRequest req = (HttpWebRequest) WebRequest.Create(url); 
	    // An empty proxy sends the request straight to the server, ignoring system proxy settings.
	    req.Proxy = GlobalProxySelection.GetEmptyWebProxy();

	    // Strips the "Version " prefix and lowercases the rest, so "Version 2.1" becomes "2.1".
	    req.UserAgent = string.Format("Normero-Agent/{0} ({1} - {2}) talvozo_wispr1",
					  version.Replace("Version ", "").ToLower(),
					  licenseProvider.PlatformName,
					  identity.UUID.ToString());

	    req.Headers.Add("X-Ds-Signature", signature);

	    // Logs an equivalent curl command built from the URL and both headers.
	    string output = string.Format("Curl String:\r\ncurl -k '{0}' \\\r\n     -H 'User-Agent: {1}' \\\r\n     -H 'X-Ds-Signature: {2}'",
					  url,
					  req.Headers.Get(0).ToString().Trim(),
					  req.Headers[1].ToString().Trim());
	    Logger.Do(1, output);
	    Logger.Do(5, "Waiting on server.");
	    // Blocks until the server answers. An HTTP error status raises WebException, which ends
	    // the loop and reaches Entry's catch.
	    HttpWebResponse response = (HttpWebResponse) req.GetResponse();
	    Logger.Do(5, "Server returned.");
	    return response.GetResponseStream();
	}

	/// <summary>
	/// Requests with max 0 and returns only the count the parser reads from the response.
	/// </summary>
	private uint APIProfileCount(Profile profile,
				     bool personal,
				     bool dsnet)
	{
	    Logger.Do(5, "Getting count");
	    Stream stream = APIProfile(profile, 0, personal, dsnet);
	    Parser.Do(stream, ref profile);
	    stream.Close();
	    Logger.Do(5, "Received count:" + profile.count);
	    return profile.count;
	}
	    
	public Reader(Connection _connection,
		      DeviceIdentity _identity,
		      string _version)
	{
	    connection = _connection;
	    licenseProvider = connection.LicenseProvider;
	    signature = connection.ConnectWrapper.GetSignature();
	    identity = _identity;
	    version = _version;
	    Logger.Do(6,"In ProfileThread.Constructor");
	}
	    
	private object HandleConnectionStateEvent(object sender, ConnectionStateEventArgs e)
	{
	    Logger.Do(6,"In ProfileThread.HandleConnectionStateEvent: " + e);
	    return null;
	}
		
	~Reader()
	{
	    Logger.Do(6,"In ProfileThread.Destructor");
	}
    }
    /// <summary>
    /// Keeps at most one Reader thread. Its static fields are shared by all callers and touched
    /// only under sync.
    /// </summary>
    public class Manager
    {
	const int timeout = 100;
	private static object sync = new object();
	private static Reader reader =  null;
	private static Thread thread = null;
	    
	public static bool Stop()
	{
	    bool retVal;
	    lock (sync)
		retVal = StopNoLock();
	    return retVal;
	}

	public static bool Start(Connection connection, DeviceIdentity _identity, string _version)
	{
	    lock (sync)
	    {
		try
		{
		    if (thread != null)
		    {
			// A thread still running after one second is left alone, and Start reports success
			// without starting another.
			bool joined = thread.Join(1000);
			if (!joined)
			{
			    Logger.Do(5,"ProfileManager is already started.");
			    return true;
			}
		    }
		    // Prepares the database before the new thread reads it.
		    lock (InternalDB.Sync)
			InternalDB.Init();
		    
		    reader = new Reader(connection,
					_identity,
					_version);
		    thread = new Thread(new ThreadStart(reader.Entry));
		    thread.Start();
		    // Short pause after starting; true is returned without checking the thread's state.
		    Thread.Sleep(timeout);
		    bool alive = true;
		    Logger.Do(5,"ProfileManager Starting: " + alive);
		    return true;
		}
		catch (Exception e)
		{
		    Logger.Do(5,"ProfileManager Starting exception: " + e.Message);
		    thread = null;
		    reader = null;
		    return false;
		}
	    }
	}
	
	/// <summary>
	/// Callers must hold sync. Aborts the thread, waits one second, then joins for up to 100 ms,
	/// and the result is whether the thread finished. The fields are cleared in every outcome, so a
	/// later Start creates a fresh thread.
	/// </summary>
	private static bool StopNoLock()
	{
	    if (thread != null)
	    {
		try
		{
		    thread.Abort();
		    Thread.Sleep(1000);
		    bool stopped = thread.Join(timeout);
		    Logger.Do(5, "ProfileManager Stopping: " + stopped);
		    return stopped;
		}
		catch (Exception e)
		{
		    Logger.Do(5, "ProfileManager Stopping exception: " + e.Message);
		    return false;
		}
		finally
		{
		    thread = null;
		    reader = null;
		}
	    }
	    // With no thread, Stop reports success.
	    return true;
	}
    }
}
