/*
 * Radio power state; off is zero and therefore the default value.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_RADIO_STATE
    {
        eRadioOff = 0,
        eRadioOn
    }
}
