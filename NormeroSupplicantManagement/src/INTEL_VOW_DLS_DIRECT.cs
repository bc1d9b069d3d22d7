/*
 * Wraps a native structure pairing a peer MAC address buffer with an int direct flag, forwarding
 * each property to PROSetProfileMgrPINVOKE on the held handle. Owned instances free the struct
 * once in Dispose, while instances built on a borrowed pointer never do.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_VOW_DLS_DIRECT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_DLS_DIRECT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_DLS_DIRECT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_DLS_DIRECT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_DLS_DIRECT(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public SWIGTYPE_p_unsigned_char PeerMacAddr {
    set {
      // A null value passes a zero pointer to the native setter through getCPtr.
      PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_DIRECT_PeerMacAddr_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_DIRECT_PeerMacAddr_get(swigCPtr);
      // Returns a fresh non-owning wrapper on each read, or null for a null pointer.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// An int flag; the wrapper passes any int through without narrowing it to 0 or 1.
  /// </summary>
  public int bIsDirect {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_DIRECT_bIsDirect_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_DIRECT_bIsDirect_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_VOW_DLS_DIRECT() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_DLS_DIRECT(), true) {
  }

}

}
