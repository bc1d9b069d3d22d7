/*
 * Wraps a native callback-registration record with two pointer fields: a function pointer for
 * sniffer statistics and an opaque context pointer. The handle and ownership rules are the same as
 * for the other wrappers: the public constructor owns a new native record, and Dispose deletes it
 * once and zeroes the handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_VOW_SNIFFER_CALLBACK : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_SNIFFER_CALLBACK(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_SNIFFER_CALLBACK obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_SNIFFER_CALLBACK() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_SNIFFER_CALLBACK(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The getter returns a new non-owning wrapper around the stored function pointer, or null when
  /// that pointer is zero. The setter stores the pointer held by value, so assigning null stores a
  /// zero pointer.
  /// </summary>
  public SWIGTYPE_p_f_p__INTEL_VOW_SNIFFER_STATS_p_void__void fnIntelVowSnifferCallback {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_CALLBACK_fnIntelVowSnifferCallback_set(swigCPtr, SWIGTYPE_p_f_p__INTEL_VOW_SNIFFER_STATS_p_void__void.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_CALLBACK_fnIntelVowSnifferCallback_get(swigCPtr);
      SWIGTYPE_p_f_p__INTEL_VOW_SNIFFER_STATS_p_void__void ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_f_p__INTEL_VOW_SNIFFER_STATS_p_void__void(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// The context pointer is stored and returned as an opaque non-owning wrapper. A zero pointer
  /// reads back as null.
  /// </summary>
  public SWIGTYPE_p_void pContext {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_CALLBACK_pContext_set(swigCPtr, SWIGTYPE_p_void.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_CALLBACK_pContext_get(swigCPtr);
      SWIGTYPE_p_void ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_void(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a native record that this wrapper owns and that Dispose will delete.
  /// </summary>
  public INTEL_VOW_SNIFFER_CALLBACK() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_SNIFFER_CALLBACK(), true) {
  }

}

}
