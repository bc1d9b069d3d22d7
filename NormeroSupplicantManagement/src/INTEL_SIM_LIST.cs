/*
 * Wraps a native SIM list record with a count and a sim entry, both read and written through
 * PROSetProfileMgrPINVOKE. The public constructor allocates and owns the record, and Dispose
 * deletes it.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_SIM_LIST : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_SIM_LIST(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_SIM_LIST obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_SIM_LIST() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_SIM_LIST(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public int count {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_count_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_count_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The getter builds a new non-owning INTEL_SIM_LIST_ENTRY over the returned pointer on every
  /// call, so disposing any of these wrappers frees nothing. The count field is separate and is not
  /// checked against this entry.
  /// </summary>
  public INTEL_SIM_LIST_ENTRY sim {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_sim_set(swigCPtr, INTEL_SIM_LIST_ENTRY.getCPtr(value));
    } 
    get {
      global::System.IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_sim_get(swigCPtr);
      INTEL_SIM_LIST_ENTRY ret = (cPtr == global::System.IntPtr.Zero) ? null : new INTEL_SIM_LIST_ENTRY(cPtr, false);
      return ret;
    } 
  }

  public INTEL_SIM_LIST() : this(PROSetProfileMgrPINVOKE.new_INTEL_SIM_LIST(), true) {
  }

}

}
