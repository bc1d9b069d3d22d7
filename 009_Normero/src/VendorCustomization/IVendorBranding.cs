namespace Normero.VendorCustomization
{
	/// <summary>
	/// Summary description for IVendorBranding.
	/// </summary>
	public interface IVendorBranding
	{
		string VendorName { get; }
		string VendorUrl { get; }
		string VendorApplicationName { get;}
		string StagingUrl { get; }
		string LoginText { get; }
		string LogoutText { get; }
		string AccountBrandText { get; }
	} // IVendorBranding
} // Normero.VendorCustomization
