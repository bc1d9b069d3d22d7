/*
 * Defines the data types for wireless identities. SSID holds up to 32 raw bytes plus a wildcard
 * flag, BSSID holds either zero or six bytes, and Network groups an SSID, a BSSID and an adapter
 * Guid. SSID and BSSID can both be built from raw bytes or from a hex string, and
 * SSID.ToEncodedString writes the same hex-plus-% form that its string constructor reads back. In
 * SSID matching a wild SSID acts as a prefix pattern, while Equals demands the same wildness and
 * identical bytes. Bad lengths or hex digits raise SSIDException or BSSIDException.
 */
using System;
using System.Text;

namespace Normero.Networking
{//ns

    //------------------------------------------------------------
    public class NetworkException : ApplicationException
    {// exception
        public NetworkException(string message) : base(message) { }
    }// exception

    //----------------------------------------------------------------------------
    //--Network-------------------------------------------------------------------
    //----------------------------------------------------------------------------

    /// <summary>
    /// Provides a common place to store all of the networking information used in the 
    /// rest of the applications.
    /// </summary>
    public class Network
    {//cl

        // public:

        //------------------------------------------------------------
        public Network() {}

        //------------------------------------------------------------
        public Network(SSID ssid, BSSID bssid, Guid guid)
        {//constructor
            // Stores the references as given, so the Network shares the caller's SSID and BSSID
            // objects rather than copies of them.
            this.ssid = ssid;
            this.bssid = bssid;
            this.guid = guid;
        }//constructor

        //------------------------------------------------------------
        public SSID SSID
        {//prop

            get { return ssid; }
            set { ssid = value; }
        }//prop


        //------------------------------------------------------------
        /// <summary>
        /// Advice:  null value may be significant, so use with care.
        /// </summary>
        public BSSID BSSID
        {//prop
            get { return this.bssid; }
            set { bssid = value; }
        }//prop


        //------------------------------------------------------------
        /// <summary>
        /// Applies only when NIC is Native WiFi.  The value is Guid.Empty if the NIC is NDIS.
        /// </summary>
        public Guid Guid
        {//prop
            get { return guid; }
            set { guid = value; }
        }//prop


        //------------------------------------------------------------
        override public string ToString()
        {//method

            // Returns null rather than an empty string when no SSID is set or it has zero bytes,
            // so callers must handle a null result.
            if (ssid == null || ssid.Empty)
            {
                return null;
            }

            return ssid.ToString();
        }//method


        //------------------------------------------------------------
        public string ToString(bool full)
        {//method

            if (!full)
            {
                return ToString();
            }

            string s;
            // Example: SSID bytes 41 42 with the wildcard set and no BSSID give "SSID:AB%:4142%
            // BSSID:NULL GUID:" followed by the Guid.
            s = String.Format("SSID:{0} BSSID:{1} GUID:{2}", 
                (ssid == null ? "NULL" : ssid.ToString() + ":" + ssid.ToEncodedString()), 
                (bssid == null ? "NULL" : bssid.ToString()), 
                (guid.ToString()) );

            return s;
        }//method


        // private:

        private SSID ssid;
        private BSSID bssid;
        /// <summary>
        /// Stays Guid.Empty when the parameterless constructor is used and nothing sets it.
        /// </summary>
        private Guid guid = Guid.Empty;

    }//cl

    // ------------------------------------------------------------
    public class SSIDException : ApplicationException
    {// exception
        public SSIDException(string message) : base(message) { }
    }// exception

    //----------------------------------------------------------------------------
    //--SSID----------------------------------------------------------------------
    //----------------------------------------------------------------------------

    public class SSID : IEquatable<SSID>
    {
    // public:

        public const int maxLength = 32;
        /// <summary>
        /// Marks wildness in both string forms: the string constructor strips it from the end, and
        /// ToString and ToEncodedString append it.
        /// </summary>
        public const string wildcardString = "%";

        /// <summary>
        /// Every constructor copies its input into this array, so later changes to the caller's
        /// array do not reach this SSID; the Bytes getter, however, hands out this array itself.
        /// </summary>
        private byte[] bytes;
        /// <summary>
        /// When set, the bytes are a prefix pattern rather than a literal name; see Matches.
        /// </summary>
        private bool wild;

