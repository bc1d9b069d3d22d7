using Normero.SupplicantManagement;
using Xunit;

namespace Normero.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void OpenNetworkMatchesOpenProfileAndNotAProtectedOne()
        {
            Security open = new Security(Security.Type.None);
            Assert.Equal(Security.Type.None, open.FindBestMatch(new Security(Security.Type.None)));
            Assert.Equal(Security.Type.Unspecified, open.FindBestMatch(new Security(Security.Type.WPA2)));
        }
    }
}
