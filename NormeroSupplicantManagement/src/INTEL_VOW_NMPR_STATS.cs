/*
 * Wraps a native statistics structure behind a handle so managed code can read and write its
 * counters and its nested transmit statistics. Each property forwards to a matching
 * PROSetProfileMgrPINVOKE getter or setter, passing the stored handle. The public constructor
 * allocates a new native instance and owns it. The internal constructor wraps an existing pointer,
 * and the caller says whether it is owned. Dispose, which the finalizer also calls, deletes the
 * native memory only when owned and then clears the handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_VOW_NMPR_STATS : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose must delete the native object. It is set to false before the delete, so a
  /// repeated Dispose or the finalizer cannot free it twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal INTEL_VOW_NMPR_STATS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_NMPR_STATS obj) {
    // A null wrapper becomes a zero handle, so null can be passed on to the native setters.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_NMPR_STATS() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_NMPR_STATS(swigCPtr);
      }
      // The handle is zeroed even when the object is not owned, so the wrapper stops pointing at
      // native memory after disposal.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      // Once disposed explicitly, the finalizer has nothing left to do.
      GC.SuppressFinalize(this);
    }
  }

  public uint ulRxCrcOK {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulRxCrcOK_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulRxCrcOK_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulRxBadCrc {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulRxBadCrc_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulRxBadCrc_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulRxBytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulRxBytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulRxBytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulRxTime {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulRxTime_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulRxTime_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulTxBackOffTime {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulTxBackOffTime_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulTxBackOffTime_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulIdleTime {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulIdleTime_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulIdleTime_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulMeasurementTime {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulMeasurementTime_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_ulMeasurementTime_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_VOW_NMPR_TX_STATS TxTidStats {
    set {
      // Passing null sends a zero handle.
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_TxTidStats_set(swigCPtr, INTEL_VOW_NMPR_TX_STATS.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_STATS_TxTidStats_get(swigCPtr);
      // A zero pointer gives null. Otherwise the wrapper is built with ownership false, so this
      // class deletes nothing through it.
      INTEL_VOW_NMPR_TX_STATS ret = (cPtr == IntPtr.Zero) ? null : new INTEL_VOW_NMPR_TX_STATS(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// The new native instance is owned, so Dispose deletes it.
  /// </summary>
  public INTEL_VOW_NMPR_STATS() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_NMPR_STATS(), true) {
  }

}

}
