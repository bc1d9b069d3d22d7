/*
 * Wraps a native exclude list record with a signed count and an entry field, each accessed through
 * PROSetProfileMgrPINVOKE. The public constructor allocates the record and owns it until Dispose
 * or the finalizer deletes it.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_EXCLUDE_LIST : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_EXCLUDE_LIST(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_EXCLUDE_LIST obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_EXCLUDE_LIST() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Clearing ownership first keeps a second Dispose from deleting again.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_EXCLUDE_LIST(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public int count {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_count_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_count_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_EXCLUDE_LIST_ENTRY entry {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_entry_set(swigCPtr, INTEL_EXCLUDE_LIST_ENTRY.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_entry_get(swigCPtr);
      // Each call returns a new non-owning wrapper, or null when native code returns a zero
      // pointer; disposing that wrapper frees nothing.
      INTEL_EXCLUDE_LIST_ENTRY ret = (cPtr == IntPtr.Zero) ? null : new INTEL_EXCLUDE_LIST_ENTRY(cPtr, false);
      return ret;
    } 
  }

  public INTEL_EXCLUDE_LIST() : this(PROSetProfileMgrPINVOKE.new_INTEL_EXCLUDE_LIST(), true) {
  }

}

}
