using System.Collections;
using System.Collections.Generic;
using Normero.Networking;
using Normero.SupplicantManagement;
using Normero.Utilities;

namespace Normero.Networking
{
	/// <summary>
	/// This class implements <code>ICollection<Profile></code>.  It is
	/// used for keeping a list of profiles that are fast at finding profiles by SSID.  
	/// NOTE: it does not allow duplicate entries, meaning we can only have one
	/// profile per SSID.
	/// </summary>
	public class ProfileList : ICollection<WirelessNetworkProfile>
	{
		/// <summary>
		/// Values is a live view of the dictionary, so callers see later adds and removes; wild
		/// profiles are never in it.
		/// </summary>
		public ICollection<WirelessNetworkProfile> NonWildProfiles { get { return nonWildProfiles.Values; } }
		/// <summary>
		/// Keyed by SSID, whose hash code is always 0, so every lookup falls back on Equals and
		/// costs grows with the number of entries.
		/// </summary>
		private Dictionary<SSID, WirelessNetworkProfile> nonWildProfiles = new Dictionary<SSID, WirelessNetworkProfile>();
		
		/// <summary>
		/// Wild profiles are tried in list order by the indexer, so the first prefix that matches
		/// wins; SortWildProfiles puts the longest prefix first.
		/// </summary>
		private List<WirelessNetworkProfile> wildProfiles = new List<WirelessNetworkProfile>();
		/// <summary>
		/// Counts non-hidden profiles; it only rises when Add grows Count, so replacing an existing
		/// non-wild entry leaves it unchanged.
		/// </summary>
		private int visibleCount = 0;
		public int VisibleCount { get { return visibleCount; } }
		private bool canMatchAny = false;

		/// <summary>
		/// This is the profile that is returned if we can match any, and
		/// we allow that.
		/// </summary>
		private static WirelessNetworkProfile fullyWildProfile;
		
		/// <summary>
		/// This class is designed to be allocated statically, so trap our init for the fully wild profile
		/// </summary>
		static ProfileList() {
			// Shared by every list and handed back from the indexer, so a caller that edits it
			// changes the match-any result everywhere.
			fullyWildProfile = new WirelessNetworkProfile();
			// An empty wild SSID is FullyWild, which Matches refuses unless canMatchFullyWild is
			// true.
			fullyWildProfile.SSID = new SSID(new byte[0], true);
			fullyWildProfile.Security.Add(Security.Type.None);
			fullyWildProfile.Priority = 0;
		}
		
		/// <summary>
		/// Instantiate the ProfileList.  No profiles will match ANY.
		/// </summary>
		public ProfileList()
		{
			canMatchAny = false;
		}

		/// <summary>
		/// Instantiate the ProfileList.
		/// </summary>
		/// <param name="canMatchAny">
		/// This determines whether ContainsMatch and 
		/// get_Item won't return null for a fully wild SSID if 
		/// the profile is not found.
		/// </param>
		public ProfileList(bool canMatchAny) {
			this.canMatchAny = canMatchAny;
		}
		
		/// <summary>
		/// Use this to check for a profile match in the list.  
		/// </summary>
		/// <param name="ssid">
		/// The SSID to match against.
		/// </param>
		/// <returns>
		/// Whether it was found in the list or not.
		/// </returns>
		public bool ContainsMatch(SSID ssid) {
			// With matching any allowed both here and in Settings, this is true for every SSID
			// without a lookup.
			return (Settings.CanMatchAny && canMatchAny) || (this[ssid] != null);
		}
		
		/// <summary>
		/// Use this to check for a profile match in the list.  
		/// </summary>
		/// <param name="ssid">
		/// The SSID to match against.
		/// </param>
		/// <param name="canMatchAny">
		/// Whether we can also match fully wild SSID's.
		/// </param>
		/// <returns>
		/// Whether it was found in the list or not.
		/// </returns>
		public bool ContainsMatch(SSID ssid, bool canMatchAny)
		{
			// Matching any needs all three switches; otherwise falls back to a real lookup that
			// also honours the argument.
			return (canMatchAny && this.canMatchAny && Settings.CanMatchAny) || (this[ssid, canMatchAny] != null);
		}
		
		/// <summary>
		/// Finds the profile for the given SSID.
		/// </summary>
		/// <param name="ssid">
		/// The SSID to look up.
		/// </param>
		public WirelessNetworkProfile this[SSID ssid] {
			get {
				return this[ssid, true];
			}
		}
		
		/// <summary>
		/// Finds the profile for the given SSID.
		/// </summary>
		/// <param name="ssid">
		/// The SSID to look up.
		/// </param>
		/// <param name="canMatchAny">
		/// Whether we can also match fully wild SSID's.
		/// </param>
		public WirelessNetworkProfile this[SSID ssid, bool canMatchAny] {
			get {
				// Exact match first, so a non-wild profile beats any wild prefix for the same
				// name.
				if (nonWildProfiles.ContainsKey(ssid)) {
					return nonWildProfiles[ssid];
				}
				
				foreach (WirelessNetworkProfile checkProfile in wildProfiles) {
					// Passes false so a fully wild profile held in the list never matches here;
					// only the shared fallback below can match anything.
					if (ssid.Matches(checkProfile.SSID, false)) {
						return checkProfile;
					}
				}
				
				if (canMatchAny && this.canMatchAny && Settings.CanMatchAny) {
					return fullyWildProfile;
				}
				
				return null;
			}
		}
		
