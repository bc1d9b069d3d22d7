/*
 * Five roaming levels numbered from zero, so eRoamAggressivenessLevelN has the value N, for
 * example level 3 is 3.
 */
namespace Normero.SupplicantManagement
{

    public enum INTEL_ROAM_AGGRESSIVENESS_LEVEL
    {
        eRoamAggressivenessLevel0,
        eRoamAggressivenessLevel1,
        eRoamAggressivenessLevel2,
        eRoamAggressivenessLevel3,
        eRoamAggressivenessLevel4
    }
}
