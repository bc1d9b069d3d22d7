/*
 * Disabled is explicitly 0 and so is the default; Enabled is 1.
 */
namespace Normero.SupplicantManagement
{
  public enum INTEL_11N_MODE
  {
    e11nModeDisabled = 0,
    e11nModeEnabled
  };
}
