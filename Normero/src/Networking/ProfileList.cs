/*
 * Stores wireless network profiles in two places by SSID kind: literal SSIDs go into a dictionary
 * keyed on SSID equality, and wildcard SSIDs go into a list that is searched in order. The
 * two-argument indexer is the single lookup path that ContainsMatch and Contains build on. It
 * tries an exact dictionary hit first, then the first wild prefix match, and last a shared
 * catch-all profile if both the list and the TryNewLocations setting allow it. Add and the Remove
 * overloads keep a running count of profiles not marked hidden, and the nested enumerator walks
 * the dictionary values and then the wild list. Because the wild search returns the first hit,
 * calling SortWildProfiles after adding puts longer prefixes first.
 */
using System;
using System.Collections.Generic;

using Normero.Networking;
using Normero.SupplicantManagement;
using Normero.Utilities;

// ..Networking...........................................................................
namespace Normero.Networking
{//ns
    /// <summary>
    /// Keeps a list of profiles that can sort themselves by priority.
    /// </summary>
    public class ProfileList : ICollection<WirelessNetworkProfile>
    {//cl

        #region Fields

        /// <summary>
        /// Keys compare through SSID.Equals, so two literal SSIDs with the same bytes share one
        /// entry, and a later Add replaces the earlier profile.
        /// </summary>
        private Dictionary<SSID, WirelessNetworkProfile> nonWildProfiles = new Dictionary<SSID, WirelessNetworkProfile>();
        /// <summary>
        /// May hold several profiles with the same wildcard SSID; list order decides which one a
        /// lookup returns.
        /// </summary>
        private List<WirelessNetworkProfile> wildProfiles = new List<WirelessNetworkProfile>();

        /// <summary>
        /// Counts profiles whose HiddenSSID is false, as tracked by Add and Remove; Clear resets
        /// it.
        /// </summary>
        private int visibleCount = 0;

        // see if at least one profile should match "don't care"
        private bool canMatchAny;        
        
        #endregion

        //--------------------------------------------------------------------------------
        public ICollection<WirelessNetworkProfile> NonWildProfiles
        {//prop

            get { return nonWildProfiles.Values; }
        }//prop


        //--------------------------------------------------------------------------------
        public int VisibleCount
        {//prop

            get { return this.visibleCount; }
        }//prop


        /// <summary>
        /// One instance shared by every ProfileList: an empty wildcard SSID with open security and
        /// priority 0, returned by lookups when catch-all matching is on. Changes made to it
        /// through any list's result are seen by all lists.
        /// </summary>
        static private WirelessNetworkProfile fullyWildProfile;

        static ProfileList()
        {// cctor

            fullyWildProfile = new WirelessNetworkProfile();
            fullyWildProfile.SSID = new SSID(new byte[0], true);
            fullyWildProfile.Security.Add(Security.Type.None);
            fullyWildProfile.Priority = 0;
        }//cctor
        

        //--------------------------------------------------------------------------------
        public ProfileList()
        {//constructor
            this.canMatchAny = false;
        }//constructor


        //--------------------------------------------------------------------------------
        public ProfileList(bool canMatchAny)
        {// constructor
            this.canMatchAny = canMatchAny;
        }//constructor

        
        //--------------------------------------------------------------------------------
        public bool ContainsMatch(SSID ssid)
        {//method

            // && binds tighter than ||, so this reads as (TryNewLocations and canMatchAny) or an
            // indexer hit; when the first part holds, the indexer is not called.
            return Settings.TryNewLocations && this.canMatchAny || this[ssid] != null;
        }//method



        //--------------------------------------------------------------------------------
        public bool ContainsMatch(SSID ssid, bool canMatchAny)
        {//method

            // Same shape as the one-argument form, but the caller's canMatchAny can switch off the
            // catch-all both here and in the indexer. Example: with canMatchAny false, only a
            // literal or wild-prefix profile counts.
            return canMatchAny && this.canMatchAny && Settings.TryNewLocations || this[ssid, canMatchAny] != null;
        }//method


        //--------------------------------------------------------------------------------
        public WirelessNetworkProfile this[SSID ssid]
        {//indexer

            get { return this[ssid, true]; }           
        }//indexer



