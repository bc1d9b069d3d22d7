/*
 * Wraps a native event record so managed code can read and write its fields through
 * PROSetProfileMgrPINVOKE calls. The public constructor allocates the native record and takes
 * ownership of it, while the internal constructor wraps an existing pointer with an ownership flag
 * the caller chooses. Every property reads or writes native memory directly, so nothing is cached
 * on the managed side. Dispose, run explicitly or from the finalizer, frees the record once if
 * this object owns it and then zeroes the handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_DOT1X_EVENT : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable while a native call is still using the pointer.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_DOT1X_EVENT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr    = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle, so callers can pass an absent event without a null check.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_DOT1X_EVENT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_DOT1X_EVENT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Ownership is cleared before the delete, so a second Dispose or a later finalizer run skips
      // freeing.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_DOT1X_EVENT(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public SWIGTYPE_p_unsigned_char btMacAddress {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_btMacAddress_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_btMacAddress_get(swigCPtr);
      // The pointer is wrapped with ownership false, so by the convention of these constructors it
      // borrows memory inside this record. Null is returned when native code gives a zero pointer.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  public string szStatusCode {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_szStatusCode_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_szStatusCode_get(swigCPtr);
      return ret;
    } 
  }

  public string szState {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_szState_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_szState_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_802_1X_STATUS nDot1xStatus {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_nDot1xStatus_set(swigCPtr, (int)value);
    } 
    get {
      // The int cast is unchecked, so a native value of 7 with no enum member still comes back as
      // (INTEL_802_1X_STATUS)7.
      INTEL_802_1X_STATUS ret = (INTEL_802_1X_STATUS)PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_nDot1xStatus_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_802_1X_STATE nDot1xState {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_nDot1xState_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_802_1X_STATE ret = (INTEL_802_1X_STATE)PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_nDot1xState_get(swigCPtr);
      return ret;
    } 
  }

  public int hErrCode {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_hErrCode_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_DOT1X_EVENT_hErrCode_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_DOT1X_EVENT() : this(PROSetProfileMgrPINVOKE.new_INTEL_DOT1X_EVENT(), true) {
  }

}

}
