/*
 * Wraps a native channel noise record behind a HandleRef. The public constructor asks
 * PROSetProfileMgrPINVOKE for a new native instance and owns it. The internal constructor wraps an
 * existing pointer, and the caller chooses whether it is owned. Each property reads or writes one
 * native field through its own PROSetProfileMgrPINVOKE call. Dispose, or the finalizer, frees the
 * native instance at most once, and only when this wrapper owns it.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class CHANNEL_NOISE_INFO_APPS : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the whole of each native call, so the finalizer
  /// cannot free the memory while a call is still running.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CHANNEL_NOISE_INFO_APPS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CHANNEL_NOISE_INFO_APPS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CHANNEL_NOISE_INFO_APPS() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_CHANNEL_NOISE_INFO_APPS(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public ushort usChannelId {
    set {
      PROSetProfileMgrPINVOKE.CHANNEL_NOISE_INFO_APPS_usChannelId_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.CHANNEL_NOISE_INFO_APPS_usChannelId_get(swigCPtr);
      return ret;
    } 
  }

  public ushort uiSnr {
    set {
      PROSetProfileMgrPINVOKE.CHANNEL_NOISE_INFO_APPS_uiSnr_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.CHANNEL_NOISE_INFO_APPS_uiSnr_get(swigCPtr);
      return ret;
    } 
  }

  public sbyte iRssi {
    set {
      PROSetProfileMgrPINVOKE.CHANNEL_NOISE_INFO_APPS_iRssi_set(swigCPtr, value);
    } 
    get {
      sbyte ret = PROSetProfileMgrPINVOKE.CHANNEL_NOISE_INFO_APPS_iRssi_get(swigCPtr);
      return ret;
    } 
  }

  public CHANNEL_NOISE_INFO_APPS() : this(PROSetProfileMgrPINVOKE.new_CHANNEL_NOISE_INFO_APPS(), true) {
  }

}

}
