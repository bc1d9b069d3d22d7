/*
 * Wraps a native record of five int fields, each passed to and from native memory through
 * PROSetProfileMgrPINVOKE on every access. Constructing with no arguments allocates and owns the
 * record. Dispose, explicit or from the finalizer, frees the record at most once and leaves the
 * handle zero.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class security_features : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Lets other wrappers hand over a native pointer, with cMemoryOwn saying whether this object
  /// frees it.
  /// </summary>
  internal security_features(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr    = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(security_features obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~security_features() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The delete is skipped for a zero handle or a borrowed record, so disposing twice or
      // disposing a non-owning wrapper never frees memory.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_security_features(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each of these int properties is stored exactly as given; this class applies no range or value
  /// check.
  /// </summary>
  public int bWep {
    set {
      PROSetProfileMgrPINVOKE.security_features_bWep_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.security_features_bWep_get(swigCPtr);
      return ret;
    } 
  }

  public int b802_1x {
    set {
      PROSetProfileMgrPINVOKE.security_features_b802_1x_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.security_features_b802_1x_get(swigCPtr);
      return ret;
    } 
  }

  public int bLeap {
    set {
      PROSetProfileMgrPINVOKE.security_features_bLeap_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.security_features_bLeap_get(swigCPtr);
      return ret;
    } 
  }

  public int bTkip {
    set {
      PROSetProfileMgrPINVOKE.security_features_bTkip_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.security_features_bTkip_get(swigCPtr);
      return ret;
    } 
  }

  public int bAes {
    set {
      PROSetProfileMgrPINVOKE.security_features_bAes_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.security_features_bAes_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Native code allocates the record before the internal constructor runs, and ownership is set to
  /// true.
  /// </summary>
  public security_features() : this(PROSetProfileMgrPINVOKE.new_security_features(), true) {
  }

}

}
