using System;
using Normero.VendorCustomization;

namespace Normero.SupplicantManagement
{
    /// <summary>
    /// Chooses the wireless supplicant manager for this machine.
    /// </summary>
    public static class DesktopSupplicantManager
    {
        /// <summary>
        /// Tries the managers in the order Intel PROSet, Native Wifi, Zero Config, NDIS and returns
        /// the first whose API answers. Each attempt fails when its API is missing: the library or
        /// entry point is not there, or the API reports an error or an unsupported version. Returns
        /// null, never throws, when none answers; the caller then reports an unsupported wireless
        /// connection manager. The branding only names the program; it does not affect the choice.
        /// </summary>
        public static ISupplicantManager GetSupplicantManager(IVendorBranding vendorBranding)
        {
            Func<ISupplicantManager>[] managers =
            {
                () => new IntelPROSetManager(),
                () => new NativeWiFiManager(),
                ZeroConfig,
                NDIS
            };

            foreach (Func<ISupplicantManager> create in managers)
            {
                try
                {
                    return create();
                }
                catch
                {
                    // This API is absent; try the next one.
                }
            }

            return null;
        }

        /// <summary>
        /// The Zero Config helper (WZC.dll) also initialises where only its NDIS query works, so
        /// Zero Config counts as present only when its service also returns the preferred list.
        /// </summary>
        static ISupplicantManager ZeroConfig()
        {
            WindowsZeroConfigManager manager = new WindowsZeroConfigManager();
            manager.GetPreferredList();
            return manager;
        }

        /// <summary>
        /// NDIS is read through the same helper library, so it needs the helper to initialise.
        /// </summary>
        static ISupplicantManager NDIS()
        {
            if (WindowsZeroConfigWrapper.Init() == IntPtr.Zero)
            {
                throw new ApplicationException("Couldn't initialize the NDIS query.");
            }

            return new NDISManager();
        }
    }
}
