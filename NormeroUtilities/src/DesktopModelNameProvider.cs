/*
 * Supplies no model name on desktop; ModelName always returns null.
 */
namespace Normero.Utilities
{
	public class DesktopModelNameProvider : IModelNameProvider
	{
		public string ModelName
		{
			get { return null; }
		}
	}
}
