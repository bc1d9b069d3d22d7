/*
 * Credential handling modes with explicit values 0 to 2; zero, eCredSave, is the default.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_DOT1X_CREDENTIAL_MODE
    {
        eCredSave = 0,
        eCredPrompt = 1,
        eCredSSO = 2
    }
}
