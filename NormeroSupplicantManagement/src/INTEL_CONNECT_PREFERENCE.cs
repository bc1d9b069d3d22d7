/*
 * Connection preference between network kinds, numbered 1 to 4; zero is unknown.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_CONNECT_PREFERENCE
    {
        eUnknownConnPref = 0,
        eBssOverIbss,
        eIbssOverBss,
        eBssOnly,
        eIbssOnly
    }
}
