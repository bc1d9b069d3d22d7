/*
 * Two report kinds valued 0 and 1; the default is e11kStatistics.
 */
namespace Normero.SupplicantManagement
{
  public enum INTEL_11K_REPORT_TYPE
  {
  	e11kStatistics,
  	e11kNeighbors,  	
  };
}
