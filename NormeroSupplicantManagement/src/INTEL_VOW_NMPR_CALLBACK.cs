/*
 * Wraps a native record holding a function pointer and a context pointer, both exposed as opaque
 * pointer wrappers and passed through PROSetProfileMgrPINVOKE. The public constructor allocates
 * and owns the record, and Dispose deletes it once under a lock.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_VOW_NMPR_CALLBACK : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_NMPR_CALLBACK(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, which is how the setters below store a null function
  /// pointer or a null context pointer.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_VOW_NMPR_CALLBACK obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_NMPR_CALLBACK() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_NMPR_CALLBACK(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Only a native pointer already held by a
  /// SWIGTYPE_p_f_p__INTEL_VOW_NMPR_STATS_INDICATION_p_void__void wrapper can be stored here. The
  /// getter returns a non-owning wrapper, or null when the stored pointer is zero.
  /// </summary>
  public SWIGTYPE_p_f_p__INTEL_VOW_NMPR_STATS_INDICATION_p_void__void fnIntelVowNMPRCallback {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_CALLBACK_fnIntelVowNMPRCallback_set(swigCPtr, SWIGTYPE_p_f_p__INTEL_VOW_NMPR_STATS_INDICATION_p_void__void.getCPtr(value));
    } 
    get {
      global::System.IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_CALLBACK_fnIntelVowNMPRCallback_get(swigCPtr);
      SWIGTYPE_p_f_p__INTEL_VOW_NMPR_STATS_INDICATION_p_void__void ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_f_p__INTEL_VOW_NMPR_STATS_INDICATION_p_void__void(cPtr, false);
      return ret;
    } 
  }

  public SWIGTYPE_p_void pContext {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_CALLBACK_pContext_set(swigCPtr, SWIGTYPE_p_void.getCPtr(value));
    } 
    get {
      global::System.IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_CALLBACK_pContext_get(swigCPtr);
      SWIGTYPE_p_void ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_void(cPtr, false);
      return ret;
    } 
  }

  public INTEL_VOW_NMPR_CALLBACK() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_NMPR_CALLBACK(), true) {
  }

}

}
