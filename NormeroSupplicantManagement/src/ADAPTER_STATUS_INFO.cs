/*
 * Status codes numbered 0 to 6 in order; the default value 0 is eAdapterNoProblem.
 */
namespace Normero.SupplicantManagement
{
  public enum ADAPTER_STATUS_INFO
  {
     eAdapterNoProblem,  
     eNoPhysicalAdapterInstalled,
     eAdapterDisabled,
     eAdapterDriverNotLoaded,
     eTransportDriverNotBound,
     eAdapterMayHaveAnyOtherProblem,
     eDriverNotInstalled
  };
}
