/*
 * Enumerates the two UI handling modes, Concurrent and Blocking.
 */
namespace Normero.ConnectionHandling
{
	public enum UIHandlingMode
	{
		Concurrent,
		Blocking
	}
}
