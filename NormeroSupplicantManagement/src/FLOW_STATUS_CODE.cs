/*
 * Status codes numbered 0 to 5 in declaration order; a default value reads
 * FLOW_STATUS_CODE_SUCCESS, not UNKNOWN.
 */
namespace Normero.SupplicantManagement
{
  public enum FLOW_STATUS_CODE
  {
     FLOW_STATUS_CODE_SUCCESS,
     FLOW_STATUS_CODE_REQUEST_DECLINED,
     FLOW_STATUS_CODE_INVALID_PARAMETERS,
     FLOW_STATUS_CODE_REJECTED_WITH_SUGGESTED_CHANGES,
     FLOW_STATUS_CODE_REJECTED_FOR_DELAY_PERIOD,
     FLOW_STATUS_CODE_UNKNOWN
  }
}
