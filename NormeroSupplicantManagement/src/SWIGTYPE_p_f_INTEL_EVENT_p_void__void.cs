/*
 * Wraps a native pointer in an opaque managed handle: internal code builds it from a raw pointer
 * and reads the pointer back through getCPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public
 class SWIGTYPE_p_f_INTEL_EVENT_p_void__void {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_f_INTEL_EVENT_p_void__void(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_f_INTEL_EVENT_p_void__void() {
    // Subclasses start with a zero pointer.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_f_INTEL_EVENT_p_void__void obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
