/*
 * Carries an opaque native function pointer as a handle only. It has no owning flag, finalizer or
 * Dispose, so it never frees what it points to, and the constructor ignores its second argument.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_f_WLAN_VoIP_EventCallbackData_t_p_void__void {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_f_WLAN_VoIP_EventCallbackData_t_p_void__void(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets derived classes start with a zero handle.
  /// </summary>
  protected SWIGTYPE_p_f_WLAN_VoIP_EventCallbackData_t_p_void__void() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_f_WLAN_VoIP_EventCallbackData_t_p_void__void obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
