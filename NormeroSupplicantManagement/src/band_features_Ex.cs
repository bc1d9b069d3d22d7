/*
 * Wraps a native record of four per-band capability flags, one each for 802.11a, b, g and n, with
 * ints read and written straight through the handle. The public constructor allocates and owns the
 * record, and Dispose deletes an owned record once and then zeroes the handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class band_features_Ex : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal band_features_Ex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(band_features_Ex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~band_features_Ex() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_band_features_Ex(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each property calls native code on every access; no value is cached in managed code. The int
  /// is passed through unchanged, so how nonzero values are read is up to the native side.
  /// </summary>
  public int b802_11a {
    set {
      PROSetProfileMgrPINVOKE.band_features_Ex_b802_11a_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.band_features_Ex_b802_11a_get(swigCPtr);
      return ret;
    } 
  }

  public int b802_11b {
    set {
      PROSetProfileMgrPINVOKE.band_features_Ex_b802_11b_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.band_features_Ex_b802_11b_get(swigCPtr);
      return ret;
    } 
  }

  public int b802_11g {
    set {
      PROSetProfileMgrPINVOKE.band_features_Ex_b802_11g_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.band_features_Ex_b802_11g_get(swigCPtr);
      return ret;
    } 
  }

  public int b802_11n {
    set {
      PROSetProfileMgrPINVOKE.band_features_Ex_b802_11n_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.band_features_Ex_b802_11n_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Creates a new native record that this wrapper owns.
  /// </summary>
  public band_features_Ex() : this(PROSetProfileMgrPINVOKE.new_band_features_Ex(), true) {
  }

}

}
