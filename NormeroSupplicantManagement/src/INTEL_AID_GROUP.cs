/*
 * Wraps a native AID group structure: a name string, an int lock flag, a count and an entry
 * pointer, each read and written through PROSetProfileMgrPINVOKE on swigCPtr. Instances from the
 * public constructor own their native memory and free it in Dispose; instances built on an
 * existing pointer free it only when told they own it.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_AID_GROUP : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_AID_GROUP(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so setters on other wrappers can pass null through as a
  /// null native pointer.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_AID_GROUP obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_AID_GROUP() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_AID_GROUP(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public string szAidGroup {
    set {
      PROSetProfileMgrPINVOKE.INTEL_AID_GROUP_szAidGroup_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_AID_GROUP_szAidGroup_get(swigCPtr);
      return ret;
    } 
  }

  public int bLocked {
    set {
      PROSetProfileMgrPINVOKE.INTEL_AID_GROUP_bLocked_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_AID_GROUP_bLocked_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Nothing here ties uiAidCount to aidList; the caller keeps the count and the entries in step.
  /// </summary>
  public uint uiAidCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_AID_GROUP_uiAidCount_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_AID_GROUP_uiAidCount_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_AID_ENTRY aidList {
    set {
      PROSetProfileMgrPINVOKE.INTEL_AID_GROUP_aidList_set(swigCPtr, INTEL_AID_ENTRY.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_AID_GROUP_aidList_get(swigCPtr);
      // The wrapper is created without ownership, so disposing it frees nothing, and a new wrapper
      // is made on every read.
      INTEL_AID_ENTRY ret = (cPtr == IntPtr.Zero) ? null : new INTEL_AID_ENTRY(cPtr, false);
      return ret;
    } 
  }

  public INTEL_AID_GROUP() : this(PROSetProfileMgrPINVOKE.new_INTEL_AID_GROUP(), true) {
  }

}

}
