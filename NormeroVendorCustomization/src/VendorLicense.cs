/*
 * Picks a four-element license key for the running platform by testing an OsType against each
 * supported platform in turn and returning the matching fixed array. The Intel AppUp flag is
 * tested before the OS type, so it takes precedence over every Windows version. A platform that
 * matches none of the checks gets a newly allocated four-element array.
 */
using System;

namespace Normero.VendorCustomization
{
    public class VendorLicense : IVendorLicense
    {
        // These values are provided by Normero for specific vendors
        private readonly uint[] windowsXPLicense = new uint[] 
        {0x00000000, 0x00000000, 0x00000000, 0x00000000};

        private readonly uint[] windowsVistaLicense = new uint[]
        {0x00000000, 0x00000000, 0x00000000, 0x00000000};

        private readonly uint[] windows7License = new uint[]
		{0x00000000, 0x00000000, 0x00000000, 0x00000000};

        private readonly uint[] intelAppUppLicense = new uint[]
        {0x00000000, 0x00000000, 0x00000000, 0x00000000};

        private readonly uint[] smartphoneLicense = new uint[]
        { 0x00000000, 0x00000000, 0x00000000, 0x00000000 };
		
        private readonly uint[] pocketpcLicense = new uint[]
        { 0x00000000, 0x00000000, 0x00000000, 0x00000000 };

        /// <summary>
        /// Returns the field array itself, not a copy, so a caller that writes into it changes what
        /// later calls return.
        /// </summary>
        public uint[] LicenseKey(OsType oste)
        {
            // Allocated on every call, but returned only when no platform matches, still holding
            // default values.
            uint[] LicenseUints = new uint[4];

            // Checked first, so an AppUp install gets the AppUp key whatever its Windows version.
            if (oste.IsIntelAppUp)
            {
                return intelAppUppLicense;
            }

            if (oste.Type == OsType.TypeEnum.Windows7)
            {
                return windows7License;
            }

            if (oste.Type == OsType.TypeEnum.WindowsVista)
            {
                return windowsVistaLicense;
            }

            if (oste.Type == OsType.TypeEnum.WindowsXP)
            {
                return windowsXPLicense;
            }
            if (oste.Type == OsType.TypeEnum.WindowsMobileSmartPhone)
            {
                return smartphoneLicense;
            }
            if (oste.Type == OsType.TypeEnum.WindowsMobilePocketPC)
            {
                return pocketpcLicense;
            }

            // Reached for any OS type not tested above.
            return LicenseUints;
        }
    }
}
