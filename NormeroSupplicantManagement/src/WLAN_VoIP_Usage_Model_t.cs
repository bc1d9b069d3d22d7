/*
 * Usage models with explicit values 0 to 4; interactive voice is zero and the default.
 */
namespace Normero.SupplicantManagement
{
    public enum WLAN_VoIP_Usage_Model_t	
    {
        WLAN_VoIP_USAGE_INTERACTIVE_VOICE = 0,
		WLAN_VoIP_USAGE_AUDIO_CONFERENCE = 1,
		WLAN_VoIP_USAGE_VOICE_DATA = 2,	
		WLAN_VoIP_USAGE_VIDEO = 3,
		WLAN_VoIP_USAGE_STREAMING_AUDIO = 4
	}
}
