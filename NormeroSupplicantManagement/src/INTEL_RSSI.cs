/*
 * Exposes a native structure, reached through a pointer, as a disposable object whose three int
 * properties each read or write one native field through PROSetProfileMgrPINVOKE. The public
 * constructor asks the native side for a new instance and takes ownership of it. The internal
 * constructor wraps an existing pointer with the ownership it is given. Dispose, run directly or
 * by the finalizer, passes the pointer to the native delete only when this wrapper owns it.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_RSSI : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_RSSI(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef keeps this wrapper reachable until each native call that uses the handle returns.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_RSSI obj) {
    // A null wrapper becomes a zero handle, so native calls receive a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_RSSI() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        // Ownership is dropped before the delete call, so a later Dispose or finalizer run does
        // not delete again.
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_RSSI(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public int iValue {
    set {
      PROSetProfileMgrPINVOKE.INTEL_RSSI_iValue_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_RSSI_iValue_get(swigCPtr);
      return ret;
    } 
  }

  public int iMin {
    set {
      PROSetProfileMgrPINVOKE.INTEL_RSSI_iMin_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_RSSI_iMin_get(swigCPtr);
      return ret;
    } 
  }

  public int iMax {
    set {
      PROSetProfileMgrPINVOKE.INTEL_RSSI_iMax_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_RSSI_iMax_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_RSSI() : this(PROSetProfileMgrPINVOKE.new_INTEL_RSSI(), true) {
  }

}

}