        // --------------------------------------------------------------------------
        public byte[] Bytes
        {
            get
            {
                return this.bytes;
            }
        }

        
        // --------------------------------------------------------------------------
        public bool Empty
        {
            get
            {
                return (this.bytes == null || this.bytes.Length == 0);
            }
        }
        
        
        // --------------------------------------------------------------------------
        public bool Wild
        {// prop
            get { return this.wild; }
            set { this.wild = value; }
        }// prop


        // --------------------------------------------------------------------------
        /// <summary>
        /// An SSID is fully wild when it "don't care" - i.e. matches everything.
        /// </summary>
        public bool FullyWild
        {// prop
            // An SSID built from new byte[0] with wild set to true, as ProfileList does for its
            // catch-all profile, is fully wild.
            get { return this.wild && this.bytes.Length == 0; }
        }// prop

        
        //---------------------------------------------------------------------
        public SSID(SSID otherSSID)
        {//constructor
            // Deep copy: the byte array is cloned, so the two instances share no storage.
            this.bytes = (byte[])otherSSID.Bytes.Clone();
            this.wild = otherSSID.Wild;
        }//constructor

        //---------------------------------------------------------------------
        public SSID(byte[] bytes) : this(bytes, false) {}


        //---------------------------------------------------------------------
        public SSID(byte[] bytes, bool wild)
        {// constructor
            // Length 0 is allowed and gives an empty SSID; 33 or more bytes throw before anything
            // is stored.
            if (bytes.Length > maxLength)
            {
                throw new SSIDException("SSID array longer than 32 bytes.");
            }

            this.bytes = (byte[])bytes.Clone();
            this.wild = wild;
        }// constructor


        //---------------------------------------------------------------------
        public SSID(byte[] bytes, uint length) : this(bytes, length, false) {}


        //---------------------------------------------------------------------
        public SSID(byte[] bytes, uint length, bool wild)
        {// constructor
            // Only the first length bytes of the source are copied, so the source may be a larger
            // fixed buffer; it must still hold at least length bytes, or Array.Copy throws.
            if (length > maxLength)
            {
                throw new SSIDException("SSID length longer than 32 bytes specified.");
            }
            this.bytes = new byte[length];
            Array.Copy(bytes, this.bytes, (int)length);
            this.wild = wild;
        }// constructor


