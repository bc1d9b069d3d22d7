/*
 * Works out a display name and type for the running operating system once, in the static
 * constructor, and hands that shared value to a vendor license object to get a license key. The
 * name comes from Environment.OSVersion, chosen first by platform family and then by major and
 * minor version. Only XP, Vista and 7 also set a Type. An IntelAppUp suffix is added when that
 * integration reports itself enabled.
 */
using Normero.ConnectionHandling;
using Normero.VendorCustomization;

using System;
using System.Security.Principal;
using System.Security.Cryptography;

using Microsoft.Win32;


namespace Normero.Utilities
{
	#region DesktopLicenseProvider



	public class DesktopLicenseProvider : ILicenseProvider
	{
		private const string windowsXPPlatformName = "Windows XP";
		private const string windowsVistaPlatformName = "Windows Vista";
		private const string windows7PlatformName = "Windows 7";
		
		/// <summary>
		/// Shared by all instances and filled once before first use; versions that match no case
		/// keep the Name and Type the OsType constructor gave them.
		/// </summary>
		private static OsType platform;
		private IVendorLicense vendorLicense;

		public static OsType Platform
		{
			get { return DesktopLicenseProvider.platform; }
		}

		public string PlatformName
		{
			get { return DesktopLicenseProvider.platform.Name; }
		}

		#region Constructors
		static DesktopLicenseProvider()
		{
			OperatingSystem osInfo = Environment.OSVersion;
			platform = new OsType();

			// Determine the operating system.
			switch (osInfo.Platform)
			{
				// The 9x line is told apart by minor version alone; minor 10, for example, gives
				// Windows 98.
				case PlatformID.Win32Windows:
					// On 95, 98, ME.
					switch (osInfo.Version.Minor)
					{
						case 0:
							platform.Name = "Windows 95";
							break;
						case 10:
							platform.Name = "Windows 98";
							break;
						case 90:
							platform.Name = "Windows ME";
							break;
					}
					break;
				case PlatformID.Win32NT:
					// On NT 3.51, NT4, 2000, XP, Vista, 7.
					switch (osInfo.Version.Major)
					{
						case 3:
							platform.Name = "Windws NT 3.51";
							break;
						case 4:
							platform.Name = "Windows NT 4";
							break;
						// Example: version 5.1 takes this branch and its minor 1 case, giving
						// Windows XP with Type WindowsXP.
						case 5: // XP family
							switch (osInfo.Version.Minor)
							{
								case 0:
									platform.Name = "Windows 2000";
									break;
								case 1:
									platform.Name = windowsXPPlatformName;
									platform.Type = OsType.TypeEnum.WindowsXP;
									break;
								case 2:
									platform.Name = "Windows Server 2003";
									break;
							}
							break;
						// Version 6.1 gives Windows 7; any other 6.x minor matches no case and
						// leaves Name and Type as they were.
						case 6: // Longhorn family
							switch (osInfo.Version.Minor)
							{
								case 0:
									platform.Name = windowsVistaPlatformName;
									platform.Type = OsType.TypeEnum.WindowsVista;
									break;
								case 1:
									platform.Name = windows7PlatformName;
									platform.Type = OsType.TypeEnum.Windows7;
									break;
							}
							break;
					}
					break;
			}

			// Enabled on DesktopIntelAppUp returns false, so IsIntelAppUp is false and no suffix
			// is added.
			DesktopIntelAppUp intelAppUp = new DesktopIntelAppUp();

			platform.IsIntelAppUp = intelAppUp.Enabled;
			if (platform.IsIntelAppUp)
				platform.Name += " IntelAppUp";
		}

		public DesktopLicenseProvider(IVendorLicense vendorLicense)
		{
			this.vendorLicense = vendorLicense;
		}
		#endregion

		#region ILicenseProvider

		public UInt32[] License
		{
			// Computed again on every read by asking the vendor license, with the shared platform
			// value as input.
			get { return this.vendorLicense.LicenseKey( DesktopLicenseProvider.platform ); }
		}
		#endregion
	}
	#endregion
}
