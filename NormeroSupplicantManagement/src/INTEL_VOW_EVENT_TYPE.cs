/*
 * Event kinds numbered 0 to 2; INTEL_VOW_EVENT_Count, three, counts them.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_VOW_EVENT_TYPE
    {
        INTEL_VOW_EVENT_REGISTER_DLS_RESP,
        INTEL_VOW_EVENT_UNREGISTER_DLS_RESP,
        INTEL_VOW_EVENT_DLS_DIRECT_RESP,
        INTEL_VOW_EVENT_Count
    }
}
