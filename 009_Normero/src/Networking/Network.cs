using Normero.Networking;

namespace Normero.Networking {
    public class NetworkException : System.ApplicationException {
        public NetworkException(string message) : base(message) {
        }
    }

    /// <summary>
    /// Internal representation of a network by which to sort them.
    /// </summary>
    public class Network {
        private SSID ssid;
        private string bssid;

        public Network() {
        }

        /// <summary>
        /// Create a Network object.
        /// </summary>
        /// <param name="ssid">the SSID</param>
        /// <param name="bssid">the BSSID</param>
        public Network(SSID ssid, string bssid) {
            this.ssid = ssid;
            this.bssid = bssid;
        }

        /// <summary>
        /// Accessor for the SSID.
        /// </summary>
        public SSID SSID {
            get {
                return ssid;
            }
            set {
                ssid = value;
            }
        }

        /// <summary>
        /// Accessor for the BSSID.
        /// </summary>
        public string BSSID {
            get {
                return bssid;
            }
            set {
                bssid = value;
            }
        }
		
		public override string ToString() {
			// Returns null rather than an empty string for an absent or empty SSID.
			if (ssid == null || ssid.Empty)
				return null;
			
			return ssid.ToString();
		}
    }
}
