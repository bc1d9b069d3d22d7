/*
 * PSP settings: ePspCam is 1, levels 1 to 5 are values 2 to 6, and ePspAuto is 7.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_PSP_MODE
    {
        eUnknownPsp = 0,
        ePspCam,
        ePspLevel1,
        ePspLevel2,
        ePspLevel3,
        ePspLevel4,
        ePspLevel5,
        ePspAuto
    }
}
