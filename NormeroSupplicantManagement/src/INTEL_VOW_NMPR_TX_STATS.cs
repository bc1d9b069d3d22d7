/*
 * Exposes six unsigned counters of a native structure as uint properties, each get and set calling
 * a native accessor, so values reflect native memory at the moment of the call. The public
 * constructor allocates and owns the structure, and the internal one wraps a pointer with an
 * ownership flag the caller chooses. Dispose deletes the structure once, only when owned, before
 * zeroing the handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_VOW_NMPR_TX_STATS : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When false, Dispose and the finalizer only drop the handle and leave the native structure
  /// alive.
  /// </summary>
  protected bool swigCMemOwn;

  internal INTEL_VOW_NMPR_TX_STATS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Native calls that take this structure receive a zero pointer when given null.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_VOW_NMPR_TX_STATS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_NMPR_TX_STATS() {
    Dispose();
  }

  /// <summary>
  /// The flag is cleared inside the lock before the delete, so repeated or concurrent calls cannot
  /// delete twice; SuppressFinalize then keeps the finalizer from running Dispose again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_NMPR_TX_STATS(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// No relation among the success, error and sent counts is enforced here; each setter writes only
  /// its own field.
  /// </summary>
  public uint ulPacketSuccess {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulPacketSuccess_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulPacketSuccess_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulPacketError {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulPacketError_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulPacketError_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulPacketSent {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulPacketSent_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulPacketSent_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulTxBytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulTxBytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulTxBytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulTxBytesLost {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulTxBytesLost_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulTxBytesLost_get(swigCPtr);
      return ret;
    } 
  }

  public uint ulTxTime {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulTxTime_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_NMPR_TX_STATS_ulTxTime_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates and takes ownership, so this wrapper must be disposed or finalized to free the
  /// native structure.
  /// </summary>
  public INTEL_VOW_NMPR_TX_STATS() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_NMPR_TX_STATS(), true) {
  }

}

}
