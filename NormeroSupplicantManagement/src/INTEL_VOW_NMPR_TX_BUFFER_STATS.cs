/*
 * Wraps a native structure with two fields of unsigned long pointer type, ulPacketsPerTID and
 * ulBytesPerTID, each read and written through native accessors. Every getter wraps the returned
 * pointer without ownership, while the public constructor allocates and owns the structure that
 * Dispose later deletes.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_VOW_NMPR_TX_BUFFER_STATS : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_NMPR_TX_BUFFER_STATS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_NMPR_TX_BUFFER_STATS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_NMPR_TX_BUFFER_STATS() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_NMPR_TX_BUFFER_STATS(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public SWIGTYPE_p_unsigned_long ulPacketsPerTID {
    set {
      // Only the pointer of value is passed on, so a null value stores a zero pointer.
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_BUFFER_STATS_ulPacketsPerTID_set(swigCPtr, SWIGTYPE_p_unsigned_long.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_BUFFER_STATS_ulPacketsPerTID_get(swigCPtr);
      // Each read yields a fresh non-owning wrapper, or null for a zero pointer; disposing it
      // leaves the native memory untouched.
      SWIGTYPE_p_unsigned_long ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_long(cPtr, false);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_long ulBytesPerTID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_BUFFER_STATS_ulBytesPerTID_set(swigCPtr, SWIGTYPE_p_unsigned_long.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_BUFFER_STATS_ulBytesPerTID_get(swigCPtr);
      SWIGTYPE_p_unsigned_long ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_long(cPtr, false);
      return ret;
    } 
  }

  public INTEL_VOW_NMPR_TX_BUFFER_STATS() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_NMPR_TX_BUFFER_STATS(), true) {
  }

}

}
