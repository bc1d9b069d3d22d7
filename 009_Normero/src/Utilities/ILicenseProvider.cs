namespace Normero.Utilities
{
	/// <summary>
	/// Summary description for ILicenseProvider.
	/// </summary>
	public interface ILicenseProvider
	{
		string PlatformName { get; }
		uint[] License { get; }
	} // ILicenseProvider
} // Normero.Utilities
