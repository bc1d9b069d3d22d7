/*
 * Bundles a network SSID with a username and password; the constructor stores all three, and the
 * properties only read them back, while the public fields stay writable directly.
 */
using System;
using Normero.Networking;

namespace Normero.ConnectionHandling {
	public class Credentials {
		public string username;
		public string password;
		public Normero.Networking.SSID ssid;

		public Credentials(Normero.Networking.SSID ssid, string username, string password) {
			this.ssid = ssid;
			this.username = username;
			this.password = password;
		} 
		 		      
		public Normero.Networking.SSID SSID {
			get { return ssid; }
		}
		
		public String Username {
			get { return username; }
		}
		
		public String Password {
			get { return password; }
		}
	}	
}
