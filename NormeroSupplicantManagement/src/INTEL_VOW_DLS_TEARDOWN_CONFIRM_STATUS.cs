/*
 * Teardown outcomes numbered 0 to 2, success first; the MAX member, 3, counts them.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_VOW_DLS_TEARDOWN_CONFIRM_STATUS
    {
        INTEL_VOW_DLS_TEARDOWN_SUCCESS,
        INTEL_VOW_DLS_PEER_NOT_REQUESTED,
        INTEL_VOW_DLS_TEARDOWN_FAILURE,
        INTEL_VOW_DLS_TEARDOWN_CONFIRM_STATUS_MAX
    }
}
