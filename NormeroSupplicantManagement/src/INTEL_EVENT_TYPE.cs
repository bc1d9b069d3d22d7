/*
 * Event kinds numbered from zero, so no member marks unknown; INTEL_EVENT_TYPE_Count equals six,
 * the number of members before it.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_EVENT_TYPE
    {
        INTEL_EVENT_TYPE_QOS_ADDTS,
        INTEL_EVENT_TYPE_QOS_DELTS,
        INTEL_EVENT_TYPE_QOS_STATISTICS,
        INTEL_EVENT_TYPE_RADIO_MEASUREMENT_REPORT,
        INTEL_EVENT_TYPE_QOS_DELTS_FLOW_TIMEOUT,
        INTEL_EVENT_TYPE_11K_REPORT,
        INTEL_EVENT_TYPE_Count

    }
}
