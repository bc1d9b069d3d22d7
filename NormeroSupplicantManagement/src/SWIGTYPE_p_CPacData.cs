/*
 * Wraps a native pointer as an opaque handle; no member here reads or frees what it points to.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_CPacData {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_CPacData(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_CPacData() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_CPacData obj) {
    // A null wrapper becomes a zero pointer, so native code receives null.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
