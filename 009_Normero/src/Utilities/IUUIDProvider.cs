using System;
using Normero.VendorCustomization;

namespace Normero.Utilities
{
	/// <summary>
	/// Summary description for IUUIDProvider.
	/// </summary>
	public interface IUUIDProvider
	{
		Guid Create(IVendorLicense vendorLicense);
		Guid Retrieve();
		void Save(Guid uuid);
	} // IUUIDProvider
} // Normero.Utilities
