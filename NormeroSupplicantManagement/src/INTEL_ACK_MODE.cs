/*
 * Disabled is explicitly 0, so a default value means disabled.
 */
namespace Normero.SupplicantManagement
{
  public enum INTEL_ACK_MODE
  {
    eACKModeDisabled = 0,
    eACKModeEnabled
  }
}
