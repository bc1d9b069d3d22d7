/*
 * Wraps a native structure whose type tag, size, data pointer and void pointer are read and
 * written through native accessors on every access. The public constructor allocates and owns the
 * structure; Dispose, from code or the finalizer, deletes it at most once and then zeroes the
 * handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_VOW_EVENT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_EVENT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_EVENT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_EVENT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_EVENT(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Stored natively as an int and cast both ways with no range check.
  /// </summary>
  public INTEL_VOW_EVENT_TYPE eType {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_EVENT_eType_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_VOW_EVENT_TYPE ret = (INTEL_VOW_EVENT_TYPE)PROSetProfileMgrPINVOKE.INTEL_VOW_EVENT_eType_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Only forwarded; nothing here ties dwSize to the memory behind data, so the caller must keep
  /// the two consistent.
  /// </summary>
  public uint dwSize {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_EVENT_dwSize_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_EVENT_dwSize_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_char data {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_EVENT_data_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_EVENT_data_get(swigCPtr);
      // The returned wrapper does not own the bytes, and a zero pointer becomes null.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  public SWIGTYPE_p_void preserved {
    set {
      // Passing null stores a zero pointer, since getCPtr maps null to IntPtr.Zero.
      PROSetProfileMgrPINVOKE.INTEL_VOW_EVENT_preserved_set(swigCPtr, SWIGTYPE_p_void.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_EVENT_preserved_get(swigCPtr);
      SWIGTYPE_p_void ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_void(cPtr, false);
      return ret;
    } 
  }

  public INTEL_VOW_EVENT() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_EVENT(), true) {
  }

}

}
