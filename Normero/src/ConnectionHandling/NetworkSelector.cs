using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Normero.Networking;
using Normero.ProfileHandling;
using Normero.SupplicantManagement;
using Normero.Utilities;
using Normero.API;

namespace Normero.ConnectionHandling
{
    public class NetworkSelector : IDisposable
    {
        private ISupplicantManager supplicantManager;
        private ProfileStore profileStore;
        private ProfileList previousScanList;
        private ProfileList addedNetworks;
        private ProfileList triedNetworks = new ProfileList();
        private object networksSyncRoot = new Object();
        private Timer scanListPollingTimer;
        private readonly TimeSpan scanListPollingPeriod = TimeSpan.FromSeconds(15);
        private bool notThisScan;
        private Connection connection;


        public ProfileList AddedNetworks
        {
            get { return addedNetworks; }
        }
        
        public ProfileList TriedNetworks
        {
            get { return triedNetworks; }
        }
        
        public ISupplicantManager SupplicantManager
        {
            get { return supplicantManager; }
        }
        
        public WirelessNetworkProfile ConnectedNetwork
        {
            get
            {
                WirelessNetworkProfile network = null;

                try
                {
                    // This property takes no lock. Any failure, or an SSID missing from the scan
                    // list, yields null.
                    SSID ssid = supplicantManager.ConnectedSSID;

                    if (ssid != null)
                    {
                        ProfileList scanList = this.supplicantManager.GetScanList();
                        network = scanList[ssid];
                    }
                }
                catch { }

                return network;
            }
        }
        

        public NetworkSelector(ISupplicantManager supplicantManager,
                               ProfileStore profileStore, Connection connection)
        {
            this.supplicantManager = supplicantManager;
            this.profileStore = profileStore;
			this.connection = connection;

            // Without a supplicant manager, addedNetworks and previousScanList stay null, no
            // handler is registered and the timer is not started.
            if (supplicantManager != null)
            {
				try
				{
					lock(this.networksSyncRoot)
					{
						// Get the list of profiles previously added.
						this.addedNetworks = profileStore.ReadAddedNetworks();

						// The first rebuild only runs when enabled and not connected. Otherwise
						// the first poll or event does it.
						if( Settings.Enabled && !this.supplicantManager.Connected )
						{
							this.RebuildPreferredList( false, false );
						}
					}
				}
				catch(Exception e)
				{
					Connect.Log("NetworkSelector.CTOR: Exception: " + e.Message);
				}

				try
				{
	                // Seeding this list means the first tick reacts only to networks that appear
	                // after construction. With the empty fallback, every known network in the
	                // first scan counts as new.
	                this.previousScanList = this.supplicantManager.GetScanList();
				}
				catch(Exception e)
				{
					Connect.Log("NetworkSelector.CTOR: Exception:" + e.Message);
					this.previousScanList = new ProfileList();
				}

                // Register for settings changes.
                Settings.CanMatchAnyChangedEvent += new Settings.SettingChangedDelegate(this.HandleCanMatchAnyChangedEvent);
                Settings.EnabledChangedEvent += new Settings.SettingChangedDelegate(this.HandleEnabledChangedEvent);
                Settings.UseEasyWiFiChangedEvent += new Settings.SettingChangedDelegate(this.HandleUseEasyWiFiChangedEvent);

                // Start the scan list polling timer.
                this.scanListPollingTimer = 
                    new Timer(this.HandleScanListPollingTimer, null, 
                        this.scanListPollingPeriod, this.scanListPollingPeriod);
            }
            else
            {
                Connect.Log("NetworkSelector.CTOR: No supplicant manager found.");
            }
        }
        
        private void HandleCanMatchAnyChangedEvent(EventArgs e)
        {
            Connect.Log(string.Format("SETTINGS: \"Any\" set to {0}.", Settings.TryNewLocations));
            
            if (Settings.Enabled)
            {
                if (Settings.TryNewLocations)
                {
                    this.RebuildPreferredList(false, false);
                }
                else
                {
                    // With TryNewLocations off, the rebuild also runs when connected, so the purge
                    // can drop a connected network that was matched as "any".
                    this.RebuildPreferredList(true, false);
                }
            }
			else
			{
				Connect.Log("SETTINGS: Disabled; not rebuilding.");
			}
        }

        private void HandleEnabledChangedEvent(EventArgs e)
        {
            Connect.Log(string.Format("SETTINGS: \"Enabled\" set to {0}.", Settings.Enabled));

            // Enabling while connected does nothing now. The next polling tick or selection
            // handles it.
            if (Settings.Enabled && !supplicantManager.Connected)
            {
                RebuildPreferredList(false, false);
            }
            else if (!Settings.Enabled)
            {
                // Disabling rebuilds even if connected, with no matching, which amounts to a purge
                // of the added networks.
                RebuildPreferredList(true, true);
            }
        }

