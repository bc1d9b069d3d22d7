/*
 * PAC kinds, tunnel at 1 and machine at 2; zero is unknown.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_PAC_TYPE
    {
        eFastPacUnknown = 0,
        eFastPacTunnel,
        eFastPacMachine
    }
}
