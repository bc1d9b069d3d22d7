/*
 * Wraps a native record that holds an event mask and an enable value. It follows the same
 * lifecycle as the other wrappers: the public constructor allocates and owns the record, and
 * Dispose frees it once and zeroes the handle. Both properties pass values straight to and from
 * native memory.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_ENABLE_EVENTS : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_ENABLE_EVENTS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr    = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_ENABLE_EVENTS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_ENABLE_EVENTS() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A wrapper built by the internal constructor with ownership false is never freed here; its
      // memory stays with whoever handed in the pointer.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_ENABLE_EVENTS(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public uint dwEventMask {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ENABLE_EVENTS_dwEventMask_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ENABLE_EVENTS_dwEventMask_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// This is a plain int, not a bool, so any value, not only 0 and 1, passes through unchanged.
  /// </summary>
  public int bEnable {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ENABLE_EVENTS_bEnable_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_ENABLE_EVENTS_bEnable_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ENABLE_EVENTS() : this(PROSetProfileMgrPINVOKE.new_INTEL_ENABLE_EVENTS(), true) {
  }

}

}
