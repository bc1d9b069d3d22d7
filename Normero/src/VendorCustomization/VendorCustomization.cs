namespace Normero.VendorCustomization
{
    /// <summary>
    /// Chooses which registration flow the client offers: PIN or user code.
    /// </summary>
    public enum RegistrationType
    {
        Default,
        UserCode,
        AUTOREGISTER,
        USEROPTIN
    }

	/// <summary>
	/// Defines strings used to brand the user interface.
	/// </summary>
	/// <remark>
	/// This interface is an intermediary, providing an indirect
	/// reference to the closeable code in RingLeader.
	/// </remark>
	public interface IVendorBranding
	{
		string VendorName { get; }
		string VendorUrl { get; }
        string VendorSupportUrl { get; }
		string VendorApplicationName { get; }
		string StagingUrl { get; }
		string LoginText { get; }
		string LogoutText { get; }
		string AccountBrandText { get; }
	}

	/// <summary>
	/// Provides licensing info to the Normero API.
	/// </summary>
	/// <remarks>
	/// This interface is an intermediary, providing an indirect
	/// reference to the closeable code in RingLeader.
	/// </remarks>
	public interface IVendorLicense
	{
		/// <summary>
		/// The license key depends on the operating system type.
		/// </summary>
		uint[] LicenseKey(OsType os);
	}

	/// <summary>
	/// Vendor-specific registration data, held as name/value pairs that are read by index.
	/// </summary>
	public interface IVendorExtensions
	{
                // Extension that says what kind of registration the client supports.
                RegistrationType ClientRegistrationType { get; }

		// Total number of ELEMENT_VALUE pairs
		int getRegElementCount();

		// Get the element name at a particular index
		string getElementNameAt (int index);

		// Get the element value at a particular index
		string getElementValueAt (int index);

		// Set element value at an index
		void setElement (string elementName, string elementValue, int index);

        // Set element value w/o an index
        void setElement(string elementName, string elementValue);

        // Get user code..
        string ElementUserCode { get; }

        // Validate user code..
        bool ValidateUserCode(string usercode);
	}

} // namespace Normero.VendorCustomization
