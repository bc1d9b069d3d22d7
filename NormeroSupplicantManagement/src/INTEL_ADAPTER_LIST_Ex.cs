/*
 * Wraps a native adapter list record with three fields: a count, an element size and an adapter
 * entry. Each field is read and written through PROSetProfileMgrPINVOKE. The public constructor
 * allocates the native record and owns it, and Dispose, also run from the finalizer, deletes it
 * once.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_ADAPTER_LIST_Ex : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_ADAPTER_LIST_Ex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_ADAPTER_LIST_Ex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_ADAPTER_LIST_Ex() {
    Dispose();
  }

  /// <summary>
  /// The lock(this) stops a Dispose call racing the finalizer from deleting twice. Ownership is
  /// cleared and then the handle is zeroed, so every later call skips the delete.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_ADAPTER_LIST_Ex(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public uint dwElSize {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_Ex_dwElSize_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_Ex_dwElSize_get(swigCPtr);
      return ret;
    } 
  }

  public int count {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_Ex_count_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_Ex_count_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The getter wraps the native pointer with ownership false, so disposing the returned entry
  /// never frees it. It returns null only for a zero pointer. The setter passes the entry's handle,
  /// or zero when given null.
  /// </summary>
  public INTEL_ADAPTER_LIST_ENTRY_Ex adapter {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_Ex_adapter_set(swigCPtr, INTEL_ADAPTER_LIST_ENTRY_Ex.getCPtr(value));
    } 
    get {
      global::System.IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_Ex_adapter_get(swigCPtr);
      INTEL_ADAPTER_LIST_ENTRY_Ex ret = (cPtr == global::System.IntPtr.Zero) ? null : new INTEL_ADAPTER_LIST_ENTRY_Ex(cPtr, false);
      return ret;
    } 
  }

  public INTEL_ADAPTER_LIST_Ex() : this(PROSetProfileMgrPINVOKE.new_INTEL_ADAPTER_LIST_Ex(), true) {
  }

}

}
