/*
 * Confirmation results for a DLS request, numbered from zero, so success is 0 and the default; the
 * other nine run 1 to 9, and INTEL_VOW_DLS_CONFIRM_STATUS_MAX, 10, counts them all.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_VOW_DLS_CONFIRM_STATUS
    {
        INTEL_VOW_DLS_REQUEST_SUCCESS,
        INTEL_VOW_DLS_DMA_ALREADY_REQUESTED,
        INTEL_VOW_DLS_DMA_EXCEED_COUNT,
        INTEL_VOW_DLS_NOT_ASSOCIATED,
        INTEL_VOW_DLS_RESPONSE_TIMEOUT,
        INTEL_VOW_DLS_INVALID_PARAMETERS,
        INTEL_VOW_DLS_NOT_ALLOWED,
        INTEL_VOW_DLS_NOT_PRESENT,
        INTEL_VOW_DLS_NOT_QSTA,
        INTEL_VOW_DLS_REFUSED,
        INTEL_VOW_DLS_CONFIRM_STATUS_MAX
    }
}
