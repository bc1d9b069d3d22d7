/*
 * Holds one saved wireless network's settings: its SSID, security set, key, priority, signal
 * strength, retry time and flags such as hidden and personal. CompareTo orders profiles by
 * descending priority and then descending signal, while WildSSIDComparer orders them by descending
 * SSID length for ProfileList's wildcard search.
 */
using System.Collections.Generic;

using Normero.SupplicantManagement;
using Normero.Networking;
using System;

namespace Normero.SupplicantManagement
{// ns

    /// <summary>
    /// Provides sorting capability for priority.
    /// </summary>
    public class WildSSIDComparer : IComparer<WirelessNetworkProfile>
    {
        public int Compare(WirelessNetworkProfile x, WirelessNetworkProfile y)
        {//method
            // Longer SSIDs sort first: lengths 3 for x and 5 for y give 2, which places y ahead of
            // x. Both profiles need an SSID set.
            return (y.SSID.Length - x.SSID.Length);
        }
    }
    //--------------------------------------------------------------------------------
     

    //--------------------------------------------------------------------------------
    public class WirelessNetworkProfile : IComparable<WirelessNetworkProfile>
    {// cl

        #region Fields

        private SSID ssid;
        private bool hiddenSSID;
        private bool personal;

        /// <summary>
        /// Starts as the empty set and has no setter; callers fill it through Security.Add, as
        /// ProfileList does for its catch-all profile.
        /// </summary>
        private Security security = new Security(Security.Type.Unspecified);

        private byte[] key;

        private int priority;
        private int signalStrength;
        private DateTime retryTime;

        /// <summary>
        /// True when the profile has been presented to the supplicant as a match for "any SSID".
        /// </summary>
        private bool matchedAny;

        /// <summary>
        /// Stores the BSSID when it is known - initially nil.
        /// The concept must include both a Unspecified/MissingInAction state and Empty (for default).
        /// </summary>
        private BSSID bssid;     

        #endregion


        //------------------------------------------------------------
        public BSSID BSSID
        {//prop 

            get 
            { 
                return this.bssid; 
            }

            set 
            { 
                this.bssid = value; 
            }

        }//prop 


        public bool MatchedAny
        {
            get { return this.matchedAny; }
            set { this.matchedAny = value; }
        }


        public DateTime RetryTime
        {
            get { return this.retryTime; }
            set { this.retryTime = value; }
        }

   
        public int SignalStrength
        {
            get { return this.signalStrength; }
            set { this.signalStrength = value; }
        }


        public bool HiddenSSID
        {
            get { return this.hiddenSSID; }
            set { this.hiddenSSID = value; }
        }



        public bool Personal
        {
            get { return this.personal; }
            set { this.personal = value; }
        }


        public int Priority
        {
            get { return this.priority; }
            set { this.priority = value; }
        }


        public Normero.Networking.SSID SSID
        {
            get { return this.ssid; }
            set { this.ssid = value; }
        }


        public Security Security
        {
            get { return this.security; }
        }


        public byte[] Key
        {
            get { return this.key; }
            set { this.key = value; }
        }


        //------------------------------------------------------------
        public int CompareTo(WirelessNetworkProfile otherProfile)
        {//method

            // first lets sort by priority
            int result = -this.priority.CompareTo(otherProfile.Priority);

            // Negation reverses the natural order, so priority 5 sorts ahead of 3; only on a tie
            // does the higher signal strength come first.
            if (result == 0)
            {// then by signal strength
                result = -this.signalStrength.CompareTo(otherProfile.SignalStrength);
            }

            return result;
        }//method


        override public string ToString()
        {
            // Needs an SSID to be set; the full form below prints "null" instead.
            return this.ssid.ToString();
        }
   

        public string ToString(bool full)
        {
            if (!full)
            {
                return ToString();
            }

            // Booleans print as 1 or 0, and priority is zero-padded to three digits, e.g. 7 prints
            // as 007.
            string s = "--bssid: {0} ssid {1}:{2} \r\nhidden: {3}, personal: {4}, any: {5} priority: {6:000}: signal {7} retry:{8} security: {9}\r\n";
            return String.Format(s, 
                this.bssid == null ? "null" : this.bssid.ToString(), 
                this.ssid == null ? "null" : this.ssid.ToString(),
                this.ssid == null ? "null" : this.ssid.ToEncodedString(),
                this.HiddenSSID?1:0, this.personal?1:0, this.MatchedAny?1:0,
                this.priority, this.signalStrength, this.retryTime, this.security.ToString());
        }


    }//cl
}
