namespace Normero.VendorCustomization
{
    /// <summary>
    /// Fixed brand strings for the hotspot client; every value is a compile-time constant or null.
    /// </summary>
    public class VendorBranding : IVendorBranding
    {
        private const string vendorName               = "Normero";
        private const string vendorApplicationName    = "Easy WiFi";
        private const string vendorUrl                = "http://www.wifi-vendor.example/";
        /// <summary>
        /// Unlike the other addresses, this value has no scheme prefix, so callers that build links
        /// from it must not assume it starts with http.
        /// </summary>
        private const string vendorSupportUrl         = "forum.wifi-vendor.example";
        /// <summary>
        /// Returned unchanged by StagingUrl, so the address can be changed here without changing
        /// the client's other logic.
        /// </summary>
        private const string stagingUrl               = "http://my.staging.wifi-vendor.example/";

        /// <summary>
        /// The name of the vendor
        /// </summary>
        public string VendorName
        {
            get
            {
                return vendorName;
            }
        }

        /// <summary>
        /// The Url of the Vendor web site
        /// </summary>
        public string VendorUrl
        {
            get
            {
                return vendorUrl;
            }
        }

        /// <summary>
        /// The Vendor Support Url
        /// </summary>
        public string VendorSupportUrl
        {
            get
            {
                return vendorSupportUrl;
            }
        }

        /// <summary>
        /// The name of the vendor Application
        /// </summary>
        public string VendorApplicationName
        {
            get
            {
                return vendorApplicationName;
            }
        }

        /// <summary>
        /// Used in some installs for testing a new version without updating the client
        /// </summary>
        public string StagingUrl
        {
            get
            {
                return stagingUrl;
            }
        }
 
        /// <summary>
        /// Replacement text for [login] text, e.g. Login:
        /// </summary>
        public string LoginText
        {
            get
            {
                // Null rather than empty text, so callers must handle a missing replacement for
                // the [login] placeholder.
                return null;
            }
        }

        /// <summary>
        /// Replacement text for [logout] text, e.g. Logout
        /// </summary>
        public string LogoutText
        {
            get
            {
                // Null, like LoginText, so [logout] gets no replacement text from this vendor.
                return null;
            }
        }
 
        /// <summary>
        /// Replacement text for the brand to be applied to the account user return for this subscriber,
        /// e.g. Acme User #1 to Acme:
        /// </summary>
        public string AccountBrandText
        {
            get
            {
                // Null, so no brand replacement is given for account user text.
                return null;
            }
        }
    }
}
