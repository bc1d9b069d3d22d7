/*
 * Wraps a native list entry whose three text fields and two int fields are read and written
 * through PROSetProfileMgrPINVOKE on each access. The public constructor allocates an entry that
 * this object owns. The internal constructor lets other code wrap an entry it already holds.
 * Dispose frees an owned entry once and then zeroes the handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_SIM_LIST_ENTRY : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose frees the native entry; pass false for memory that
  /// something else will free.
  /// </summary>
  internal INTEL_SIM_LIST_ENTRY(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr    = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_SIM_LIST_ENTRY obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_SIM_LIST_ENTRY() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_SIM_LIST_ENTRY(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// String conversion to and from native form happens in the P/Invoke layer on every get and set;
  /// nothing is stored here.
  /// </summary>
  public string name {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_ENTRY_name_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_ENTRY_name_get(swigCPtr);
      return ret;
    } 
  }

  public string reader {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_ENTRY_reader_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_ENTRY_reader_get(swigCPtr);
      return ret;
    } 
  }

  public string spn {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_ENTRY_spn_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_ENTRY_spn_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Int values pass through unconverted, so any number the native side holds is returned as it is.
  /// </summary>
  public int pinEnabled {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_ENTRY_pinEnabled_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_ENTRY_pinEnabled_get(swigCPtr);
      return ret;
    } 
  }

  public int remaining {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_ENTRY_remaining_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_SIM_LIST_ENTRY_remaining_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_SIM_LIST_ENTRY() : this(PROSetProfileMgrPINVOKE.new_INTEL_SIM_LIST_ENTRY(), true) {
  }

}

}
