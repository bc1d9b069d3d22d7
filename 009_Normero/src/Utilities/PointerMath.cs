using System;

namespace Normero.Utilities
{
	/// <summary>
	/// Provides some arathmetic operations that are valid between pointers.
	/// </summary>
	public static class PointerMath  
	{
		/// <summary>
		/// Adds some bytes to a pointer's address.
		/// </summary>
		/// <param name="pointer"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		public static IntPtr OffsetPointer(IntPtr pointer, Int64 offset)
		{
			// Overflow past 64 bits wraps silently; on a 32-bit process the IntPtr constructor
			// throws if the result does not fit.
			Int64 result = pointer.ToInt64() + offset;
			return new IntPtr(result);
		}
	}
}
