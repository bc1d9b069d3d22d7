using Normero.VendorCustomization;

namespace Normero.VendorCustomization
{
    public class VendorLicense : IVendorLicense
    {
        /// <summary>
        /// Each listed OS gets its own stored array, returned by reference. readonly only stops the
        /// field being reassigned, so a caller writing into the result changes what later calls
        /// return.
        /// </summary>
        public uint[] LicenseKey(OsType os)
        {
            // Fallback for any other OsType: a new four-element array on each call, so writes to
            // it never carry over.
            uint[] key = { 0, 0, 0, 0 };

            if (os == OsType.WINDOWS_VISTA)
            {
                return windowsVistaLicense;
            }

            if (os == OsType.WINDOWS_XP)
            {
                return windowsXPLicense;
            }

            if (os == OsType.SMARTPHONE)
            {
                return smartphoneLicense;
            }

            if (os == OsType.POCKET_PC)
            {
                return pocketpcLicense;
            }

            return key;
        }

        /// <summary>
        /// Your key to run on XP
        /// </summary>
        private readonly uint[] windowsXPLicense = { 0x00000000, 0x00000000, 0x00000000, 0x00000000 };

        /// <summary>
        /// Your key to run on Vista
        /// </summary>
        private readonly uint[] windowsVistaLicense = { 0x00000000, 0x00000000, 0x00000000, 0x00000000 };

        /// <summary>
        /// Your key to run on Smartphone
        /// </summary>
        private readonly uint[] smartphoneLicense = { 0x00000000, 0x00000000, 0x00000000, 0x00000000 };

        /// <summary>
        /// Your key to run on PocketPC
        /// </summary>
        private readonly uint[] pocketpcLicense = { 0x00000000, 0x00000000, 0x00000000, 0x00000000 };
    }
}
