/*
 * Wraps an unmanaged address in an opaque handle that managed code can only store and pass back to
 * native calls.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_a_50__char {
  private HandleRef swigCPtr;

  /// <summary>
  /// Tying the pointer to this wrapper keeps the wrapper alive until a native call using the handle
  /// returns.
  /// </summary>
  internal SWIGTYPE_p_a_50__char(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_a_50__char() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_a_50__char obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
