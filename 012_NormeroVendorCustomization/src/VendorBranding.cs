namespace Normero.VendorCustomization
{
    /// <summary>
    /// Every member is a constant or a literal, so branding only changes through a rebuild and no
    /// state is read at run time.
    /// </summary>
    public class VendorBranding : IVendorBranding
    {
        /// <summary>
        /// The name of the OEM
        /// </summary>
        private const string vendorName = "Skylane";

        public string VendorName
        {
            // VendorApplicationName is a separate constant, so a rename has to touch both values.
            get { return vendorName; }
        }

        /// <summary>
        /// The OEM's support site
        /// </summary>
        private const string vendorUrl = "https://service.provider.example/portal/Login/2/";

        public string VendorUrl
        {
            // This is the same address as StagingUrl, but each getter holds its own literal.
            // Moving the portal means editing both.
            get { return "https://service.provider.example/portal/Login/2/"; }
        }

        /// <summary>
        /// The name of the OEM application.
        /// </summary>
        private const string vendorApplicationName = "Skylane Connect";

        public string VendorApplicationName
        {
            get { return vendorApplicationName; }
        }

        /// <summary>
        /// OEM Staging URL.
        /// </summary>
        private const string stagingUrl = "https://service.provider.example/portal/Login/2/";

        public string StagingUrl
        {
            get { return "https://service.provider.example/portal/Login/2/"; }
        }

        /// <summary>
        /// This function from the client framework request for the framework components level customized 
        /// text to display on the OEM UI displayed at time of the login retry pages.
        /// Returning null will indicate that the default text should be used.
        /// </summary>
        public string LoginText
        {
            get { return null; }
        }

        /// <summary>
        /// This function from the client framework request for the framework components level customized 
        /// text to display on the OEM UI displayed at time of the logout retry pages.
        /// Returning null will indicate that the default text should be used.
        /// </summary>
        public string LogoutText
        {
            get { return null; }
        }

        /// <summary>
        /// This function from the client framework request for the framework components level customized 
        /// text to display on the OEM UI displayed on the Account Brand page.
        /// Returning null will indicate that the default text should be used.
        /// </summary>
        public string AccountBrandText
        {
            get { return null; }
        }
    }
}
