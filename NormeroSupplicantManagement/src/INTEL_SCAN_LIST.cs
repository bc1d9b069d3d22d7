/*
 * Wraps a native scan-list structure holding an int count and a pointer to scan entries. Both are
 * read and written through PROSetProfileMgrPINVOKE on the held handle. The public constructor owns
 * the struct and later frees it.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_SCAN_LIST : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_SCAN_LIST(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_SCAN_LIST obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_SCAN_LIST() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_SCAN_LIST(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// count is a plain int field; nothing here checks it against network or rejects negative values.
  /// </summary>
  public int count {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_count_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_count_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_SCAN_LIST_ENTRY network {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_network_set(swigCPtr, INTEL_SCAN_LIST_ENTRY.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_network_get(swigCPtr);
      // The entry wrapper is made without ownership, so disposing it frees nothing; a null native
      // pointer yields null.
      INTEL_SCAN_LIST_ENTRY ret = (cPtr == IntPtr.Zero) ? null : new INTEL_SCAN_LIST_ENTRY(cPtr, false);
      return ret;
    } 
  }

  public INTEL_SCAN_LIST() : this(PROSetProfileMgrPINVOKE.new_INTEL_SCAN_LIST(), true) {
  }

}

}
