/*
 * Wraps a native record of five int fields, each read or written through PROSetProfileMgrPINVOKE
 * on every access with no managed copy. The public constructor allocates and owns the record, and
 * the internal constructor wraps an existing pointer with a chosen ownership flag. Dispose frees
 * an owned record once, zeroes the handle, and suppresses finalization so the finalizer does not
 * repeat the work.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class power_features : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal power_features(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr    = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(power_features obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer only reaches native memory if Dispose was never called, because Dispose
  /// suppresses finalization.
  /// </summary>
  ~power_features() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_power_features(swigCPtr);
      }
      // Zeroing happens whether or not this object owned the record, so a non-owning wrapper also
      // drops its pointer.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// This is an int, not a bool, so any value is passed through as it is.
  /// </summary>
  public int bPowerMode {
    set {
      PROSetProfileMgrPINVOKE.power_features_bPowerMode_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.power_features_bPowerMode_get(swigCPtr);
      return ret;
    } 
  }

  public int bAutoPsp {
    set {
      PROSetProfileMgrPINVOKE.power_features_bAutoPsp_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.power_features_bAutoPsp_get(swigCPtr);
      return ret;
    } 
  }

  public int bPowerSource {
    set {
      PROSetProfileMgrPINVOKE.power_features_bPowerSource_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.power_features_bPowerSource_get(swigCPtr);
      return ret;
    } 
  }

  public int bBssTxPwrCtl {
    set {
      PROSetProfileMgrPINVOKE.power_features_bBssTxPwrCtl_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.power_features_bBssTxPwrCtl_get(swigCPtr);
      return ret;
    } 
  }

  public int bIbssTxPwrCtl {
    set {
      PROSetProfileMgrPINVOKE.power_features_bIbssTxPwrCtl_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.power_features_bIbssTxPwrCtl_get(swigCPtr);
      return ret;
    } 
  }

  public power_features() : this(PROSetProfileMgrPINVOKE.new_power_features(), true) {
  }

}

}
