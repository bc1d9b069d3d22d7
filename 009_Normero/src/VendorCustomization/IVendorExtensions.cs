/*
 * Contract for vendor-specific registration data: a registration type, an indexed list of named
 * elements whose names and values are read by position and set by name, and a user code check.
 */
using System;
using Normero.ConnectionHandling;

namespace Normero.VendorCustomization
{
	public enum RegistrationType
	{
		PinRegistration,
		UserCode
	} // RegistrationType

	/// <summary>
	/// Summary description for IVendorExtensions.
	/// </summary>
	public interface IVendorExtensions
	{
		RegistrationType ClientRegistrationType { get; }

		int getRegElementCount();

		String getElementNameAt(int index);

		String getElementValueAt(int index);

		void setElement(String elementName, String elementValue, int index);

		void setElement(String elementName, String elementValue);

		String ElementUserCode { get; }

		bool ValidateUserCode(String usercode);
	} // IVendorExtensions
} // Normero.VendorCustomization
