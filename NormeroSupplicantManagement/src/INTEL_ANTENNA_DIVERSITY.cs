/*
 * Antenna diversity settings; auto is zero and the default, and eUnknownDiversity comes last, at
 * four.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_ANTENNA_DIVERSITY
    {
        eDiversityAuto = 0,
        eDiversityA,
        eDiversitySlow,
        eDiversityB,
        eUnknownDiversity
    }
}
