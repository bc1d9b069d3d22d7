namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

/**
 * \class INTEL_VOW_CALLBACK
 * \brief This parameter represents the assigned callback function and a pointer to the user context passed to it.
 */
public class INTEL_VOW_CALLBACK : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_CALLBACK(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_CALLBACK obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// If the caller never disposes, the finalizer frees owned memory through the same Dispose path.
  /// </summary>
  ~INTEL_VOW_CALLBACK() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_CALLBACK(swigCPtr);
      }
      // The pointer is zeroed even for borrowed memory, so any property used after Dispose passes
      // a null native pointer.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /**
   * \brief in_set = If this element is NULL no callback is delivered to the operator.in_get = If no callback function is assigned the get fails NDIS_STATUS_INVALID_DATA
   */
  public SWIGTYPE_p_f_p_INTEL_VOW_EVENT_p_void__void fnIntelVowCallback {
    set {
      // getCPtr turns a null value into a zero pointer, which the note above says stops callbacks
      // from being delivered.
      PROSetProfileMgrPINVOKE.INTEL_VOW_CALLBACK_fnIntelVowCallback_set(swigCPtr, SWIGTYPE_p_f_p_INTEL_VOW_EVENT_p_void__void.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_CALLBACK_fnIntelVowCallback_get(swigCPtr);
      SWIGTYPE_p_f_p_INTEL_VOW_EVENT_p_void__void ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_f_p_INTEL_VOW_EVENT_p_void__void(cPtr, false);
      return ret;
    } 
  }

  /**
   * \brief in_set = Opaque user context pointer the supplicant passes to the callback function.out_get = This parameter represents the user context passed to the registered callback function.
   */
  public SWIGTYPE_p_void pContext {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_CALLBACK_pContext_set(swigCPtr, SWIGTYPE_p_void.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_CALLBACK_pContext_get(swigCPtr);
      // A stored zero pointer comes back as null; otherwise the result is a non-owning wrapper
      // that frees nothing when disposed.
      SWIGTYPE_p_void ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_void(cPtr, false);
      return ret;
    } 
  }

  /**
   * \brief Default constructor.
   */
   public INTEL_VOW_CALLBACK() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_CALLBACK(), true) {
  }

}

}
