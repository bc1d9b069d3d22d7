/*
 * Lists cipher choices numbered 0 to 7; an unset field holds eUnknownAlg, which is zero.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_ALGORITHM
    {
        eUnknownAlg = 0,
        eNoWep,
        eWep40bit,
        eWep104bit,
        eCkip40bit,
        eCkip104bit,
        eTkip,
        eCcmp
    }
}
