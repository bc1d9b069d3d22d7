/*
 * Wraps a native record with two text fields, url and principalName, which are read and written as
 * .NET strings through PROSetProfileMgrPINVOKE. Ownership and release follow the same
 * flag-and-Dispose scheme as the other record wrappers.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class INTEL_SC_CERT_ENTRY : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_SC_CERT_ENTRY(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_SC_CERT_ENTRY obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_SC_CERT_ENTRY() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The delete runs only for an owning wrapper with a live handle, and the flag is cleared
      // first.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_SC_CERT_ENTRY(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public string url {
    set {
      // The string goes to the native setter unchecked here, so null and length limits are
      // whatever that setter accepts.
      PROSetProfileMgrPINVOKE.INTEL_SC_CERT_ENTRY_url_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_SC_CERT_ENTRY_url_get(swigCPtr);
      return ret;
    } 
  }

  public string principalName {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SC_CERT_ENTRY_principalName_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_SC_CERT_ENTRY_principalName_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates the native record and owns it.
  /// </summary>
  public INTEL_SC_CERT_ENTRY() : this(PROSetProfileMgrPINVOKE.new_INTEL_SC_CERT_ENTRY(), true) {
  }

}

}
