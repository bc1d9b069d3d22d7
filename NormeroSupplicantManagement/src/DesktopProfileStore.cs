/*
 * Gives ProfileStore its encryption step through Windows DPAPI with CurrentUser scope and no extra
 * entropy, so only the same user account can decrypt the result.
 */
using System.Security.Cryptography;

namespace Normero.SupplicantManagement
{
    public class DesktopProfileStore : ProfileStore
    {
        protected override byte[] Encrypt(byte[] data)
        {
            return ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
        }

        protected override byte[] Decrypt(byte[] data)
        {
            return ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser);
        }
    }
}
