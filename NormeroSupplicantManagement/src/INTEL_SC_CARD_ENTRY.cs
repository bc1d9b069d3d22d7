/*
 * Wraps a native INTEL_SC_CARD_ENTRY record that has two string fields, a certCount integer and a
 * cert field reached as an INTEL_SC_CERT_ENTRY wrapper. Every property goes through
 * PROSetProfileMgrPINVOKE using the address in swigCPtr. The instance frees the record on Dispose
 * only if it owns it, then zeroes the handle so the delete cannot repeat.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class INTEL_SC_CARD_ENTRY : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_SC_CARD_ENTRY(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_SC_CARD_ENTRY obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_SC_CARD_ENTRY() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_SC_CARD_ENTRY(swigCPtr);
      }
      // After this reset, getCPtr on this instance yields a zero handle, the same as for a null
      // wrapper.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public string card {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SC_CARD_ENTRY_card_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_SC_CARD_ENTRY_card_get(swigCPtr);
      return ret;
    } 
  }

  public string name {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SC_CARD_ENTRY_name_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_SC_CARD_ENTRY_name_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The setter stores whatever number it is given without checking it against the cert field.
  /// </summary>
  public int certCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SC_CARD_ENTRY_certCount_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_SC_CARD_ENTRY_certCount_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_SC_CERT_ENTRY cert {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SC_CARD_ENTRY_cert_set(swigCPtr, INTEL_SC_CERT_ENTRY.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_SC_CARD_ENTRY_cert_get(swigCPtr);
      // The returned INTEL_SC_CERT_ENTRY is unowned, so disposing it frees nothing; a zero pointer
      // gives null.
      INTEL_SC_CERT_ENTRY ret = (cPtr == IntPtr.Zero) ? null : new INTEL_SC_CERT_ENTRY(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a native record with ownership true, so Dispose frees it.
  /// </summary>
  public INTEL_SC_CARD_ENTRY() : this(PROSetProfileMgrPINVOKE.new_INTEL_SC_CARD_ENTRY(), true) {
  }

}

}
