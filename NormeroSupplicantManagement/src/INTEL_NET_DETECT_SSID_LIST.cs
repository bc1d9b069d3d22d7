/*
 * Wraps a native structure through a pointer held in a HandleRef, allocating it in the public
 * constructor and freeing it in Dispose or the finalizer only when this wrapper owns it. Its one
 * property reads and writes the native ssidList field on every access, with no managed copy.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_NET_DETECT_SSID_LIST : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_NET_DETECT_SSID_LIST(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_NET_DETECT_SSID_LIST obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_NET_DETECT_SSID_LIST() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_NET_DETECT_SSID_LIST(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public SWIGTYPE_p_a_32_1__char ssidList {
    set {
      PROSetProfileMgrPINVOKE.INTEL_NET_DETECT_SSID_LIST_ssidList_set(swigCPtr, SWIGTYPE_p_a_32_1__char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_NET_DETECT_SSID_LIST_ssidList_get(swigCPtr);
      // A zero native pointer becomes null; otherwise the wrapper is built with ownership false,
      // so disposing it never deletes native memory.
      SWIGTYPE_p_a_32_1__char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_a_32_1__char(cPtr, false);
      return ret;
    } 
  }

  public INTEL_NET_DETECT_SSID_LIST() : this(PROSetProfileMgrPINVOKE.new_INTEL_NET_DETECT_SSID_LIST(), true) {
  }

}

}
