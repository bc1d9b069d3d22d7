/*
 * Key entry forms: a hex key is zero and the default, and a passphrase is one.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_USER_ALGORITHM
    {
        eHexKey = 0,
        ePassphrase
    }
}
