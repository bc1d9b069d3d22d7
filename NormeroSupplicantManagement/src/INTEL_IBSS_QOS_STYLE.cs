/*
 * Two styles; zero, the default, disables WMM, and one enables it.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_IBSS_QOS_STYLE
    {
        eIbssQoSStyleWMMDisabled = 0,
        eIbssQoSStyleWMMEnabled
        
    }
}
