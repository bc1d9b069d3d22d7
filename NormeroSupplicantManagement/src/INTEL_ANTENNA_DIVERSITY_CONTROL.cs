/*
 * Tells how a diversity value is treated; zero, the default, is eDiversityIgnore.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_ANTENNA_DIVERSITY_CONTROL
    {
        eDiversityIgnore = 0,
        eGetDefaultDiversity,
        eDiversityOverride
    }
}
