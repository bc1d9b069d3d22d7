namespace Normero.VendorCustomization
{
	public enum OsType
	{
		WindowsXP,
		WindowsVista,
		WindowsMobileSmartPhone,
		WindowsMobilePocketPC
	} // OsType

	/// <summary>
	/// Summary description for IVendorLicense.
	/// </summary>
	public interface IVendorLicense
	{
		System.UInt32[] LicenseKey(OsType os);
	} // IVendorLicense
} // Normero.VendorCustomization
