/*
 * Wraps a native record of two 64-bit counter fields. Unlike the other wrappers, each get returns
 * a new owning wrapper around a value returned by native code. Each get or set then checks
 * PROSetProfileMgrPINVOKE.SWIGPendingException and throws any exception the native side recorded.
 * The lifecycle matches the rest: the public constructor allocates and owns the record, and
 * Dispose frees it once and zeroes the handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr    = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public SWIGTYPE_p_LARGE_INTEGER performanceCounter {
    set {
      // The setter passes the wrapper's pointer; a null value becomes a zero pointer.
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION_performanceCounter_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      // The check runs right after the native call, so an error raised inside that call surfaces
      // here as a managed exception instead of being lost.
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // With ownership true, the returned wrapper frees its native value when disposed, so each
      // read yields an object the caller is responsible for.
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION_performanceCounter_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_LARGE_INTEGER tsf {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION_tsf_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Follows the same pattern as performanceCounter: a new owning wrapper for each read, then
      // the pending-exception check before returning.
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION_tsf_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_NMPR_CLOCK_SYNC_INDICATION(), true) {
  }

}

}
