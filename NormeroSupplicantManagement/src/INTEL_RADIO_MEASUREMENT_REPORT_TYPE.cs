/*
 * Two report kinds with explicit values: statistics at 0 and neighbors at 1.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_RADIO_MEASUREMENT_REPORT_TYPE
    {
        eStatistics = 0,
        eNeighbors = 1
    }
}
