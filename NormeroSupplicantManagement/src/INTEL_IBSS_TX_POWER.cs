/*
 * Transmit power steps rising from eIbssTxPwrMin (1) to eIbssTxPwrMax (5); zero is unknown.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_IBSS_TX_POWER
    {
        eUnknownIbssTxPwr = 0,
        eIbssTxPwrMin,
        eIbssTxPwrL1,
        eIbssTxPwrL2,
        eIbssTxPwrL3,
        eIbssTxPwrMax
    }
}
