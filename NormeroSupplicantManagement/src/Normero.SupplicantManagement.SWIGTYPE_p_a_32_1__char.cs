/*
 * Holds an unmanaged pointer as an opaque handle with no operations of its own, so native calls
 * can take it back through getCPtr.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_a_32_1__char {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_a_32_1__char(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_a_32_1__char() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// A null wrapper yields a handle with a zero pointer.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_a_32_1__char obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
