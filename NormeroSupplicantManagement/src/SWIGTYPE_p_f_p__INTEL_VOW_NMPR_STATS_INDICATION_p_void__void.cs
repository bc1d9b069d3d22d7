/*
 * Keeps a native function pointer as an opaque handle that managed code stores and passes back to
 * native calls.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_f_p__INTEL_VOW_NMPR_STATS_INDICATION_p_void__void {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_f_p__INTEL_VOW_NMPR_STATS_INDICATION_p_void__void(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_f_p__INTEL_VOW_NMPR_STATS_INDICATION_p_void__void() {
    // Subclasses start with a zero pointer and no wrapper, which getCPtr returns unchanged.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_f_p__INTEL_VOW_NMPR_STATS_INDICATION_p_void__void obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
