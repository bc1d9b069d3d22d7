/*
 * Carries an unmanaged pointer as an opaque handle that managed code cannot read, only hand back
 * to native calls through getCPtr.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__vectorTchar_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorTchar_p_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorTchar_p_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Passing null gives a zero-pointer handle rather than throwing.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTchar_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
