/*
 * Association states; zero is unknown, then values 1 to 6 end with eDetectingRadar.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_ASSOC_STATUS
    {
        eUnknownAssocStatus = 0,
        eAssociated,
        eNotAssociated,
        eIbssCreated,
        eIbssJoined,
        eRoamed,
        eDetectingRadar
    }
}
