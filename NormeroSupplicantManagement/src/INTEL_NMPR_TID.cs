/*
 * INTEL_NMPR_TID_0 to INTEL_NMPR_TID_7 have values 0 to 7, so a number casts directly to its
 * member; INTEL_NMPR_TID_MGMT is 8 and INTEL_NMPR_TID_MAX, 9, counts all before it.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_NMPR_TID
    {
        INTEL_NMPR_TID_0,
        INTEL_NMPR_TID_1,
        INTEL_NMPR_TID_2,
        INTEL_NMPR_TID_3,
        INTEL_NMPR_TID_4,
        INTEL_NMPR_TID_5,
        INTEL_NMPR_TID_6,
        INTEL_NMPR_TID_7,
        INTEL_NMPR_TID_MGMT,
        INTEL_NMPR_TID_MAX
    }
}
