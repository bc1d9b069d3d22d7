/*
 * IBSS modes numbered 0 to 3; zero is unknown and three is eIbssDisabled.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_IBSS_MODE
    {
        eUnknownIbssMode = 0,
        eIbssEnabled,
        eIbssOpenDisabled,
        eIbssDisabled
    }
}
