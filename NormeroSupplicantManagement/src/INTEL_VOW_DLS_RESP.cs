namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native response structure held by pointer, with the same ownership and Dispose rules as
/// the other wrappers. The reason property crosses the native boundary as an int. The preserved
/// property is passed as a raw untyped pointer.
/// </summary>
public class INTEL_VOW_DLS_RESP : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_DLS_RESP(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_DLS_RESP obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_DLS_RESP() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_DLS_RESP(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public INTEL_VOW_DLS_RESP_CODE eDLSRespReason {
    set {
      // The enum goes to the native side as its int value, and the getter casts the int back. A
      // native value with no matching member therefore comes back as an unnamed enum value.
      PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_RESP_eDLSRespReason_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_VOW_DLS_RESP_CODE ret = (INTEL_VOW_DLS_RESP_CODE)PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_RESP_eDLSRespReason_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_void preserved {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_RESP_preserved_set(swigCPtr, SWIGTYPE_p_void.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_RESP_preserved_get(swigCPtr);
      // A zero pointer yields null. Otherwise the new wrapper does not own the pointer, so
      // disposing it never deletes memory held by this structure.
      SWIGTYPE_p_void ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_void(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Takes ownership of the freshly created native instance, so Dispose or the finalizer passes it
  /// to delete_INTEL_VOW_DLS_RESP.
  /// </summary>
  public INTEL_VOW_DLS_RESP() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_DLS_RESP(), true) {
  }

}

}
