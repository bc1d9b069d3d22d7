/*
 * Names adapter models; zero is the unknown default, and the rest count up from one.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_ADAPTER_TYPE
    {
        eUnknownType = 0,
        eCalexico1 ,
        eCx2bg,
        eCx2abg,
        eShasta,
        eCx2Caswellbg,
        eCx2Caswellabg,
        eGolanabg,
        eKedronabgn
    }
}