        //---------------------------------------------------------------------
        public SSID(string ssidString)
        {// constructor

            int numBytes;

            // Only a trailing % counts; a % anywhere else reaches byte.Parse and fails there.
            if (ssidString.EndsWith(wildcardString))
            {// trim and compute size
                this.wild = true;
                // Example: "4142%" has length 5, minus 1 for the %, which gives 2 bytes.
                numBytes = (ssidString.Length - wildcardString.Length) / 2;
            }
            else
            {
                // Integer division drops an odd trailing character, so "414" yields the single
                // byte 0x41.
                numBytes = ssidString.Length / 2;
            }

            this.bytes = new byte[numBytes];

            for (int i = 0; i < numBytes; i++)
            {
                try
                {
                    // Each pair of characters is read as one hex byte in either case, e.g. "6a"
                    // gives 0x6A.
                    this.bytes[i] = byte.Parse(ssidString.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
                catch (Exception ex)
                {
                    // Wraps the parse error in SSIDException and keeps only its message.
                    throw new SSIDException(String.Format("Error parsing SSID string:  {0}", ex.Message));
                }
            }
        }// constructor


        //---------------------------------------------------------------------
        public int Length
        {// prop
            get { return this.bytes.Length; }
        }// prop


        /// <summary>
        /// Produces a readable form that cannot be reversed: each byte becomes the character with
        /// that code, and anything outside printable ASCII 32 to 126 becomes a dot, so bytes 48 09
        /// 69 show as "H.i". ToEncodedString keeps the exact bytes.
        /// </summary>
        override public string ToString()
        {// method 

            StringBuilder sb = new StringBuilder(this.bytes.Length * 2);
            for (int i = 0; i < this.bytes.Length; i++)
            {
                char c = System.Convert.ToChar(this.bytes[i]);
                if (c < 32 || c > 126)
                {
                    c = '.';
                }
                sb.Append(c);
            }
            if (this.wild)
            {// final % indicates wildness
                sb.Append(wildcardString);
            }

            return sb.ToString();
        }// method


        //------------------------------------------------------------
        /// <summary>
        /// Returns the SSID as it is used to determine equality (strings are hex).
        /// </summary>
        public string ToEncodedString()
        {// method

            // Capacity covers two hex digits per byte plus the optional %. Example: bytes 0A FF
            // with the wildcard set give "0AFF%", which the string constructor parses back into
            // the same SSID.
            StringBuilder sb = new StringBuilder(this.bytes.Length * 2 + wildcardString.Length);
            for (int i = 0; i < this.bytes.Length; i++)
            {
                sb.Append(this.bytes[i].ToString("X2"));
            }
            if (this.wild)
            {// final % indicates wildness
                sb.Append(wildcardString);
            }

            return sb.ToString();
        }// method 


        public bool Matches(SSID otherSSID)
        {
            // Lets a fully wild SSID match anything by default.
            return this.Matches(otherSSID, true);
        }

        //------------------------------------------------------------
        /// <summary>
        /// Determines whether this SSID matches the specified one, taking into
        /// account a wildcard (this or other).  Semantics are symmetric.
        /// </summary>
        public bool Matches(SSID otherSSID, bool canMatchFullyWild)
        {//method

            if (otherSSID == null)
            {//null param 
                return false;
            }

            // After the swap, ssid holds the wild side whenever either side is wild, and other is
            // the name tested against it.
            SSID ssid;      // spec
            SSID other;

            if (this.wild)
            {// this is target, other is spec
                ssid = this;
                other = otherSSID;
            }
            else
            {// other is target, this is spec
                // When this is not wild, the argument becomes the pattern, so the result is the
                // same whichever side the call is made from.
                ssid = otherSSID;
                other = this;
            }

            // Rejects the empty catch-all wildcard when the caller asks for a specific match, as
            // ProfileList's indexer does for its wild list.
            if (!canMatchFullyWild && ssid.FullyWild)
            {// doesn't match "don't care" SSIDs
                return false;
            }
            
            // If both are literal or both are wild, only identical lengths can match. If exactly
            // one is wild, the pattern is a prefix and the literal may be longer. Example: pattern
            // 41 42 with % matches 41 42 43 but not 41.
            if ((!ssid.Wild && !other.Wild) || (ssid.Wild && other.Wild))
            {
                if (ssid.Length != other.Length)
                {
                    return false;
                }
            }
            else
            {// other may be shorter                  
                if (other.Length < ssid.Length)
                {
                    return false;
                }
            }

            // Compares only the first ssid.Length bytes: the whole length in the equal-length case
            // and the prefix in the wildcard case. An empty fully wild pattern skips the loop and
            // matches.
            for (int i = 0; i < ssid.Length; i++)
            {
                if (ssid.Bytes[i] != other.Bytes[i])
                {
                    return false;
                }
            }

            return true;
        }


        //------------------------------------------------------------
        public bool Equals(SSID otherSSID)
        {//method

            // handle case where otherSSID is null
            if (otherSSID == null)
            {
                return false;
            }

            // disallow case sensitive equals if only one is wild
            if ((this.wild && !otherSSID.Wild) || (!this.wild && otherSSID.Wild))
            {
                return false;
            }

            // With wildness equal, Matches requires equal lengths and identical bytes, so Equals
            // is an exact comparison; ProfileList relies on this for its dictionary keys.
            return this.Matches(otherSSID);

        }//method


        //------------------------------------------------------------
        public override int GetHashCode()
        {//method

            // A constant hash keeps equal SSIDs in the same bucket; a Dictionary keyed by SSID
            // therefore relies on Equals for every key it checks.
            return 0;
        }//method


    }// cl

    // ------------------------------------------------------------
    public class BSSIDException : ApplicationException
    {// exception
        public BSSIDException(string message) : base(message) { }
    }// exception

    //----------------------------------------------------------------------------
    //--BSSID---------------------------------------------------------------------
    //----------------------------------------------------------------------------

    public class BSSID : IEquatable<BSSID>
    {
    // public:

        public const int FixedLength = 6;

        /// <summary>
        /// Holds zero or FixedLength bytes once construction succeeds; zero bytes stand for an
        /// empty BSSID.
        /// </summary>
        private byte[] bytes;

        // --------------------------------------------------------------------------
        public byte[] Bytes
        {
            get
            {
                return this.bytes;
            }
        }

        // --------------------------------------------------------------------------
        public bool Empty
        {
            get
            {
                return (this.bytes == null || this.bytes.Length == 0);
            }
        }

        // --------------------------------------------------------------------------
        public BSSID(BSSID otherBSSID)
        {//constructor

            // Checks the source's length before cloning; the source's own Length getter checks it
            // as well.
            this.CheckLength(otherBSSID.Length);
            this.bytes = (byte[])otherBSSID.Bytes.Clone();
        }//constructor

        //---------------------------------------------------------------------
        public BSSID(byte[] bytes)
        {// constructor

            this.CheckLength(bytes.Length);
            this.bytes = (byte[])bytes.Clone();
        }// constructor


        //------------------------------------------------------------
        public bool ValidLength()
        {//method

            return (this.Length == 0 || this.Length == FixedLength);
        }//method


        //------------------------------------------------------------
        private void CheckLength(int len)
        {//method

            // The stacked labels send both 0 and 6 to the same break; every other length throws
            // BSSIDException.
            switch (len)
            {
                case 0:                         // allow empty BSSID

                case FixedLength: break;        // 6 is fine length

                default:
                    throw new BSSIDException("BSSID array is exactly " + FixedLength + " bytes.");
            }
        }//method


        //---------------------------------------------------------------------
        public BSSID(string bssidString)
        {// constructor

            // Two hex characters per byte and no separators: "001A2B3C4D5E" gives 6 bytes, while a
            // colon-separated form of 17 characters gives 8 and is rejected by CheckLength before
            // parsing. An empty string gives an empty BSSID.
            int numBytes = bssidString.Length / 2;

            this.CheckLength(numBytes);

            this.bytes = new byte[numBytes];
            for (int i = 0; i < numBytes; i++)
            {
                try
                {
                    // Each pair is parsed as hex; a pair that is not hex raises BSSIDException
                    // carrying the parse error's message.
                    this.bytes[i] = byte.Parse(bssidString.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
                catch (Exception ex)
                {
                    throw new BSSIDException(String.Format("Error parsing BSSID string:  {0}", ex.Message));
                }
            }
        }// constructor


        //---------------------------------------------------------------------
        public int Length
        {// prop

            get
            {
                this.CheckLength(this.bytes.Length);// sanity check
                return this.bytes.Length;
            }
        }// prop


        //------------------------------------------------------------
        override public string ToString()
        {// method 

            // Writes uppercase hex with no separators, the same form the string constructor
            // accepts; an empty BSSID gives an empty string.
            StringBuilder sb = new StringBuilder(FixedLength * 2);
            for (int i = 0; i < this.bytes.Length; i++)
            {
                sb.Append(this.bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }// method


        //------------------------------------------------------------
        public bool Equals(BSSID otherBSSID)
        {//method

            if (otherBSSID == null)
            {//null param 
                return false;
            }
            // An empty BSSID and a six-byte one never compare equal; two empty ones do, since the
            // loop then runs zero times.
            if (this.Length != otherBSSID.Length)
            {// lengths differ
                return false;
            }

            for (int i = 0; i < otherBSSID.Length; i++)
            {
                if (this.Bytes[i] != otherBSSID.Bytes[i])
                {
                    return false;
                }
            }

            return true;
        }//method


        public override int GetHashCode()
        {//method

            // Constant hash, as in SSID: it agrees with the byte-wise Equals but puts every BSSID
            // in one bucket.
            return 0;
        }//method

    }// cl
}//ns
