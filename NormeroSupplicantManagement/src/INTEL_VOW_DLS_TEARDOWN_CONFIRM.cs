/*
 * Wraps a native structure with a pointer-typed PeerMacAddr field and an enum status field,
 * forwarding each access to native accessors. The public constructor allocates and owns the
 * structure, and Dispose frees it only in that owned case.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_VOW_DLS_TEARDOWN_CONFIRM : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_DLS_TEARDOWN_CONFIRM(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_DLS_TEARDOWN_CONFIRM obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_DLS_TEARDOWN_CONFIRM() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_DLS_TEARDOWN_CONFIRM(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public SWIGTYPE_p_unsigned_char PeerMacAddr {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_TEARDOWN_CONFIRM_PeerMacAddr_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_TEARDOWN_CONFIRM_PeerMacAddr_get(swigCPtr);
      // A zero pointer gives null; otherwise a new non-owning wrapper that never deletes the
      // memory it points at.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  public INTEL_VOW_DLS_TEARDOWN_CONFIRM_STATUS status {
    set {
      // The enum crosses as an int and is cast back on read without validation, so a native value
      // outside the named members comes back as that bare number.
      PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_TEARDOWN_CONFIRM_status_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_VOW_DLS_TEARDOWN_CONFIRM_STATUS ret = (INTEL_VOW_DLS_TEARDOWN_CONFIRM_STATUS)PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_TEARDOWN_CONFIRM_status_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_VOW_DLS_TEARDOWN_CONFIRM() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_DLS_TEARDOWN_CONFIRM(), true) {
  }

}

}
