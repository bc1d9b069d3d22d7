/*
 * Exposes a native event record's fields as properties, reading and writing each through
 * PROSetProfileMgrPINVOKE on the stored pointer. Owned instances, made by the public constructor,
 * are deleted once by Dispose or the finalizer. Non-owning ones only drop their handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_EVENT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_EVENT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_EVENT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_EVENT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Ownership is dropped before the delete call, so a repeated Dispose never deletes twice.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_EVENT(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public SWIGTYPE_p_unsigned_char btMacAddress {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EVENT_btMacAddress_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_EVENT_btMacAddress_get(swigCPtr);
      // The byte field comes back as an opaque pointer wrapper that does not own its memory; a
      // zero pointer gives null.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  public INTEL_EVENT_TYPE eType {
    set {
      // The enum crosses the boundary as an int; the cast back on get accepts any int, including
      // values with no named member.
      PROSetProfileMgrPINVOKE.INTEL_EVENT_eType_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_EVENT_TYPE ret = (INTEL_EVENT_TYPE)PROSetProfileMgrPINVOKE.INTEL_EVENT_eType_get(swigCPtr);
      return ret;
    } 
  }

  public int hErrCode {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EVENT_hErrCode_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_EVENT_hErrCode_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwSize {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EVENT_dwSize_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_EVENT_dwSize_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_char data {
    set {
      // Setting null passes a zero pointer via getCPtr.
      PROSetProfileMgrPINVOKE.INTEL_EVENT_data_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_EVENT_data_get(swigCPtr);
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  public INTEL_EVENT() : this(PROSetProfileMgrPINVOKE.new_INTEL_EVENT(), true) {
  }

}

}
