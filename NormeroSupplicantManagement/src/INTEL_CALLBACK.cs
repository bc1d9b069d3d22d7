/*
 * Wraps a native INTEL_CALLBACK record holding a function pointer, fnIntelCallback, and an untyped
 * context pointer, pContext. Both properties move raw addresses through PROSetProfileMgrPINVOKE
 * and hand them back inside unowned wrappers, or as null when the address is zero. The instance
 * frees its own native record on Dispose only when it allocated that record or was given ownership
 * of it.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class INTEL_CALLBACK : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_CALLBACK(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_CALLBACK obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_CALLBACK() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Freeing requires both a live address and ownership; an unowned wrapper just drops its
      // handle.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_CALLBACK(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public SWIGTYPE_p_f_INTEL_EVENT_p_void__void fnIntelCallback {
    set {
      PROSetProfileMgrPINVOKE.INTEL_CALLBACK_fnIntelCallback_set(swigCPtr, SWIGTYPE_p_f_INTEL_EVENT_p_void__void.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_CALLBACK_fnIntelCallback_get(swigCPtr);
      // The wrapper only carries the address and is created with ownership false, so disposing it
      // never frees what the pointer refers to.
      SWIGTYPE_p_f_INTEL_EVENT_p_void__void ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_f_INTEL_EVENT_p_void__void(cPtr, false);
      return ret;
    } 
  }

  public SWIGTYPE_p_void pContext {
    set {
      PROSetProfileMgrPINVOKE.INTEL_CALLBACK_pContext_set(swigCPtr, SWIGTYPE_p_void.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_CALLBACK_pContext_get(swigCPtr);
      // Same pattern as fnIntelCallback: a zero context returns null, and any other value comes
      // back inside a non-owning wrapper.
      SWIGTYPE_p_void ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_void(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a native record and owns it.
  /// </summary>
  public INTEL_CALLBACK() : this(PROSetProfileMgrPINVOKE.new_INTEL_CALLBACK(), true) {
  }

}

}