		public void Add(WirelessNetworkProfile profile) {
			// Count is taken before and after so that replacing a non-wild entry with the same
			// SSID is not counted as a new visible profile.
			int oldCount = this.Count;
			SSID ssid = profile.SSID;
			if (ssid.Wild) {
				wildProfiles.Add(profile);
			}
			else {
				// Indexer assignment replaces any existing profile with an equal SSID instead of
				// throwing, keeping one profile per non-wild SSID.
				nonWildProfiles[ssid] = profile;
			}
			
			if (oldCount < Count && !profile.HiddenSSID) {
				visibleCount += 1;
			}
		}
		
		public void Clear() {
			nonWildProfiles.Clear();
			wildProfiles.Clear();
			visibleCount = 0;
		}
		
		public bool Contains(WirelessNetworkProfile profile) {
			// Goes by SSID match, not identity, and can be true for a profile that was never added
			// when matching any is on.
			return ContainsMatch(profile.SSID);
		}
		
		/// <summary>
		/// The array must have room for Count items from arrayIndex; non-wild profiles come first,
		/// then wild ones in list order.
		/// </summary>
		public void CopyTo(WirelessNetworkProfile[] array, int arrayIndex) {
			foreach (WirelessNetworkProfile profile in nonWildProfiles.Values) {
				array[arrayIndex++] = profile;
			}
			foreach (WirelessNetworkProfile profile in wildProfiles) {
				array[arrayIndex++] = profile;
			}
		}
		
		public int Count {
			get {
				return nonWildProfiles.Count + wildProfiles.Count;
			}
		}
		
		public bool IsReadOnly {
			get {
                return false;
			}
		}
		
		/// <summary>
		/// Only removes non-wild profiles; a wild SSID returns false here even if a wild profile
		/// has it.
		/// </summary>
		public bool Remove(SSID ssid) {
			WirelessNetworkProfile existing;
			if (!nonWildProfiles.TryGetValue(ssid, out existing)) {
				return false;
			}
			bool visible = !existing.HiddenSSID;
			bool returnValue = nonWildProfiles.Remove(ssid);
			if (visible && returnValue) {
				visibleCount -= 1;
			}
			return returnValue;
		}
		
		public bool Remove(WirelessNetworkProfile profile) {
			SSID ssid = profile.SSID;
			// Wild profiles are removed by reference, so the visible count is not lowered for
			// them.
			return ssid.Wild ? wildProfiles.Remove(profile) : Remove(ssid);
		}
		
		/// <summary>
		/// Get an enumeration of the elements of the list.  It will
		/// enumerate just like a <code>List<Profile></code>.  There
		/// is one drawback, but I haven't been able to overcome it
		/// yet.  The enumerator is not automatically updated when 
		/// the list is modified.
		/// </summary>
		public IEnumerator<WirelessNetworkProfile> GetEnumerator() {
			// Built from the current collections; changing the list while enumerating makes the
			// inner enumerators throw.
			return new Enumerator(nonWildProfiles.Values, wildProfiles);
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return new Enumerator(nonWildProfiles.Values, wildProfiles);
		}

		#region NestedClasses

		/// <summary>
		/// Enumerates over a Dictionary<SSID, Profile> and then over
		/// a List<Profile> of wild profiles.
		/// </summary>
		private class Enumerator : IEnumerator<WirelessNetworkProfile> {
			private IEnumerator<WirelessNetworkProfile> nonWildEnumerator;
			private IEnumerator<WirelessNetworkProfile> wildEnumerator;
			private IEnumerator<WirelessNetworkProfile> enumerator;
			private bool onWildCollection = false;

			public Enumerator(ICollection<WirelessNetworkProfile> nonWildProfiles, ICollection<WirelessNetworkProfile> wildProfiles) {
				nonWildEnumerator = nonWildProfiles.GetEnumerator();
				wildEnumerator = wildProfiles.GetEnumerator();
				enumerator = nonWildEnumerator;
				onWildCollection = false;
			}
			
			public WirelessNetworkProfile Current {
				get {
					return enumerator.Current;
				}
			}

			public void Dispose() {
				nonWildEnumerator.Dispose();
				wildEnumerator.Dispose();
			}
			
			object IEnumerator.Current {
				get {
					return Current;
				}
			}
			
			/// <summary>
			/// Move to the next profile in the enumeration.
			/// </summary>
			public bool MoveNext() {
				// When the first enumerator runs out, switches once to the wild list; after that a
				// false result is final.
				bool returnValue = enumerator.MoveNext();
				if (!returnValue && !onWildCollection) {
					onWildCollection = true;
					enumerator = wildEnumerator;
					returnValue = enumerator.MoveNext();
				}

				return returnValue;
			}
			
			public void Reset() {
				nonWildEnumerator.Reset();
				wildEnumerator.Reset();
				enumerator = nonWildEnumerator;
				onWildCollection = false;
			}
		}
		#endregion

		public void SortWildProfiles()
		{
			// Longest prefix first, so the indexer returns the most specific wild match.
			wildProfiles.Sort(new WildSSIDComparer());
		}

		public override string ToString() {
			return string.Format("{0} profiles ({1} wild, {2} nonwild, {3} visible)",
				Count, wildProfiles.Count, nonWildProfiles.Count, visibleCount);
		}
	}
}
