/*
 * Wraps a native record of three byte fields, major, middle and minor, each read and written
 * through its own PROSetProfileMgrPINVOKE call. Each value must fit 0 to 255, so a caller starting
 * from an int must cast it to byte. In an unchecked context, (byte)300 stores 44.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_CCX_VERSION_NUMBER : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_CCX_VERSION_NUMBER(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_CCX_VERSION_NUMBER obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer reuses Dispose, which calls GC.SuppressFinalize under the same lock. An instance
  /// that was disposed explicitly is therefore not finalized again.
  /// </summary>
  ~INTEL_CCX_VERSION_NUMBER() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_CCX_VERSION_NUMBER(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public byte major {
    set {
      PROSetProfileMgrPINVOKE.INTEL_CCX_VERSION_NUMBER_major_set(swigCPtr, value);
    } 
    get {
      byte ret = PROSetProfileMgrPINVOKE.INTEL_CCX_VERSION_NUMBER_major_get(swigCPtr);
      return ret;
    } 
  }

  public byte middle {
    set {
      PROSetProfileMgrPINVOKE.INTEL_CCX_VERSION_NUMBER_middle_set(swigCPtr, value);
    } 
    get {
      byte ret = PROSetProfileMgrPINVOKE.INTEL_CCX_VERSION_NUMBER_middle_get(swigCPtr);
      return ret;
    } 
  }

  public byte minor {
    set {
      PROSetProfileMgrPINVOKE.INTEL_CCX_VERSION_NUMBER_minor_set(swigCPtr, value);
    } 
    get {
      byte ret = PROSetProfileMgrPINVOKE.INTEL_CCX_VERSION_NUMBER_minor_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_CCX_VERSION_NUMBER() : this(PROSetProfileMgrPINVOKE.new_INTEL_CCX_VERSION_NUMBER(), true) {
  }

}

}