		private void HandleUseEasyWiFiChangedEvent(EventArgs e)
		{
			Connect.Log(string.Format("SETTINGS: \"UseEasyWifi\" set to {0}.", Settings.UseTheEasyWiFiNetwork));
            // The lock is held across the web service calls. Polling ticks that fire meanwhile are
            // skipped, not delayed.
            lock (this.networksSyncRoot)
            {
                int ret = 0;

                // Check to see if the new setting of UseTheEasyWiFiNetwok has changed.
                try
                {
                    if (!Settings.Enabled)
                    {
                        Connect.Log(string.Format("SETTINGS: Disabled; not rebuilding for UseTheEasyWiFiNetwork: {0}", Settings.UseTheEasyWiFiNetwork));
                        // While disabled, no service call is made and SuccessfulAPICredential is
                        // left unchanged.
                        return;
                    }
                    else
                    {
                        Connect.Log(string.Format("SETTINGS: UseTheEasyWiFiNetwork: {0} REBUILD", Settings.UseTheEasyWiFiNetwork));
                        // The rebuild happens before any service call. The preferred list
                        // therefore follows the new setting even if the credential update fails.
                        this.RebuildPreferredList(true, false);
                    }

                    string usercode = "";
                    string profileId = connection.Identity.UUID.ToString();
                    string signature = connection.ConnectWrapper.GetSignature();
                    
                    // A return value of 0 means success. Any other value throws, and the catch
                    // logs that value from ret.
                    ret = Webservices.GetUserCode(profileId, signature, ref usercode);
                    if (ret != 0)
                        throw new Exception("GetUserCode Failed");
                    
                    bool useEasyWiFi = false;
                    ret = Webservices.CheckCredential(profileId, signature, usercode, ref useEasyWiFi);
                    if (ret != 0)
                        throw new Exception("CheckCredential Failed");

                    // Check to see if the user has changed the setting
                    if (Settings.UseTheEasyWiFiNetwork == useEasyWiFi)
                        return; // No need to do anything
                    
                    // if they have changed it, save the new credential
                    if (Settings.UseTheEasyWiFiNetwork)
                    {
                        ret = Webservices.CreateCredential(profileId, signature, usercode);
                        if (ret != 0)
                            throw new Exception("CreateCredential Failed");
                    }
                    else
                    {
                        ret = Webservices.DeleteCredential(profileId, signature, usercode);
                        if (ret != 0)
                            throw new Exception("DeleteCredential Failed");
                    }

                    // ret is 0 here, because every nonzero result threw above.
                    Settings.SuccessfulAPICredential = true;
                    Connect.Log(string.Format("DoCredentials UseEasyWiFi:{0} Code:{1} API Error:{2}", Settings.UseTheEasyWiFiNetwork, ret, Webservices.Error));
                }
                catch (Exception ex)
                {
                    Settings.SuccessfulAPICredential = false;
                    Connect.Log(string.Format("DoCredentials error: Exception:{0} Code:{1} API Error:{2}", ex.Message, ret, Webservices.Error));
                }

            }
        }

