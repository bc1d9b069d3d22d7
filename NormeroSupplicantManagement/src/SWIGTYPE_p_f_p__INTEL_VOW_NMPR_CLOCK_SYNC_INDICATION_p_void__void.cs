/*
 * Holds a native function pointer as an opaque handle; no member here calls or frees it.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_f_p__INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION_p_void__void {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_f_p__INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION_p_void__void(IntPtr cPtr, bool futureUse) {
    // Tying the handle to this wrapper keeps the wrapper from being collected while a platform
    // invoke call uses the pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_f_p__INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION_p_void__void() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_f_p__INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION_p_void__void obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
