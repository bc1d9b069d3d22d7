/*
 * Wraps a native INTEL_SC_LIST record with a count field and an sc field typed as
 * INTEL_SC_CARD_ENTRY, reading and writing both through PROSetProfileMgrPINVOKE. Dispose frees
 * only memory this instance owns, and only once, before zeroing the handle.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class INTEL_SC_LIST : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_SC_LIST(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_SC_LIST obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_SC_LIST() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_SC_LIST(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Stored as given; the setter does not check it against sc.
  /// </summary>
  public int count {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SC_LIST_count_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_SC_LIST_count_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_SC_CARD_ENTRY sc {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SC_LIST_sc_set(swigCPtr, INTEL_SC_CARD_ENTRY.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_SC_LIST_sc_get(swigCPtr);
      // Each read builds a new unowned INTEL_SC_CARD_ENTRY, so two reads give two distinct wrapper
      // objects, and disposing either one frees nothing.
      INTEL_SC_CARD_ENTRY ret = (cPtr == IntPtr.Zero) ? null : new INTEL_SC_CARD_ENTRY(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a native list record and owns it.
  /// </summary>
  public INTEL_SC_LIST() : this(PROSetProfileMgrPINVOKE.new_INTEL_SC_LIST(), true) {
  }

}

}
