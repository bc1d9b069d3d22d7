/*
 * Holds one network's stored settings together with run-time values such as signal strength and
 * retry time, mostly as plain get/set properties. ProfileList files a profile by whether its SSID
 * is wild and counts it as visible unless HiddenSSID is set; CompareTo sorts profiles highest
 * priority first.
 */
using System;
using Normero.Networking;

namespace Normero.SupplicantManagement
{
	public class WirelessNetworkProfile : IComparable<WirelessNetworkProfile> {
        private Normero.Networking.SSID ssid;

		public bool MatchedAny {
			get { return matchedAny; }
			// this is the only parameter not reflected in the profile
			// all other property values are from the profile
			set { matchedAny = value; }
		}

		public DateTime RetryTime {
			get { return retryTime; }
			set { retryTime = value; }
		}

		public int SignalStrength {
			get { return signalStrength; }
			set { signalStrength = value; }
		}
		
		public bool HiddenSSID {
			get { return hiddenSSID; }
			set { hiddenSSID = value; }
		}
		
		public bool Personal {
			get { return personal; }
			set { personal = value; }
		}
		
		
		public int Priority {
			get { return priority; }
			set { priority = value; }
		}
		
		public Normero.Networking.SSID SSID {
			get { return ssid; }
			set { ssid = value; }
		}
		
		/// <summary>
		/// Starts as Unspecified, so no type is allowed until callers Add flags; the property has
		/// no setter, but the object it returns can still be changed.
		/// </summary>
		private Security security = new Security (Security.Type.Unspecified );
		
		public Security Security{
			get { return security; }
		}
		
		public byte[] Key {
			get { return key; }
			set { key = value; }
		}

		private bool hiddenSSID = false;
		private bool personal = false;
		private byte[] key;
		private int priority = 0;
		private int signalStrength = 0;
		DateTime retryTime;
		private bool matchedAny = false;
	
		public WirelessNetworkProfile() {
		}
	    
		public int CompareTo(WirelessNetworkProfile otherProfile) {
		    // Negated so higher values sort first: priority 5 against 2 gives -1, putting this
		    // profile ahead, and equal priorities fall back to signal strength, also descending.
		    int compareValue = -priority.CompareTo(otherProfile.Priority);
		    // Check signal strength when priority is matching
		    if (compareValue == 0)
    			compareValue = -signalStrength.CompareTo(otherProfile.SignalStrength);
			return compareValue;
		}
		
		public override string ToString() {
			return ssid.ToString();
		}
	}
}
