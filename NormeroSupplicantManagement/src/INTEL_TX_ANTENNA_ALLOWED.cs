/*
 * Transmit antenna limits: all antennas is zero and the default, A is 1 and B is 2.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_TX_ANTENNA_ALLOWED
    {
        eAntAllowedAll = 0,
        eAntAllowedA,
        eAntAllowedB
    }
}
