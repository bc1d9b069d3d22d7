/*
 * Wraps one native INTEL_ADAPTER_LIST_ENTRY record, with each property reading or writing a single
 * field through PROSetProfileMgrPINVOKE at the address held in swigCPtr. Strings, a uint and an
 * int pass by value, the two enum fields travel as int, and btMACAddress comes back inside an
 * unowned pointer wrapper. Ownership follows the flag given at construction, and Dispose frees
 * owned memory at most once before zeroing the handle. Property calls made after Dispose send that
 * zero handle to the native functions.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class INTEL_ADAPTER_LIST_ENTRY : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native address; with cMemoryOwn false the record belongs elsewhere, and
  /// Dispose leaves it alone.
  /// </summary>
  internal INTEL_ADAPTER_LIST_ENTRY(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_ADAPTER_LIST_ENTRY obj) {
    // Null maps to a zero handle instead of throwing, which lets callers pass a missing entry
    // straight to native calls.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_ADAPTER_LIST_ENTRY() {
    // Reached only when Dispose was never called explicitly, because Dispose suppresses
    // finalization once it has run.
    Dispose();
  }

  public virtual void Dispose() {
    // Locking this serializes concurrent Dispose calls on the same instance, so the owned check
    // and the delete run as one step.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_ADAPTER_LIST_ENTRY(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public uint hAdapter {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_hAdapter_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_hAdapter_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_char btMACAddress {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_btMACAddress_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_btMACAddress_get(swigCPtr);
      // A zero pointer returns null; otherwise the wrapper does not own the bytes, so disposing it
      // never frees them.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  public string szAdapterName {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_szAdapterName_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_szAdapterName_get(swigCPtr);
      return ret;
    } 
  }

  public string szAdapterDescription {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_szAdapterDescription_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_szAdapterDescription_get(swigCPtr);
      return ret;
    } 
  }

  public string szAdapterClsguid {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_szAdapterClsguid_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_szAdapterClsguid_get(swigCPtr);
      return ret;
    } 
  }

  public string szRegistryPath {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_szRegistryPath_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_szRegistryPath_get(swigCPtr);
      return ret;
    } 
  }

  public string szPnPId {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_szPnPId_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_szPnPId_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Kept as a raw int with no conversion to bool, so any value the native side stores passes
  /// through unchanged.
  /// </summary>
  public int bPROSetEnabled {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_bPROSetEnabled_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_bPROSetEnabled_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ADAPTER_TYPE eAdapterType {
    set {
      // The enum is cast to its underlying int for the native call and cast back in the getter; a
      // native value with no matching member still comes back as an unnamed INTEL_ADAPTER_TYPE
      // value rather than failing.
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_eAdapterType_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_ADAPTER_TYPE ret = (INTEL_ADAPTER_TYPE)PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_eAdapterType_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ADAPTER_PROTOCOL eAdapterProtocol {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_eAdapterProtocol_set(swigCPtr, (int)value);
    } 
    get {
      // Same int round trip as eAdapterType, so an unknown native number survives as an unnamed
      // INTEL_ADAPTER_PROTOCOL value.
      INTEL_ADAPTER_PROTOCOL ret = (INTEL_ADAPTER_PROTOCOL)PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_eAdapterProtocol_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record and takes ownership, so Dispose or the finalizer frees it.
  /// </summary>
  public INTEL_ADAPTER_LIST_ENTRY() : this(PROSetProfileMgrPINVOKE.new_INTEL_ADAPTER_LIST_ENTRY(), true) {
  }

}

}
