/*
 * Response codes in two groups: register results run 0 to 5 and unregister results 6 to 9;
 * INTEL_VOW_DLS_RESP_CODE_Count is 10.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_VOW_DLS_RESP_CODE
    {
        INTEL_VOW_DLS_REGISTER_SUCCESS,
        INTEL_VOW_DLS_REGISTER_ERR_EXCEED_DMA_COUNT,
        INTEL_VOW_DLS_REGISTER_ERR_DLS_DISABLED,
        INTEL_VOW_DLS_REGISTER_ERR_PEER_REJECTED,
        INTEL_VOW_DLS_REGISTER_ERR_PEER_NOT_FOUND,
        INTEL_VOW_DLS_REGISTER_ERR_ALREADY_REGISTERED,
        /// <summary>
        /// Unregister codes start at 6, so adding a register code above this line shifts every one
        /// of them.
        /// </summary>
        INTEL_VOW_DLS_UNREGISTER_SUCCESS,
        INTEL_VOW_DLS_UNREGISTER_ERR_NOT_ASSOCIATED,
        INTEL_VOW_DLS_UNREGISTER_ERR_TIMEOUT,
        INTEL_VOW_DLS_UNREGISTER_ERR_NOT_REGISTERED,
        INTEL_VOW_DLS_RESP_CODE_Count
    }
}
