/*
 * Adds a signed byte offset to a native pointer using 64-bit arithmetic.
 */
using System;

namespace Normero.Utilities
{
    public static class PointerMath
    {//cl

        static public IntPtr OffsetPointer(IntPtr pointer, long offset)
        {
            return new IntPtr( ((long)pointer) + offset);
        }
    }//cl
}
