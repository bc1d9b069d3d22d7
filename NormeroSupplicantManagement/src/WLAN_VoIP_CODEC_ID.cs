/*
 * Codec identifiers numbered 0 to 27 by position and grouped by codec family, with fixed-rate
 * entries first and variable-rate ones last; no member stands for unknown, so zero is
 * WLAN_VoIP_CODEC_G711_64kbps.
 */
namespace Normero.SupplicantManagement
{
    public enum WLAN_VoIP_CODEC_ID
	{
		WLAN_VoIP_CODEC_G711_64kbps,
		WLAN_VoIP_CODEC_G711_56kbps,
		WLAN_VoIP_CODEC_G711_48kbps,
		WLAN_VoIP_CODEC_G722_64kbps,	
		WLAN_VoIP_CODEC_G722_56kbps,	
		WLAN_VoIP_CODEC_G722_48kbps,
		WLAN_VoIP_CODEC_G722_1_32kbps,
		WLAN_VoIP_CODEC_G722_1_24kbps,
		WLAN_VoIP_CODEC_G722_1_16kbps,
		WLAN_VoIP_CODEC_G723_1_6_4kbps,
		WLAN_VoIP_CODEC_G723_1_5_3kbps,
		WLAN_VoIP_CODEC_G726_16kbps,
		WLAN_VoIP_CODEC_G726_24kbps,
		WLAN_VoIP_CODEC_G726_32kbps,
		WLAN_VoIP_CODEC_G726_40kbps,
		WLAN_VoIP_CODEC_G728_12_8kbps,
		WLAN_VoIP_CODEC_G728_16kbps,
		WLAN_VoIP_CODEC_G729_8kbps,
		WLAN_VoIP_CODEC_G729a_8kbps,
		WLAN_VoIP_CODEC_G729b_8kbps,
		WLAN_VoIP_CODEC_G729ab_8kbps,
		WLAN_VoIP_CODEC_G729d_6_4kbps,
		WLAN_VoIP_CODEC_G729e_8kbps,
		WLAN_VoIP_CODEC_G729e_11_8kbps,
		/// <summary>
		/// The variable-rate codecs start here at 24; reordering anything above changes their
		/// values.
		/// </summary>
		WLAN_VoIP_CODEC_GIPS_iPCM_VARIABLE,
		WLAN_VoIP_CODEC_G722_2_VARIABLE,
		WLAN_VoIP_CODEC_SPEEX_VARIABLE,
		WLAN_VoIP_CODEC_GIPS_iSAC_VARIABLE,	
	};
}