        //--------------------------------------------------------------------------------
        /// <summary>
        /// This searches the entire list of profiles for a case-sensitive SSID match, literal or wild.
        /// The non-wild profile dictionary is searched first, then the wild list is iterated.
        /// </summary>
        public WirelessNetworkProfile this[SSID ssid, bool canMatchAny]
        {
            get
            {//prop 
                // A wild query never hits here, because SSID.Equals requires both sides to share
                // wildness and only literal SSIDs are stored as keys. A null ssid makes
                // ContainsKey throw.
                if (nonWildProfiles.ContainsKey(ssid))
                {
                    return nonWildProfiles[ssid];
                }

                foreach (WirelessNetworkProfile profile in wildProfiles)
                {
                    // The stored wild SSID acts as the prefix pattern, and passing false skips
                    // fully wild profiles so an empty wildcard entry cannot take every query.
                    // Example: with "Cafe%" listed before "Ca%", the query "CafeNet" returns the
                    // "Cafe%" profile.
                    if (ssid.Matches(profile.SSID, false))
                    {
                        return profile;
                    }
                }

                // All three conditions must hold: the caller's flag, the list's own flag from its
                // constructor, and the TryNewLocations setting.
                if (canMatchAny && this.canMatchAny && Settings.TryNewLocations)
                {// is new well discovered?
                    return fullyWildProfile;
                }

                return null;
            }//prop
        }
        

        //--------------------------------------------------------------------------------
        public void Add(WirelessNetworkProfile profile)
        {
            // Comparing Count before and after shows whether the add grew the list; replacing an
            // existing literal SSID leaves Count unchanged, so the visible count does not rise.
            int oldCount = Count;

            SSID ssid = profile.SSID;

            if (ssid.Wild)
            {
                // Appended at the end with no re-sorting.
                this.wildProfiles.Add(profile);
            }
            else
            {
                this.nonWildProfiles[ssid] = profile;
            }

            if ((oldCount < this.Count) && !profile.HiddenSSID)
            {
                ++this.visibleCount;
            }
        }//method


        //--------------------------------------------------------------------------------
        public void Clear()
        {//method
            this.nonWildProfiles.Clear();
            this.wildProfiles.Clear();
            this.visibleCount = 0;
        }//method


        //--------------------------------------------------------------------------------
        public bool Contains(WirelessNetworkProfile profile)
        {//method

            // Matches by SSID rather than by profile reference, and also returns true whenever
            // catch-all matching applies, so it can be true for a profile that was never added.
            return this.ContainsMatch(profile.SSID);
        }//method


        //--------------------------------------------------------------------------------
        public void CopyTo(WirelessNetworkProfile[] array, int arrayIndex)
        {//method
            // copy the pointers to the profiles
            foreach (WirelessNetworkProfile profile in nonWildProfiles.Values)
            {
                // Writes Count entries from arrayIndex on, literal profiles first and then wild
                // ones, in enumeration order; an array without room throws
                // IndexOutOfRangeException.
                array[arrayIndex++] = profile;
            }

            foreach (WirelessNetworkProfile profile in wildProfiles)
            {
                array[arrayIndex++] = profile;
            }
        }//method


        public int Count
        {//prop
            get 
            {
                return (this.nonWildProfiles.Count + this.wildProfiles.Count);
            }//prop
        }//prop


        public bool IsReadOnly
        {//prop
            get { return false; }
        }//prop


        //--------------------------------------------------------------------------------
        public bool Remove(SSID ssid)
        {//method 

            WirelessNetworkProfile existing;
            // Only literal SSIDs are dictionary keys, so a wild ssid always returns false here;
            // wild entries are removed through Remove(profile).
            if (!nonWildProfiles.TryGetValue(ssid, out existing))
            {
                return false;
            }

            // Only a visible profile lowers the visible count.
            bool isVisible = !existing.HiddenSSID;
            bool removed = this.nonWildProfiles.Remove(ssid);

            // Decrements only when an entry was actually dropped and it was not hidden, which
            // mirrors the condition in Add.
            if (isVisible && removed)
            {
                --this.visibleCount;
            }

            return removed;
        }//method


