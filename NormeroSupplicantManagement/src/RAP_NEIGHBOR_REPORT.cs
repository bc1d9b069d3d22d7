/*
 * Exposes a native neighbor report record's fields as properties, each forwarded to
 * PROSetProfileMgrPINVOKE with the stored pointer. A string field is marshaled directly, a byte
 * field comes back as a non-owning pointer wrapper, and two enum fields cross as ints. Owned
 * instances are freed once by Dispose or the finalizer.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class RAP_NEIGHBOR_REPORT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal RAP_NEIGHBOR_REPORT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RAP_NEIGHBOR_REPORT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RAP_NEIGHBOR_REPORT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Ownership is cleared before the delete, so only the first Dispose frees the record.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_RAP_NEIGHBOR_REPORT(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public String szSsid {
    set {
      PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_szSsid_set(swigCPtr, value);
    } 
    get {
      String ret = PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_szSsid_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_char btBssid {
    set {
      PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_btBssid_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_btBssid_get(swigCPtr);
      // Returns null for a zero pointer, and otherwise a fresh wrapper that never frees the memory
      // it points at.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  public INTEL_BAND eBand {
    set {
      PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_eBand_set(swigCPtr, (int)value);
    } 
    get {
      // Casting the int back accepts values that match no named INTEL_BAND member, so callers
      // cannot assume a defined value.
      INTEL_BAND ret = (INTEL_BAND)PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_eBand_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_OPMODE eOpMode {
    set {
      PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_eOpMode_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_OPMODE ret = (INTEL_OPMODE)PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_eOpMode_get(swigCPtr);
      return ret;
    } 
  }

  public short sRssi {
    set {
      PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_sRssi_set(swigCPtr, value);
    } 
    get {
      short ret = PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_sRssi_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The field is exposed as a raw int rather than a bool, so any nonzero value arrives unchanged.
  /// </summary>
  public int bEncrypted {
    set {
      PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_bEncrypted_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.RAP_NEIGHBOR_REPORT_bEncrypted_get(swigCPtr);
      return ret;
    } 
  }

  public RAP_NEIGHBOR_REPORT() : this(PROSetProfileMgrPINVOKE.new_RAP_NEIGHBOR_REPORT(), true) {
  }

}

}
