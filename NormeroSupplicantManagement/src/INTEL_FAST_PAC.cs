/*
 * Exposes a native record that describes one data blob: an enum type, a lifetime, several offset
 * and length pairs, and a data buffer. The public constructor allocates the record and owns it;
 * the internal one wraps a pointer and owns it only when told to. Scalar properties go straight
 * through PROSetProfileMgrPINVOKE with no pending-exception check. The buffer can only be read, as
 * a pointer handle.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class INTEL_FAST_PAC : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_FAST_PAC(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_FAST_PAC obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_FAST_PAC() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Only an owning wrapper with a live handle reaches the native delete. The flag is cleared
      // first, so a repeated Dispose skips the delete.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_FAST_PAC(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public INTEL_PAC_TYPE ePacType {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_ePacType_set(swigCPtr, (int)value);
    } 
    get {
      // The native int is cast to INTEL_PAC_TYPE without a range check, so an unnamed number such
      // as 9 is returned as (INTEL_PAC_TYPE)9 rather than failing.
      INTEL_PAC_TYPE ret = (INTEL_PAC_TYPE)PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_ePacType_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwLifetime {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_dwLifetime_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_dwLifetime_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The offsets and lengths are stored as given. Nothing in this wrapper checks a pair, such as
  /// offset 40 with length 16, against pacDataLen or against the other pairs.
  /// </summary>
  public uint pacKeyOffset {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_pacKeyOffset_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_pacKeyOffset_get(swigCPtr);
      return ret;
    } 
  }

  public uint pacKeyLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_pacKeyLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_pacKeyLen_get(swigCPtr);
      return ret;
    } 
  }

  public uint pacOpaqueOffset {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_pacOpaqueOffset_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_pacOpaqueOffset_get(swigCPtr);
      return ret;
    } 
  }

  public uint pacOpaqueLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_pacOpaqueLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_pacOpaqueLen_get(swigCPtr);
      return ret;
    } 
  }

  public uint aidOffset {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_aidOffset_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_aidOffset_get(swigCPtr);
      return ret;
    } 
  }

  public uint aidLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_aidLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_aidLen_get(swigCPtr);
      return ret;
    } 
  }

  public uint iidOffset {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_iidOffset_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_iidOffset_get(swigCPtr);
      return ret;
    } 
  }

  public uint iidLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_iidLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_iidLen_get(swigCPtr);
      return ret;
    } 
  }

  public uint aidInfoOffset {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_aidInfoOffset_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_aidInfoOffset_get(swigCPtr);
      return ret;
    } 
  }

  public uint aidInfoLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_aidInfoLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_aidInfoLen_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Declared as uint, so a negative length cannot be set, while 0 is passed through as is.
  /// </summary>
  public uint pacDataLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_pacDataLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_pacDataLen_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Get-only, so managed code can read the buffer's pointer but cannot replace the buffer.
  /// </summary>
  public SWIGTYPE_p_unsigned_char aPacData {
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_FAST_PAC_aPacData_get(swigCPtr);
      // A zero pointer gives null rather than an empty wrapper, so callers must test for null. A
      // non-zero pointer is wrapped with false, unlike the counter getters, which pass true.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record owned by this instance.
  /// </summary>
  public INTEL_FAST_PAC() : this(PROSetProfileMgrPINVOKE.new_INTEL_FAST_PAC(), true) {
  }

}

}
