namespace Normero.Utilities
{
	/// <summary>
	/// Summary description for IKeyProvider.
	/// </summary>
	public interface IKeyProvider
	{
		byte[] Create();
		byte[] Retrieve();
		void Save(byte[] keyBytes);
	} // IKeyProvider
}
