/*
 * Public entry point for profile lookups against the SQLite profile store. Each lookup takes the
 * lock InternalDB.Sync, calls InternalDB's query methods, and releases the lock in a finally
 * block. The shared SQLite command must not be used by two threads at once, which is why every
 * call goes through that lock. Monitor.TryEnter is called without a timeout, so a lookup made
 * while another thread holds the lock fails at once with an exception. Any failure inside the lock
 * is rethrown wrapped, with the original exception kept as the inner exception.
 */
using System;
using System.IO;
using System.Threading;
using Normero.Networking;

namespace Normero.ProfileHandling
{
    public class DB
    {
        readonly static String subfolderName = "Normero";
        public const String FileName = "profile.db";
        public static String FullPathFileName
        {
            get
            {
                // This builds the same Normero folder that ConfigStore creates; the database open
                // relies on that folder already existing.
                return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), DB.subfolderName) + Path.DirectorySeparatorChar + DB.FileName;
            }
        }
        /// <summary>
        /// Exact names are looked up first. Each name without an exact result is then searched
        /// among the wildcard patterns. Wildcard hits are added after the exact ones, so exact
        /// matches come first.
        /// </summary>
        public static ProfileList FindProfiles(ProfileList queryList)
        {
            ProfileList profileList = new ProfileList(true);
            // Monitor is re-entrant, so a thread that already holds Sync gets in again; only a
            // different holder makes this return false.
            if (Monitor.TryEnter(InternalDB.Sync))
            {
                try
                {
                    // Level 6 is above Logger's threshold of 4, so this line is not output at
                    // present.
                    Logger.Do(6, "queryList:" + queryList.ToString(true));
                    // non-wildcards
                    profileList = InternalDB.FindNetworks(queryList);

                    // wildcards
                    ProfileList wildcardProfileList = new ProfileList(true);
                    foreach (Normero.SupplicantManagement.WirelessNetworkProfile wnp in queryList)
                    {
                        // A wildcard lookup runs only for query names that ContainsMatch does not
                        // find among the exact results.
                        if (!profileList.ContainsMatch(wnp.SSID, false))
                        {
                            // The name is lowercased to match the stored lowercase ssid values;
                            // the wildcard query has LIMIT 1, so each name adds at most its single
                            // highest-priority pattern.
                            ProfileList _wildcardProfileList = InternalDB.FindNetworksWildcard(wnp.SSID.ToEncodedString().ToLower());
                            foreach (Normero.SupplicantManagement.WirelessNetworkProfile netProf in _wildcardProfileList)
                            {
                                wildcardProfileList.Add(netProf);
                            }
                        }
                    }

                    // Wildcard hits are gathered in a separate list first, so the ContainsMatch
                    // checks above only ever see the exact results.
                    foreach (Normero.SupplicantManagement.WirelessNetworkProfile netProf in wildcardProfileList)
                    {
                        profileList.Add(netProf);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Exception while having lock on SQLite profile DB.", ex);
                }
                finally
                {
                    // The lock is released here on both success and failure, so a throwing query
                    // does not leave Sync held.
                    Monitor.Exit(InternalDB.Sync);
                }
            }
            else
            {
                throw new Exception("Unable to acquire lock on SQLite profile DB.");
            }
            return profileList;
        }

        /// <summary>
        /// The SSID's Wild flag chooses between the pattern lookup and the exact lookup; both use
        /// the lowercased encoded name.
        /// </summary>
        public static ProfileList FindProfiles(SSID ssid)
        {
            ProfileList retList = new ProfileList(true);
            if (Monitor.TryEnter(InternalDB.Sync))
            {
                try
                {
                    if (ssid.Wild)
                    {
                        retList = InternalDB.FindNetworksWildcard(ssid.ToEncodedString().ToLower());
                    }
                    else
                    {
                        retList = InternalDB.FindNetworks(ssid.ToEncodedString().ToLower());
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Exception while having lock on SQLite profile DB.", ex);
                }
                finally
                {
                    Monitor.Exit(InternalDB.Sync);
                }
            }
            else
            {
                throw new Exception("Unable to acquire lock on SQLite profile DB.");
            }
            return retList;
        }
    }
}
