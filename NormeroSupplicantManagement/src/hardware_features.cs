/*
 * Wraps a native record of two hardware capability fields held as int values. The public
 * constructor allocates the record and owns it, and Dispose or the finalizer deletes it once.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class hardware_features : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal hardware_features(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(hardware_features obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~hardware_features() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Deletes only when this wrapper owns a live handle, clearing the flag first so repeated
      // calls skip the delete.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_hardware_features(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// An int rather than a bool, mapped straight to the native field, so any value, not just 0 or 1,
  /// passes through unchanged.
  /// </summary>
  public int bHwRadioSwitch {
    set {
      PROSetProfileMgrPINVOKE.hardware_features_bHwRadioSwitch_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.hardware_features_bHwRadioSwitch_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Same direct int mapping as bHwRadioSwitch, with no error check after the native call.
  /// </summary>
  public int bHwWowl {
    set {
      PROSetProfileMgrPINVOKE.hardware_features_bHwWowl_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.hardware_features_bHwWowl_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native record and passes true, so this instance deletes it in Dispose.
  /// </summary>
  public hardware_features() : this(PROSetProfileMgrPINVOKE.new_hardware_features(), true) {
  }

}

}
