/*
 * Request kinds 0 to 2; their numbering differs from INTEL_PAC_TYPE, so casting between the two
 * mismatches.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_PAC_TYPE_REQUEST
    {
        ePacRequestTunnel = 0,
        ePacRequestMachine,
        ePacRequestAll
        
    }
}
