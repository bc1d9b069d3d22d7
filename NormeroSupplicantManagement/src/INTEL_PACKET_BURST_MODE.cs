/*
 * Disable is zero and enable is one; ePktBurstModeMax, two, counts the real settings.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_PACKET_BURST_MODE
    {
        ePktBurstModeDisable = 0,
        ePktBurstModeEnable,
        ePktBurstModeMax
    }
}
