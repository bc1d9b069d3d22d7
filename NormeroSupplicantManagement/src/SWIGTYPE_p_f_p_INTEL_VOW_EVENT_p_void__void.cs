/*
 * Keeps a native pointer behind an opaque managed type that only same-assembly code can wrap or
 * unwrap.
 */
using System;
using System.Runtime.InteropServices;

namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public
 class SWIGTYPE_p_f_p_INTEL_VOW_EVENT_p_void__void {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_f_p_INTEL_VOW_EVENT_p_void__void(IntPtr cPtr, bool futureUse) {
    // HandleRef keeps this wrapper reachable while the pointer is in a native call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_f_p_INTEL_VOW_EVENT_p_void__void() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_f_p_INTEL_VOW_EVENT_p_void__void obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
