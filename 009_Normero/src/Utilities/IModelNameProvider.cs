namespace Normero.Utilities
{
	/// <summary>
	/// Summary description for IModelNameProvider.
	/// </summary>
	public interface IModelNameProvider
	{
		string ModelName { get; }
	} // IModelNameProvider
} // Normero.Utilities
