using System.Collections.Generic;
using System;
using System.Text;

namespace Normero.SupplicantManagement {
	/// <summary>
	/// Describes and manages the types of security supported by a wireless network profile
	/// or supported by a given wireless adapter.  
	/// 
	/// No security, Unsecured networks
	/// Wep, mostly harmless authentication
	/// Wpa-psk tkip, when your ap is incompatible with full security
	/// Wpa2-psk tkip, common ap config, compatibile
	/// Wpa-psk aes, I have no idea when you get this, but good luck with the "g" protocol
	/// Wpa2-psk aes, mid-range/soho ap config for ucfc or autochange
	/// Wpa-psk all, works with everything in the wpa-psk + aes range
	/// All, works with everything
	/// </summary>
	public class Security : ICollection<Security.Type> {
        /// <summary>
        /// Flag values; the enumerator walks them from the highest bit down, so higher bits take
        /// precedence in FindBestMatch.
        /// </summary>
        public enum Type : uint {
            // Unspecified means no security types are allowed
            Unspecified = 0x00000000,
            None = 0x00000001,
            WEP = 0x00000002,
            WPAPSKTKIP = 0x00000004,
            WPA2PSKTKIP = 0x00000008,
            WPAPSKAES = 0x00000010,
            WPA2PSKAES = 0x00000020,
            /// <summary>
            /// Union of the four PSK flags, 0x04|0x08|0x10|0x20 = 0x3C.
            /// </summary>
            WPAPSKAll = 0x0000003C,
            /// <summary>
            /// One bit above the highest flag; the enumerator shifts right before testing, so the
            /// first value it checks is 0x20.
            /// </summary>
            EnumeratorStart = 0x00000040,
            /// <summary>
            /// Every real flag, 0x01 through 0x20 = 0x3F.
            /// </summary>
            All = 0x0000003F,
		}
        
        private Security.Type supportedTypes;
        
        public Security(Security.Type type) {
            supportedTypes = type;
        }
        
        //Parses from and to the element types used in the profile
        public static Security.Type ParseType(string typeString) {
            // Case-insensitive; an unknown name throws rather than defaulting.
            switch (typeString.ToLower()) {
            case "unspecified": return Security.Type.Unspecified;
            case "none": return Security.Type.None;
            case "wep": return Security.Type.WEP;
            case "wpapsktkip": return Security.Type.WPAPSKTKIP;
            case "wpa2psktkip": return Security.Type.WPA2PSKTKIP;
            case "wpapskaes": return Security.Type.WPAPSKAES;
            case "wpa2pskaes": return Security.Type.WPA2PSKAES;
            case "wpapskall": return Security.Type.WPAPSKAll;
            case "all": return Security.Type.All;
            }
            throw new ApplicationException(String.Format("Unable to parse security type \"{0}\".", typeString));
        }
        
        // Refactored to avoid duplicating hard-coded "Unspecified" and None etc.
        public static string TypeToString(Security.Type type) {
            switch(type) {
	            case Security.Type.Unspecified : return "Unspecified";
	            case Security.Type.None : return "None";
	            case Security.Type.WEP : return "WEP";
	            case Security.Type.WPAPSKTKIP : return "WPAPSKTKIP";
	            case Security.Type.WPA2PSKTKIP : return "WPA2PSKTKIP";
	            case Security.Type.WPAPSKAES : return "WPAPSKAES";
	            case Security.Type.WPA2PSKAES : return "WPA2PSKAES";
	            case Security.Type.WPAPSKAll : return "WPAPSKAll";
				case Security.Type.All : return "All";
				// Combined flags other than WPAPSKAll and All land here, e.g. None|WEP gives
				// "Undefined (0x3)".
				default : return string.Format("Undefined (0x{0:X})", type);
            }
        }

        public string TypeToString() {
            return  TypeToString(this.supportedTypes);
        }
        
        public override string ToString() {
            StringBuilder builder = new StringBuilder();
            
            if (supportedTypes == Security.Type.Unspecified) {
                return TypeToString(Security.Type.Unspecified);
            }
            
            foreach (Security.Type t in this) {
                if ((supportedTypes & t) != 0) {
                    if (builder.Length > 0) {
                        builder.Append(", ");
                    }
                    builder.Append(TypeToString(t));
                }
            }
            return builder.ToString();
        }
        
        //Accessors for bitfield
        public Security.Type SupportedTypes {
            get { return supportedTypes; }
        }

        //find a type that works between the two collections with the highest precedence in this collection
        public Security.Type FindBestMatch(Security.Type otherSupportedTypes) {
            // Enumeration is highest flag first, so WPA2PSKAES is preferred over WPAPSKAES, and so
            // on down to None.
            foreach (Security.Type t in this) {
                if ((supportedTypes & otherSupportedTypes & t) != 0) {
                    return t;
                }
            }
            // No common flag, or either side empty, gives Unspecified.
            return Security.Type.Unspecified;
        }
        
        //Best Security type available when all options are available
        public Security.Type BestAvailable {
            get {
				return FindBestMatch( Security.Type.All); 
            }
        }
        
        //find a type that works with two Security structures
        public Security.Type FindBestMatch(Security otherSecurity) {
            return FindBestMatch(otherSecurity.SupportedTypes);
        }

        //ICollection Implementation
        public void Add(Security.Type item) {
            // Adding is a bit OR, so duplicates are ignored.
            supportedTypes |= item;
        }
        public void Clear() {
            supportedTypes = Security.Type.Unspecified;
        }
        public bool Contains(Security.Type item) {
            return ((supportedTypes & item) != 0);
        }
        public void CopyTo(Security.Type[] array, int arrayIndex) {
            throw new Exception("The method or operation is not implemented.");
        }
        public int Count {
            get {
                int count = 0;
                // Counts set bits among the six flags by walking the enumerator.
                foreach (Security.Type type in this) { count++; }
                return count;
            }
        }
        public bool IsReadOnly {
            get {
                return false;
            }
        }
        public bool Remove(Security.Type item) {
            throw new Exception("The method or operation is not implemented.");
        }
        public IEnumerator<Security.Type> GetEnumerator() {
            return new SecurityTypeEnumerator(supportedTypes);
        }
	    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new SecurityTypeEnumerator(supportedTypes);
        }
	}
	
	/// <summary>
	/// This class implements an enumerator that can enumerate the flags
	/// in a bitfield. The enumeration begins at the highest flag and halves.
	/// </summary>
    public class SecurityTypeEnumerator : IEnumerator<Security.Type> {
        private Security.Type bitCollection;
        private Security.Type currentBitMask = Security.Type.EnumeratorStart;
        
        public SecurityTypeEnumerator(Security.Type bitCollection) {
            this.bitCollection = bitCollection;
        }
        public Security.Type Current {
            get {
                return currentBitMask;
            }
        }
        public void Dispose() {
        }
        Object System.Collections.IEnumerator.Current {
            get {
                return currentBitMask;
            }
        }
        public bool MoveNext() {
            // Stops once the mask shifts to zero; after that MoveNext keeps returning false until
            // Reset.
            while (currentBitMask != 0) {
                // Each step halves the mask, e.g. 0x40 to 0x20 to 0x10, so only single-bit flags
                // are ever returned.
                currentBitMask = (Security.Type)((uint)currentBitMask >> 1);
                if ((bitCollection & currentBitMask) != 0) {
                    return true;
                }
            }
            return false;
        }
        public void Reset() {
            currentBitMask = Security.Type.EnumeratorStart;
        }
    }
}