        private void HandleScanListPollingTimer(object state)
        {
            bool changed = false;

            // TryEnter skips this tick instead of waiting while a rebuild, a selection or the
            // shared-network update holds the lock. Timer callbacks run on pool threads, so a slow
            // tick would otherwise queue up behind them. The next check comes a full period later.
            if (Monitor.TryEnter(this.networksSyncRoot))
            {
                Connect.Log(string.Format("SCAN: Check Enabled?{0} Connected?{1} NotThisScan?{2}", Settings.Enabled, supplicantManager.Connected, notThisScan));

                // notThisScan makes exactly one tick do nothing; the else branch below clears it.
                // After a rebuild at time T, the tick at up to T+15 s is skipped, and the earliest
                // real check is the one after that.
                if (Settings.Enabled && !this.supplicantManager.Connected
                    && !this.notThisScan)
                {
                    Connect.Log("SCAN: Checking scan list.");
    
                    // Check the scan list against the preferred and tried lists.
                    try
                    {
                        ProfileList scanNetworks = this.supplicantManager.GetScanList();
                        ProfileList inDbScanNetworks = DB.FindProfiles(scanNetworks);

                        Connect.Log(string.Format("SCAN: Matching profiles in db " + inDbScanNetworks.ToString(true)));

                        // To preserve the current protocols, disabled networks or small corrections to preferred network params
                        // profiles are no longer added/updated to the supplicant.  Only profiles with new security requirements are added.
                        // For this reason if the security requirements match the list behaves as if a match is found. (matching basically succeeded.)

                        // Check for matches between the scan list and the preferred list (Matching ssid and best security). (i.e New matches found in the scan list.)
                        foreach (WirelessNetworkProfile scanNetwork in scanNetworks)
                        {
                            Connect.Log(string.Format("SCAN: Checking {0} from scan list.", scanNetwork.ToString(true)));
                            if (this.triedNetworks.Contains(scanNetwork))
                            {
                                // A scan entry that is also in the tried list is skipped unless
                                // its RetryTime has already passed. Past that point it goes
                                // through matching like any other.
                                if (scanNetwork.RetryTime < DateTime.Now)
                                {
                                    Connect.Log(string.Format("SCAN: (BUG22091) Found tried network in scanList: {0}", scanNetwork.ToString(true)));
                                }
                                else
                                {
                                    Connect.Log(string.Format("SCAN: (BUG22091) Skipping found tried network in scanList: {0}", scanNetwork.ToString(true)));
                                    continue;
                                }
                            }
                            
                            // Try and match this profile.
                            if (inDbScanNetworks.ContainsMatch(scanNetwork.SSID) &&
                                !this.previousScanList.ContainsMatch(scanNetwork.SSID))
                            {
                                WirelessNetworkProfile profile = inDbScanNetworks[scanNetwork.SSID];
                                Connect.Log(string.Format("SCAN: {0} has appeared in the scan list matching {1}.", scanNetwork, profile));
                                // Compare only the bare security type, not the encryption (the supplicant will select the correct cipher).
                                if (scanNetwork.Security.FindBestMatch(profile.Security) != Security.Type.Unspecified)
                                {
                                    Connect.Log("SCAN: Security matches.");
                                    changed = true;
                                    break;
                                }
                                Connect.Log("SCAN: Security doesn't match.");
                            }
                        }

                        // Check for networks in the added and preferred lists that have disappeared from the scan list.
                        if (!changed)
                        {
                            foreach (WirelessNetworkProfile addedNetwork in this.addedNetworks)
                            {
                                if (inDbScanNetworks.ContainsMatch(addedNetwork.SSID))
                                {
                                    WirelessNetworkProfile profile = inDbScanNetworks[addedNetwork.SSID];

                                    // Hidden-SSID profiles are exempt because a hidden network
                                    // need not appear in a scan. Counting them as gone would force
                                    // a rebuild on every tick.
                                    if (!profile.HiddenSSID &&
                                        !scanNetworks.ContainsMatch(profile.SSID))
                                    {
                                        Connect.Log(string.Format("SCAN: {0} has disappeared from the scan list matching {1}.", addedNetwork, profile));
                                        changed = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // Save the current scan list.
                        this.previousScanList = scanNetworks;
                    }
                    catch (Exception e)
                    {
                        Exception thisException = e;
                        do
                        {
                            Connect.Log(string.Format("SCAN: Unable to poll scan list: {0} {1}", thisException.Message, thisException.StackTrace));
                            thisException = thisException.InnerException;
                        } while (thisException != null);
                        // We could not find any networks, and we should do a single-shot attempt. We need to do that here, because the
                        // NetworkStateObserver will not fire any new events now.
                        if (this.connection.SingleShotRequested)
                        {
                            this.connection.SingleShotRequested = false;
                            this.connection.TryConnect();
                        }
                    }

                    // Check for expired tried profiles, but only if there are not changes needed and we are not
                    // connected. Keep the tried list live when connected so that if connection fails late the
                    // profiles which were being tried will not be retried.
                    if (!changed)
                    {
                        Connect.Log("SCAN: Checking tried list.");
                        DateTime now = DateTime.Now;
                        foreach (WirelessNetworkProfile triedNetwork in this.triedNetworks)
                        {
                            if (triedNetwork.RetryTime < now)
                            {
                                Connect.Log("SCAN: Expired profile found.");
                                changed = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        Connect.Log("SCAN: Not checking tried list.");
                    }
                    // Connected is read again because the state may have changed while the scan
                    // list was being processed.
                    if (changed && !this.supplicantManager.Connected)
                    {
                        Connect.Log("SCAN: Preferred list rebuild required and not connected.");
                        this.RebuildPreferredList(false, false);
                    }
                    else
                    {
                        Connect.Log("SCAN: Not rebuilding preferred list.");
                    }
                }
                else
                {
                    Connect.Log("SCAN: Doing nothing.");
                    if (this.notThisScan)
                    {
                        this.notThisScan = false;
                    }
                }

                Monitor.Exit(this.networksSyncRoot);
            }
        }

        private void PurgePreferredList(ProfileList networksToAdd)
        {
            if (this.supplicantManager != null)
            {
                Connect.Log("PURGE: Purging preferred list.");

                try
                {              
                    ProfileList preferredNetworks = this.supplicantManager.GetPreferredList();
                
                    SSID connectedSSID = this.supplicantManager.ConnectedSSID;
                    if (connectedSSID == null || connectedSSID.Empty)
                    {
                        Connect.Log(string.Format("PURGE: Not connected"));
                    }
                    else
                    {
                        Connect.Log(string.Format("PURGE: Connected to {0}.", connectedSSID));
                    }
                    
                    List<SSID> removedSSIDs = new List<SSID>();
                    ProfileList removedNetworks = new ProfileList();
                    
                    // Iterate through the preferred list, making sure that each entry is also in the previous set of added networks.
                    foreach (WirelessNetworkProfile preferredNetwork in preferredNetworks)
                    {
                        Connect.Log(string.Format("PURGE: Checking {0} from preferred list.", preferredNetwork));
                        WirelessNetworkProfile inDBprofile = null, added = null, toAdd = null;
						// A preferred entry with any database profile is left alone. The continue
						// also skips the added and to-add handling below, so such an entry is
						// never taken out of addedNetworks here.
						ProfileList inDBset = DB.FindProfiles(preferredNetwork.SSID);
						if (inDBset.Count > 0)
						{
							// Treat any profiles in the database as added, to ensure that they are not removed.
							foreach (WirelessNetworkProfile addedIDB in inDBset)
							{
								Connect.Log(string.Format("PURGE: {0}{1} found in profile list - do not purge!", preferredNetwork, FormatBooleanList(addedIDB.Personal, "personal")));
								// do not modify the addedIDB
							}
							continue;
						}
                        if (this.addedNetworks.ContainsMatch(preferredNetwork.SSID))
                        {
                            added = this.addedNetworks[preferredNetwork.SSID];
                            Connect.Log(string.Format("PURGE: {0}{1} found in added list.", preferredNetwork, FormatBooleanList(added.Personal, "personal")));
                        }
                        if (networksToAdd != null && networksToAdd.ContainsMatch(preferredNetwork.SSID))
                        {
                            toAdd = networksToAdd[preferredNetwork.SSID];
                            Connect.Log(string.Format("PURGE: {0}{1} found in to-add list.", preferredNetwork, FormatBooleanList(toAdd.Personal, "personal")));
                        }
                        try
                        {
                            if (added != null)
                            {
                                // Remove the network if it is not the connected network OR (it is the connected network AND the TryNewLocations setting is off AND it was matched as "any") 
                                if (!preferredNetwork.SSID.Equals(connectedSSID) || (!Settings.TryNewLocations && added.MatchedAny))
                                {
                                    Connect.Log(string.Format("PURGE: Removing {0} from preferred and added lists.", preferredNetwork.SSID));
                                    removedSSIDs.Add(preferredNetwork.SSID);
                                    removedNetworks.Add(preferredNetwork);
    
                                    this.addedNetworks.Remove(preferredNetwork);
                                }
                                else
                                {
                                    Connect.Log("PURGE: Connected and not purging \"any\".");
                                }
                            }
                            else if (toAdd != null)
                            {
                                Connect.Log(string.Format("PURGE: Removing {0} from preferred list.", preferredNetwork.SSID));
                                removedSSIDs.Add(preferredNetwork.SSID);
                                removedNetworks.Add(preferredNetwork);
                            }
                        }
                        catch (Exception e)
                        {
                            Connect.Log(string.Format("PURGE: Error while processing {0}:  {1}", preferredNetwork, e.Message));
                        }
                    }
                    
                    try
                    {
                        Connect.Log(string.Format("PURGE: (BUG22091) Not purging networks from supplicant: {0}", removedNetworks.ToString(true)));
                    }
                    catch (Exception e)
                    {
                        Connect.Log(string.Format("PURGE: Error while removing SSID list: {0}", e.Message));
                    }
                    
                    try
                    {
                        // If this re-read fails, the list read at the start is used for the
                        // reconciliation below.
                        preferredNetworks = this.supplicantManager.GetPreferredList();
                    }
                    catch (Exception e)
                    {
                        Connect.Log(string.Format("PURGE: Unable to get preferred list for added list purge: {0}", e.Message));
                    }

                    // Updating the added networks list as well to make sure that any remaining added network can actually be
                    // found in the preferred network list.
                    
                    List<SSID> keySSIDs = new List<SSID>();
                    
                    // Removals are collected first so addedNetworks is not changed while it is
                    // being enumerated.
                    foreach (WirelessNetworkProfile added in this.addedNetworks)
                    {
                        if (!preferredNetworks.ContainsMatch(added.SSID))
                        {
                            Connect.Log(string.Format("PURGE: {0} no longer in preferred list. Removing from added.", added));
                            keySSIDs.Add(added.SSID);
                        }
                    }
                    
                    foreach (SSID ssid in keySSIDs)
                    {
                        this.addedNetworks.Remove(ssid);
                    }

                    // Saved only when the whole purge got this far. An earlier exception leaves
                    // the stored list as it was.
                    this.profileStore.SaveAddedNetworks(this.addedNetworks);
                }
                catch (Exception e)
                {
                    Connect.Log(string.Format("PURGE: Unable to purge preferred list:  {0}", e.Message));
                }            
            }
        }

        /// <summary>
        /// True only for an SSID in the added list whose profile was matched through a fully wild
        /// database profile.
        /// </summary>
        public bool SSIDWasProvisionedAsAny(SSID ssid)
        {
            return this.addedNetworks.ContainsMatch(ssid) && this.addedNetworks[ssid].MatchedAny;
        }
        
        public void SelectNetwork(SSID failedSSID)
        {
            lock (this.networksSyncRoot)
            {
                if (this.supplicantManager != null)
                {
                    Connect.Log("SELECT: Selecting network.");

                    // A null failedSSID skips the disconnect and tried-list handling and goes
                    // straight to the visibility check.
                    if (failedSSID == null)
                    {
                        Connect.Log("SELECT: No failed SSID.");
                    }
                    else
                    {
                        Connect.Log(string.Format("SELECT: Failed SSID: {0}", failedSSID));
                        // Now connect to the next in the list.
                        SSID connectedSSID = this.supplicantManager.ConnectedSSID;
                        
                        if (connectedSSID == null || connectedSSID.Empty)
                        {
                            Connect.Log("SELECT: No connected SSID.");
                        }
                        else
                        {
                            Connect.Log(string.Format("SELECT: Connected SSID: {0}", connectedSSID));

                            // If the failed profile is the current connection, we have to do some more work.
                            if (connectedSSID.Equals(failedSSID))
                            {
                                Connect.Log(string.Format("SELECT: Disconnecting from {0}.", connectedSSID));

                                try
                                {
                                    this.supplicantManager.Disconnect();
                                }
                                catch (Exception e)
                                {
                                    Connect.Log(string.Format("SELECT: Unable to disconnect from {0}:  {1}", connectedSSID, e.Message));
                                }

                                // Makes the next polling tick skip. The disconnect and the list
                                // changes below should not be read as a scan change straight away.
                                this.notThisScan = true;

                                // First, disconnect from the failed profile.   
                                Connect.Log(string.Format("SELECT: Removing {0} and adding to tried list.", connectedSSID));

                                try
                                {
                                    // Remove the failed profile from the added list and place in the tried list
                                    if (this.addedNetworks.ContainsMatch(connectedSSID))
                                    {
                                        WirelessNetworkProfile profile = this.addedNetworks[connectedSSID];
                                        this.addedNetworks.Remove(connectedSSID);
                                        // Saved immediately, so the persisted added list no longer
                                        // holds the failed network even if a later step fails. The
                                        // tried list is kept in memory only.
                                        this.profileStore.SaveAddedNetworks(this.addedNetworks);

                                        // Next, add the failed profile to the list of tried networks, so that it will not be chosen as
                                        // the next preferred network. Add the network to the tried list and update the retry time for the
                                        // tried network.
                                        profile.RetryTime = DateTime.Now + Settings.ProfileRetryDelay;
                                        this.triedNetworks.Add(profile);
                                        Connect.Log(string.Format("SELECT: Removing {0} from added and moving to tried", profile));
                                        Connect.Log(string.Format("SELECT: addedNetworks: " + this.addedNetworks.ToString(true)));
                                        Connect.Log(string.Format("SELECT: triedNetworks: " + this.triedNetworks.ToString(true)));
                                    }

                                    Connect.Log(string.Format("SELECT: (BUG22091) Not removing from supplicant: {0}", connectedSSID));
                                }
                                catch (Exception e)
                                {
                                    Connect.Log(string.Format("SELECT: Unable to remove {0} from preferred list:  {1}", connectedSSID, e.Message));
                                }
                            }
                            else
                            {
                                Connect.Log("SELECT: Not disconnecting.");
                            }
                        }
                    }

                    // Removing the failed network may have left no visible added network. In that
                    // case a pending single-shot connect is made before the rebuild.
                    if (this.addedNetworks.VisibleCount == 0 && !this.supplicantManager.Connected)
                    {
                        Connect.Log("SELECT: no visible networks left and not connected");
                        if (this.connection.SingleShotRequested)
                        {
                            this.connection.SingleShotRequested = false;
                            this.connection.TryConnect();
                        }
                        this.RebuildPreferredList(false, false);
                    }
                    else
                    {
                        Connect.Log("SELECT: Not rebuilding preferred list.");
                    }
                }
            }
        }
        
        /// <summary>
        /// The method takes no lock itself. Callers that must exclude the polling timer hold
        /// networksSyncRoot around the call.
        /// </summary>
        public void RebuildPreferredList(bool evenIfConnected, bool allPersonalNetworksOnly)
        {
            Connect.Log("REBUILD begin");
            try
            {
                // Get the required information.
                ProfileList scanListNetworks = this.supplicantManager.GetScanList();
                ProfileList preferredNetworks = this.supplicantManager.GetPreferredList();
            
                Connect.Log("REBUILD: scanListNetworks: " + scanListNetworks.ToString(true));
                Connect.Log("REBUILD: preferredNetworks: " + preferredNetworks.ToString(true));

                String rebuildReasonLogContents = "REBUILD: Rebuilding preferred list{0}.";
 
                // Report conditions
                Connect.Log(string.Format(rebuildReasonLogContents,
                                          FormatBooleanList(evenIfConnected, "even if connected",
                                                            allPersonalNetworksOnly, "all personal networks only")));

                // Attempt to purge the previously tried list, if no new networks can be given to supplicant.
                try
                {
                    // Runs before matching, so expired tried entries can be offered again in this
                    // same rebuild. It is a no-op while any added network is visible.
                    PurgeTriedList();
                }
                catch (Exception e)
                {
                    Connect.Log(string.Format("REBUILD: Unable to purge tried list.  {0}", e.Message));
                }

                ProfileList prioritizedNetworks = new ProfileList();
            
                // When allPersonalNetworksOnly is true, no scan network is matched at all.
                // prioritizedNetworks stays empty and the rebuild only purges. The disable handler
                // and Dispose rely on this.
                if (!allPersonalNetworksOnly) {
                    // Support all matching

                    ProfileList fullyMatchingScanList = DB.FindProfiles(scanListNetworks);
                    Connect.Log("REBUILD: Scan list matches in DB: " + fullyMatchingScanList.ToString(true));
                
                    // Go through scan list networks to figure out which of our known networks are there.
                    foreach (WirelessNetworkProfile scanNetwork in scanListNetworks)
                    {
                        Connect.Log(string.Format("REBUILD: Checking {0} (security = {1}, signal = {2}dbm) from scan list.", scanNetwork, scanNetwork.Security, scanNetwork.SignalStrength));
                        bool matches = false;
                        if (fullyMatchingScanList.ContainsMatch(scanNetwork.SSID))
                        {
                            WirelessNetworkProfile fullyMatchingScanProfile = fullyMatchingScanList[scanNetwork.SSID];
                            Connect.Log(string.Format("REBUILD: Matches {0}{1} (security = {2}) in profile list.",
                                                      FormatBooleanList(fullyMatchingScanProfile.Personal, "personal", fullyMatchingScanProfile.HiddenSSID, "hidden"), fullyMatchingScanProfile, fullyMatchingScanProfile.Security));

                            bool matchesProfilePersonalIDB = fullyMatchingScanList.ContainsMatch(scanNetwork.SSID, false);

                            // if we are not using the easy wifi network, don't add personal networks from the DB
                            // if we are not trying any network, don't add non-personal networks from the DB.
                            if ((Settings.UseTheEasyWiFiNetwork && matchesProfilePersonalIDB) || (Settings.TryNewLocations && !matchesProfilePersonalIDB))
                            {
                                // Compare only the bare security type, not the encryption (the supplicant will select the correct cipher).
                                if (scanNetwork.Security.FindBestMatch(fullyMatchingScanProfile.Security) != Security.Type.Unspecified)
                                {
                                    Connect.Log("REBUILD: Security matches.");
                                    matches = true;

                                    // Only touch the variables which need to be changed.  Never write over non-dynamic variables
                                    // (such as the SSID or supplicant specific network ID).
                                    if (fullyMatchingScanProfile.SSID.FullyWild)
                                    {
                                        scanNetwork.MatchedAny = true;
                                    }

                                    // These copy the database values onto the scan profile.
                                    // Priority here affects the sort below only if the profile
                                    // type's comparison uses it.
                                    scanNetwork.HiddenSSID = fullyMatchingScanProfile.HiddenSSID;
                                    scanNetwork.Personal = fullyMatchingScanProfile.Personal;
                                    scanNetwork.Priority = fullyMatchingScanProfile.Priority;
                                    scanNetwork.Key = fullyMatchingScanProfile.Key;
                                    
                                    // The database profile and the security seen in the scan are
                                    // passed in, so the stored profile's set can be narrowed to
                                    // what the network offers.
                                    UpdateWPASettings(fullyMatchingScanProfile, scanNetwork.Security);
                                }
                                else
                                {
                                    Connect.Log("REBUILD: Security doesn't match.");
                                }
                            }
                            else
                            {
                                Connect.Log(string.Format("REBUILD: UseTheEasyWiFiNetwork?{0} TryNewLocations?{1} Do not add:{2}", Settings.UseTheEasyWiFiNetwork, Settings.TryNewLocations, fullyMatchingScanProfile.ToString(true)));
                            }
                        }
                    
                        if (matches)
                        {
                            // Any tried-list entry blocks the network, whatever its retry time.
                            // Only PurgeTriedList removes entries, and it does so only when no
                            // added network is visible.
                            if (!this.triedNetworks.ContainsMatch(scanNetwork.SSID))
                            {
                                // Do not allow fully wild profiles from the DB into the supplicant, UNLESS the profile has already 
                                // been added to the supplicant.
                                if (fullyMatchingScanList.ContainsMatch(scanNetwork.SSID, false) || !preferredNetworks.Contains(scanNetwork) || addedNetworks.Contains(scanNetwork))
                                {
                                    Connect.Log(string.Format("REBUILD: Adding {0} from scan to to-add list", scanNetwork));
                                    prioritizedNetworks.Add(scanNetwork);
                                }
                                else
                                {
                                    Connect.Log(string.Format("REBUILD: {0} from fully wild profile found in preferred list; Not adding.", scanNetwork));
                                }
                            }
                            else
                            {
                                Connect.Log(string.Format("REBUILD: {0} found in tried list; Not adding.", scanNetwork));
                            }
                        }
                    }
                }
                // Sort the list
                List<WirelessNetworkProfile> prioritizedProfiles = new List<WirelessNetworkProfile>(prioritizedNetworks);
                // List<T>.Sort uses the profile type's own comparison. The sort is not stable, so
                // equal entries may change order.
                prioritizedProfiles.Sort();
            
                Connect.Log("REBUILD: prioritizedProfiles: ");
                foreach (WirelessNetworkProfile profile in prioritizedProfiles)
                {
                    Connect.Log(profile.ToString(true));
                }

                // Matching above runs and changes the scan profiles even when connected. Only the
                // purge and the supplicant update are held back.
                if (evenIfConnected || !this.supplicantManager.Connected)
                {
                    // Purge runs before the new profiles go into addedNetworks. The purge drops
                    // every non-connected addedNetworks entry it meets in the preferred list, so
                    // adding first would strip the new entries straight away.
                    PurgePreferredList(prioritizedNetworks);
                
                    // Refresh the preferred network list after purging
                    preferredNetworks = this.supplicantManager.GetPreferredList();
                    Connect.Log("REBUILD: preferredNetworks (After purge): " + preferredNetworks.ToString(true));

                    // Put those networks in the "added" list (to be removed shortly).
                    foreach (WirelessNetworkProfile profile in prioritizedProfiles)
                    {
                        this.addedNetworks.Add(profile);
                    }
                
                    Connect.Log("REBUILD: addedNetworks: " + this.addedNetworks.ToString(true));

                    // Save the added networks list.
                    this.profileStore.SaveAddedNetworks(this.addedNetworks);

                    // Determine the list of networks to add.
                    List<WirelessNetworkProfile> profilesToAdd = new List<WirelessNetworkProfile>();
                
                    // Check each network to see if it is already in the preferred list. This avoids
                    // unnecessary changes to the preferred list.
                    foreach (WirelessNetworkProfile addedNetwork in prioritizedProfiles)
                    {
                        // Only SSIDs missing from the preferred list are sent. Entries already
                        // there keep their supplicant-side parameters.
                        if (!preferredNetworks.ContainsMatch(addedNetwork.SSID))
                        {
                            Connect.Log(string.Format("REBUILD: Adding {0} to preferred list.", addedNetwork));
                            profilesToAdd.Add(addedNetwork);
                        }
                    }
                
                    try
                    {
                        Connect.Log("REBUILD: prioritizedBatchedProfiles: ");
                        foreach (WirelessNetworkProfile profile in profilesToAdd)
                        {
                            Connect.Log(profile.ToString(true));
                        }

                        // If this throws, addedNetworks has already been saved with profiles the
                        // supplicant never received. The next purge's reconciliation against the
                        // preferred list removes them.
                        this.supplicantManager.AddToPreferredList(profilesToAdd);
                    }
                    catch (Exception e)
                    {
                        Connect.Log(string.Format("REBUILD: Unable to add to preferred list:  {0}", e.Message));
                    }

                    // Prevent rebuild of preferred list following purge during scan list polling
                    notThisScan = true;

                    // Log a note that we are done adding/removing with the supplicant.
                    Connect.Log("REBUILD: Preferred list rebuild complete.");
                }
                else
                {
                    Connect.Log("REBUILD: Not rebuilding due to connected status.");
                }
            }
                catch (Exception e)
            {
                Exception thisException = e;
                do
                {
                    Connect.Log(string.Format("REBUILD: Unable to rebuild preferred list: {0} {1}", thisException.Message, thisException.StackTrace));
                    thisException = thisException.InnerException;
                } while (thisException != null);
            }
            finally
            {
                Connect.Log(string.Format("REBUILD: End"));
            }
        }

        /// <summary>
        /// fix security settings after the upgrade to wpapsk or pure wpa
        /// protocol if found in the profile db.
        /// The supplicant is unable to determine whether a profile is GTC or
        /// open, only OPEN or GTC.  What appears to be happening is that
        /// supplicant sees a WPA with no cypher, and glibly fills in cyphers for
        /// WPA.  However, this profile is actually open.
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="correctSecurity"></param>
        private void UpdateWPASettings( WirelessNetworkProfile profile , Security correctSecurity)
        {
            // Narrows the security set only when both sides allow WPA2 and their supported types
            // differ. For example, a profile allowing WPA and WPA2 and a network offering only
            // WPA2 leave a single type, the one FindBestMatch picks.
            Security currentSecurity = profile.Security;
            // make sure the profile allows both WPA and WPA2 before changing the 
            // profile's security type settings.
            if ( ( currentSecurity.Contains( Security.Type.WPA2 ) )
                   && ( correctSecurity.Contains( Security.Type.WPA2 ) )
                   && ( currentSecurity.SupportedTypes != correctSecurity.SupportedTypes ) )
                { 
                    Security.Type newType = currentSecurity.FindBestMatch( correctSecurity );
                    currentSecurity.Clear();
                    currentSecurity.Add( newType );

                    Connect.Log( string.Format( "WPA: Adjusting {0} security to ({1})." , 
                                                     profile , currentSecurity ) );
                }
         }


        private void PurgeTriedList()
        {
            // While any added network is visible, tried entries are kept, so a failed network is
            // not retried over one that still works.
            if (this.addedNetworks.VisibleCount > 0)
            {
                Connect.Log("PURGE: Added list contains visible networks. Not purging tried list.");
                return;
            }
            Connect.Log("PURGE: Purging tried list.");
            
            DateTime now = DateTime.Now;
            // This does not use the public interface of the tried list because this can be a destructive
            // process; we want to do non-destructive reads to avoid remove recursion.
            ProfileList expiredProfiles = new ProfileList();
            foreach (WirelessNetworkProfile triedNetwork in this.triedNetworks)
            {
                // The comparison is strict: an entry whose RetryTime equals now is kept until the
                // next purge.
                if (triedNetwork.RetryTime < now)
                {
                    expiredProfiles.Add(triedNetwork);
                }
            }
            
            foreach (WirelessNetworkProfile expiredProfile in expiredProfiles)
            {
                Connect.Log(string.Format("PURGE: Removing {0} from tried list.", expiredProfile));
                this.triedNetworks.Remove(expiredProfile.SSID);
            }
        }


        // Use C# destructor syntax for finalization code.
        ~NetworkSelector()
        {
            // Simply call Dispose(false).
            Dispose (false);
        }

        public void Dispose()
        {
            Dispose (true);
        }

        /// <summary>
        /// Only the explicit Dispose path rebuilds. From the finalizer, other managed objects may
        /// already be finalized and must not be used.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing) {
                if (this.scanListPollingTimer != null)
                {
                    this.scanListPollingTimer.Dispose();
                }
                Settings.CanMatchAnyChangedEvent -= new Settings.SettingChangedDelegate(this.HandleCanMatchAnyChangedEvent);
                Settings.EnabledChangedEvent -= new Settings.SettingChangedDelegate(this.HandleEnabledChangedEvent);
                Settings.UseEasyWiFiChangedEvent -= new Settings.SettingChangedDelegate(this.HandleUseEasyWiFiChangedEvent);
                // This purges added networks even when connected. RebuildPreferredList handles its
                // own exceptions, so SuppressFinalize is still reached.
                this.RebuildPreferredList(true, true);
                GC.SuppressFinalize (this);
            }
        }

        private string FormatBooleanList(params object[] booleanAndStringList)
        {
            // first stays true until the first label is written. It decides between the opening "
            // (" and ", ", and whether a closing ")" is needed.
            Boolean first = true;
            StringBuilder sb = new StringBuilder();
            try
            {
                for (int i = 0; i < booleanAndStringList.Length; i++)
                {
                    // Arguments come in (bool, label) pairs. The extra i++ moves from the flag to
                    // its label. For example, (true, "a", false, "b", true, "c") gives " (a, c)",
                    // and all-false gives "".
                    Boolean append = (Boolean)booleanAndStringList[i++];
                    if (append)
                    {
                        if (first)
                        {
                            sb.Append(" (");
                            first = false;
                        }
                        else
                        {
                            sb.Append(", ");
                        }
                        sb.Append(booleanAndStringList[i]);
                    }
                }

                if (!first)
                {
                    sb.Append(")");
                }
            }
            catch
            {
                // An odd argument count or a non-bool flag ends up here instead of throwing.
                return "Error formatting boolean list.";
            }
            return sb.ToString();
        }
    }
}
