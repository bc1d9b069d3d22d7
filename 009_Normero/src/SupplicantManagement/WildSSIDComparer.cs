/*
 * Orders profiles by SSID length, longest first, so ProfileList's sorted wild profiles try longer
 * patterns before shorter ones.
 */
using System.Collections;
using System.Collections.Generic;

namespace Normero.SupplicantManagement {
	public class WildSSIDComparer:IComparer<WirelessNetworkProfile> {
        #region IComparer<NetworkProfile> Members
		public int Compare(WirelessNetworkProfile x , WirelessNetworkProfile y) {
			return y.SSID.Length - x.SSID.Length;
		}
        #endregion
    }
}