        //--------------------------------------------------------------------------------
        public bool Remove(WirelessNetworkProfile profile)
        {//method 

            SSID ssid = profile.SSID;
            // Wild profiles are removed from the list by object identity, since
            // WirelessNetworkProfile keeps the default Equals. A literal profile is removed by
            // SSID, which drops whatever profile is stored under that SSID.
            if (ssid.Wild)
            {
                // Removing a visible wild profile lowers the visible count.
                bool removed = this.wildProfiles.Remove(profile);
                if (removed && !profile.HiddenSSID)
                {
                    --this.visibleCount;
                }
                return removed;
            }

            return this.Remove(ssid);
        }//method


        //--------------------------------------------------------------------------------
        public IEnumerator<WirelessNetworkProfile> GetEnumerator()
        {//method

            return new Enumerator(this.nonWildProfiles.Values, this.wildProfiles);
        }//method


        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {//method

            return new Enumerator(this.nonWildProfiles.Values, this.wildProfiles);
        }//method


        /// <summary>
        /// Chains two enumerators: it starts on the dictionary values and, the first time those run
        /// out, switches to the wild list for good. Changing the ProfileList during enumeration
        /// invalidates the inner enumerators, as with any Dictionary or List.
        /// </summary>
        private class Enumerator : IEnumerator<WirelessNetworkProfile>
        {//cl

            IEnumerator<WirelessNetworkProfile> nonWildEnumerator;
            IEnumerator<WirelessNetworkProfile> wildEnumerator;
            IEnumerator<WirelessNetworkProfile> enumerator;
            private bool onWildCollection;

            public Enumerator(ICollection<WirelessNetworkProfile> nonWildProfiles, ICollection<WirelessNetworkProfile> wildProfiles)
            {//constructor

                this.nonWildEnumerator = nonWildProfiles.GetEnumerator();
                this.wildEnumerator = wildProfiles.GetEnumerator();
                enumerator = nonWildEnumerator;
                this.onWildCollection = false;
            }//constructor


            #region IEnumerator<WirelessNetworkProfile> Members

            public WirelessNetworkProfile Current
            {//prop
                get { return enumerator.Current; }
            }//prop

            #endregion


            #region IDisposable Members

            public void Dispose()
            {
                nonWildEnumerator.Dispose();
                wildEnumerator.Dispose();
            }

            #endregion


            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get { return Current; }
            }//prop


            //--------------------------------------------------------------------------------
            public bool MoveNext()
            {//method 

                bool result = enumerator.MoveNext();

                // onWildCollection keeps the switch from happening twice, so once the wild list is
                // exhausted MoveNext keeps returning false.
                if (!result && !this.onWildCollection)
                {
                    this.onWildCollection = true;
                    enumerator = wildEnumerator;
                    result = enumerator.MoveNext();
                }

                return result;
            }//method


            //--------------------------------------------------------------------------------
            public void Reset()
            {//method 

                // Resetting both inner enumerators and pointing back at the dictionary restarts
                // the full sequence.
                nonWildEnumerator.Reset();
                wildEnumerator.Reset();

                enumerator = nonWildEnumerator;
                this.onWildCollection = false;
            }//method

            #endregion

        }//cl


        //------------------------------------------------------------
        /// <summary>
        /// Sorts only the wild profiles.  The sort puts the longest SSIDs first.
        /// This allows searches for matches to proceed from the top of the 
        /// wild profile list to the end.
        /// </summary>
        public void SortWildProfiles()
        {//method
            // Example: wild SSIDs of lengths 2, 5 and 3 end up ordered 5, 3, 2. List.Sort is not
            // stable, so profiles of equal length may change their relative order.
            this.wildProfiles.Sort( new WildSSIDComparer() );
        }//method



        override public string ToString()
        {
            // Example: 3 literal, 2 wild and 4 visible profiles give "5 profiles (2 wild, 3
            // nonwild, 4 visible)".
            string s = "{0} profiles ({1} wild, {2} nonwild, {3} visible)";
            return string.Format(s, Count, this.wildProfiles.Count, this.nonWildProfiles.Count, this.visibleCount);
        }


        //--------------------------------------------------------------------------------
        public string ToString(bool full)
        {//method

            if (!full)
            {
                return ToString();
            }

            string newline = "\r\n";
            string s = this.ToString() + newline;

            // Walks in enumerator order, literal profiles first, each in its full form followed by
            // a line break.
            foreach (WirelessNetworkProfile profile in this)
            {
                s = s + profile.ToString(true) + newline;
            }

            return s;
        }//method


    }//cl

}//ns
