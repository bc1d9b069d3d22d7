/*
 * Exposes a native association-info structure field by field. Every property get or set is a
 * direct call into PROSetProfileMgrPINVOKE on the held handle, with no caching, so each read
 * reflects the native memory at that moment. Enum-typed fields travel as ints, pointer-typed
 * fields come back as non-owning wrappers, and the native struct is freed only by the instance
 * that owns it.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_ASSOCIATION_INFO : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native struct; wrappers handed out by property
  /// getters of other classes pass false.
  /// </summary>
  internal INTEL_ASSOCIATION_INFO(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_ASSOCIATION_INFO obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was not called first, because Dispose suppresses finalization.
  /// </summary>
  ~INTEL_ASSOCIATION_INFO() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_ASSOCIATION_INFO(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Held as an int rather than a bool; any int passes through unchanged, and the wrapper does not
  /// limit it to 0 or 1.
  /// </summary>
  public int bAssociated {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_bAssociated_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_bAssociated_get(swigCPtr);
      return ret;
    } 
  }

  public string szProfile {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_szProfile_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_szProfile_get(swigCPtr);
      return ret;
    } 
  }

  public string szSsid {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_szSsid_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_szSsid_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The returned wrapper does not own the buffer, so disposing it frees nothing; a null native
  /// pointer comes back as null.
  /// </summary>
  public SWIGTYPE_p_unsigned_char btApBssid {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_btApBssid_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_btApBssid_get(swigCPtr);
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  public INTEL_BAND eBand {
    set {
      // The enum is passed as its underlying int value.
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_eBand_set(swigCPtr, (int)value);
    } 
    get {
      // The raw int is cast without checking, so a native value outside the named INTEL_BAND
      // members comes back as an unnamed enum value rather than throwing.
      INTEL_BAND ret = (INTEL_BAND)PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_eBand_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwRate {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_dwRate_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_dwRate_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_OPMODE eOpMode {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_eOpMode_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_OPMODE ret = (INTEL_OPMODE)PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_eOpMode_get(swigCPtr);
      return ret;
    } 
  }

  public int bDot1xEnabled {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_bDot1xEnabled_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_bDot1xEnabled_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_AUTH_ALG sDot1xAlgorithm {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_sDot1xAlgorithm_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_AUTH_ALG ret = (INTEL_AUTH_ALG)PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_sDot1xAlgorithm_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ALGORITHM eAlgorithm {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_eAlgorithm_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_ALGORITHM ret = (INTEL_ALGORITHM)PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_eAlgorithm_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_AUTHMODE eAuthMode {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_eAuthMode_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_AUTHMODE ret = (INTEL_AUTHMODE)PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_eAuthMode_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_AUTH_TUN_ALG sDot1xTunAlgorithm {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_sDot1xTunAlgorithm_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_AUTH_TUN_ALG ret = (INTEL_AUTH_TUN_ALG)PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_sDot1xTunAlgorithm_get(swigCPtr);
      return ret;
    } 
  }

  public ushort usChannelId {
    set {
      // The setter takes a ushort, so a caller converting from int must fit 0 to 65535; an
      // unchecked (ushort)70000 becomes 4464.
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_usChannelId_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_INFO_usChannelId_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native struct and takes ownership, so Dispose or the finalizer frees it.
  /// </summary>
  public INTEL_ASSOCIATION_INFO() : this(PROSetProfileMgrPINVOKE.new_INTEL_ASSOCIATION_INFO(), true) {
  }

}

}
