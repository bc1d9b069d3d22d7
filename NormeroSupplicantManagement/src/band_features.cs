/*
 * Wraps a native structure of three int flags named after 802.11a, b and g, with each property
 * calling straight into PROSetProfileMgrPINVOKE on the held handle. The public constructor
 * allocates and owns the struct, and Dispose frees it once before zeroing the handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class band_features : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal band_features(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(band_features obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~band_features() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_band_features(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Stored as an int; values other than 0 and 1 are passed through unchanged.
  /// </summary>
  public int b802_11a {
    set {
      PROSetProfileMgrPINVOKE.band_features_b802_11a_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.band_features_b802_11a_get(swigCPtr);
      return ret;
    } 
  }

  public int b802_11b {
    set {
      PROSetProfileMgrPINVOKE.band_features_b802_11b_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.band_features_b802_11b_get(swigCPtr);
      return ret;
    } 
  }

  public int b802_11g {
    set {
      PROSetProfileMgrPINVOKE.band_features_b802_11g_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.band_features_b802_11g_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Owns the newly allocated struct, so Dispose frees it at a known point; otherwise the finalizer
  /// does.
  /// </summary>
  public band_features() : this(PROSetProfileMgrPINVOKE.new_band_features(), true) {
  }

}

}
