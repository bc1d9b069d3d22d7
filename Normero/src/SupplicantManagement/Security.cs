/*
 * Represents a set of wireless security types as bit flags in one Type value and exposes it as a
 * collection whose items are the individual set bits. Enumeration comes from
 * SecurityTypeEnumerator, which yields set bits from 0x20 down to 0x01, so Count, ToString and
 * FindBestMatch all see the types from highest bit to lowest. FindBestMatch therefore picks the
 * highest bit both sets share, and the enum places the AES and WPA2 variants above WEP and open.
 * Types are added by OR-ing bits in; UnsupportedVersionException separately carries a manager name
 * with its actual and minimum version strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
//--------------------------------------------------------------------------------
namespace Normero.SupplicantManagement
{
    //------------------------------------------------------------
    public class UnsupportedVersionException : ApplicationException
    {//exception

        public string Manager = null;
        public string Version = null;
        public string MinimumVersion = null;

        public UnsupportedVersionException(string message, string manager, string version, string minimumVersion) : base(message)
        {
            this.Manager = manager;
            this.Version = version;
            this.MinimumVersion = minimumVersion;
        }
    }// exception


    /// <summary>
    /// Encapsulates supported security types with flags.  Enables access to boolean
    /// methods such as IsNone().
    /// </summary>
    public class Security : ICollection<Security.Type>
    {//cl

        /// <summary>
        /// The single bits from None through WPA2PSKAES are the real types; WPAPSKAll, WPA2 and All
        /// are unions of them, and Unspecified is the empty set.
        /// </summary>
        public enum Type : uint
        {//enum
            Unspecified     = 0x0000,
            None            = 0x0001,   // open
            WEP             = 0x0002,
            WPAPSKTKIP      = 0x0004,   // WPA PSK TKIP
            WPA2PSKTKIP     = 0x0008,   // WPA2 PSK TKIP
            WPAPSKAES       = 0x0010,   // WPA PSK AES
            WPA2PSKAES      = 0x0020,   // WPA2 PSK AES
            WPAPSKAll       = WPAPSKTKIP | WPA2PSKTKIP | WPAPSKAES | WPA2PSKAES,
            WPA2            = WPA2PSKTKIP | WPA2PSKAES,
            /// <summary>
            /// One bit above All: SecurityTypeEnumerator starts here and shifts right before
            /// testing, so its first candidate is WPA2PSKAES.
            /// </summary>
            EnumeratorStart = 0x0040,
            All             = 0x003F
        }// enum
        

        private Type supportedTypes;


        public Security(Type type)
        {//constructor

            this.supportedTypes = type;
        }//constructor


        static public Type ParseType(string typeString)
        {//method
            Type type;
            // Case-insensitive, e.g. "WPA2PSKaes" gives WPA2PSKAES; there is no string for the
            // WPA2 union, and anything not listed throws ApplicationException.
            switch (typeString.ToLower())
            {
                case "unspecified":  type = Type.Unspecified;    break;
                case "none":         type = Type.None;           break;
                case "wep":          type = Type.WEP;            break;
                case "wpapsktkip":   type = Type.WPAPSKTKIP;     break;
                case "wpa2psktkip":  type = Type.WPA2PSKTKIP;    break;
                case "wpapskaes":    type = Type.WPAPSKAES;      break;
                case "wpa2pskaes":   type = Type.WPA2PSKAES;     break;
                case "wpapskall":    type = Type.WPAPSKAll;      break;
                case "all":          type = Type.All;            break;

                default: 
                    throw new ApplicationException(String.Format("Unable to parse security type \"{0}\".", typeString));
            }

            return type;
        }//method



        //--------------------------------------------------------------------------------
        public bool IsNone
        {//prop
            // Exact comparison: a set holding None plus WEP is not IsNone.
            get { return this.supportedTypes == Type.None; }
        }//prop

        
        //------------------------------------------------------------
        public bool IsUnspecified
        {//prop
            get { return this.supportedTypes == Type.Unspecified; }
        }//prop

 
        public static string TypeToString(Type type)
        {//method

            // Only single bits and the named unions WPAPSKAll and All have names; any other
            // combination, such as WPA2, falls through to the hex form.
            switch (type)
            {
                case Type.Unspecified: return "Unspecified"; 
                case Type.None:        return "None";
                case Type.WEP:         return "WEP";
                case Type.WPAPSKTKIP:  return "WPAPSKTKIP";
                case Type.WPA2PSKTKIP: return "WPA2PSKTKIP";
                case Type.WPAPSKAES:   return "WPAPSKAES";
                case Type.WPA2PSKAES:  return "WPA2PSKAES";
                case Type.WPAPSKAll:   return "WPAPSKAll";
                case Type.All:         return "All";
                default:               return String.Format("Undefined (0x{0:X})", type);
            }
        }//method


        public string TypeToString()
        {
            return Security.TypeToString(this.supportedTypes);
        }


        override public string ToString()
        {//method

            StringBuilder sb = new StringBuilder();

            // The empty set would otherwise give an empty string, since the enumerator yields
            // nothing for it.
            if (this.supportedTypes == Type.Unspecified)
            {
                return TypeToString(Type.Unspecified);
            }
            else
            {
                // Lists set bits from high to low, so a set of 0x03 gives "WEP, None".
                foreach (Type type in this)
                {
                    if ((this.supportedTypes & type) != 0)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(TypeToString(type));
                    }
                }
            }
            return sb.ToString();
        }//method



        //------------------------------------------------------------
        public Type SupportedTypes
        {//prop
            get { return this.supportedTypes; }
        }//prop         



        //------------------------------------------------------------
        public Type FindBestMatch(Type otherSupportedTypes)
        {//method

            // Walks this set's bits from highest to lowest and returns the first one also in the
            // other set. Example: this = WEP | WPAPSKTKIP | WPA2PSKAES and other = WEP |
            // WPAPSKTKIP gives WPAPSKTKIP; with no shared bit the result is Unspecified.
            foreach (Type type in this)
            {
                if ((this.supportedTypes & otherSupportedTypes & type) != 0)
                {// bingo
                    return type;
                }
            }

            return Type.Unspecified;

        }//method


        public Type BestAvailable
        {
            get
            {
                // Intersecting with All makes this the highest bit in the set, e.g. WEP |
                // WPAPSKAES gives WPAPSKAES.
                return this.FindBestMatch(Type.All);
            }
        }

        //------------------------------------------------------------
        public Type FindBestMatch(Security otherSecurity)
        {//method
            return this.FindBestMatch(otherSecurity.SupportedTypes);
        }//method


        //------------------------------------------------------------
        public void Add(Type item)
        {//method
            // Bitwise OR, so adding a type already present, or a union such as WPA2, only sets the
            // missing bits.
            this.supportedTypes |= item;
        }//method


        //------------------------------------------------------------
        public void Clear()
        {//method
            this.supportedTypes = Type.Unspecified;
        }//method
        

        //------------------------------------------------------------
        public bool Contains(Type item)
        {//method

            // True when any bit overlaps, so Contains(WPA2) holds with only WPA2PSKTKIP set, and
            // Contains(Unspecified) is always false.
            return ((this.supportedTypes & item) != 0);
        }//method


        //------------------------------------------------------------
        public void CopyTo(Type[] array, int arrayIndex)
        {//method
            throw new Exception("The method or operation is not implemented.");
        }//method


        //------------------------------------------------------------
        public int Count
        {//prop
            get 
            {
                // Counts the set bits among the six single types by enumerating them, e.g.
                // WPAPSKAll gives 4.
                int count = 0;
                foreach (Type type in this)
                {
                    ++count;
                }
                return count;
            }//prop
        }//prop


        //------------------------------------------------------------
        public bool IsReadOnly
        {//prop
            get { return false; }
        }//prop


        //------------------------------------------------------------
        public bool Remove(Type item)
        {//method
            throw new Exception("The method or operation is not implemented.");
        }//method


        //------------------------------------------------------------
        public IEnumerator<Type> GetEnumerator()
        {//method

            // Each call gets a new enumerator over a copy of the current bits, so later Add calls
            // do not affect an enumeration already under way.
            return new SecurityTypeEnumerator(this.supportedTypes);

        }//method


        //------------------------------------------------------------
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {//method

            return new SecurityTypeEnumerator(this.supportedTypes);

        }//method

    }//cl
}
