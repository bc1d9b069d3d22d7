/*
 * Wraps a native record of two byte fields, which are read and written through
 * PROSetProfileMgrPINVOKE on each access. Constructing with no arguments allocates and owns the
 * record. Dispose frees it once when owned and leaves the handle zero afterward.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_EOU : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_EOU(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr    = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returning a zero handle for null lets native calls receive a null pointer instead of this
  /// method throwing.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_EOU obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_EOU() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_EOU(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The field is byte-typed, so values stay in the range 0 to 255 with no conversion.
  /// </summary>
  public byte ucProtocolVersion {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EOU_ucProtocolVersion_set(swigCPtr, value);
    } 
    get {
      byte ret = PROSetProfileMgrPINVOKE.INTEL_EOU_ucProtocolVersion_get(swigCPtr);
      return ret;
    } 
  }

  public byte ucEOUConfigStatus {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EOU_ucEOUConfigStatus_set(swigCPtr, value);
    } 
    get {
      byte ret = PROSetProfileMgrPINVOKE.INTEL_EOU_ucEOUConfigStatus_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_EOU() : this(PROSetProfileMgrPINVOKE.new_INTEL_EOU(), true) {
  }

}

}
