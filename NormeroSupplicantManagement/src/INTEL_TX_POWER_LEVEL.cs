/*
 * Wraps a native record made of a uint size and a pointer to long values, both accessed through
 * PROSetProfileMgrPINVOKE. The public constructor allocates and owns the record. Dispose frees it
 * once and leaves a zero handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_TX_POWER_LEVEL : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_TX_POWER_LEVEL(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr    = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_TX_POWER_LEVEL obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_TX_POWER_LEVEL() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_TX_POWER_LEVEL(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// A plain uint, copied by value on each access.
  /// </summary>
  public uint ulSize {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TX_POWER_LEVEL_ulSize_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_TX_POWER_LEVEL_ulSize_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Only the pointer is exposed: this class reads no elements through it and does not check ulSize
  /// against it.
  /// </summary>
  public SWIGTYPE_p_long PowerLevelDbm {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TX_POWER_LEVEL_PowerLevelDbm_set(swigCPtr, SWIGTYPE_p_long.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_TX_POWER_LEVEL_PowerLevelDbm_get(swigCPtr);
      // Returns a borrowed wrapper with ownership false, or null for a zero pointer. It must not
      // be used once this record is freed.
      SWIGTYPE_p_long ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_long(cPtr, false);
      return ret;
    } 
  }

  public INTEL_TX_POWER_LEVEL() : this(PROSetProfileMgrPINVOKE.new_INTEL_TX_POWER_LEVEL(), true) {
  }

}

}
