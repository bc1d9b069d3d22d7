/*
 * Explicitly numbered requests and notifications using values 0 to 3 and 5 to 8; value 4 is
 * skipped, so casting 4 gives an unnamed value.
 */
namespace Normero.SupplicantManagement
{
    public enum WLAN_VoIP_EVENT_TYPE	
	{
		WLAN_VoIP_CREATE_FLOW = 0,
		WLAN_VoIP_DELETE_FLOW = 1,
		WLAN_VoIP_APPLY_PROFILE = 2,
		WLAN_VoIP_GET_STATS = 3,
		WLAN_VoIP_EVENT_CLIENT_DISASSOCIATED = 5,
		WLAN_VoIP_EVENT_CLIENT_ASSOCIATED = 6,
		WLAN_VoIP_EVENT_NO_WLAN_SIGNAL = 7,
		WLAN_VoIP_STATISTICS_EXCEEDED_THRESHOLD = 8,
	}
}
