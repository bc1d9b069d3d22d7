/*
 * Exposes a native association-statistics structure of counters and a MAC address buffer. Each
 * property is a direct get or set call through PROSetProfileMgrPINVOKE on the held handle. Nothing
 * is cached or validated in C#: reads return whatever the native struct holds at call time, and
 * writes replace the native field at once. The public constructor allocates and owns the struct;
 * Dispose releases it once and resets the handle to zero.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_ASSOCIATION_STATS : IDisposable {
  /// <summary>
  /// Handle to the native struct; HandleRef keeps this wrapper from being collected while a native
  /// call using it is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must free the native struct; Dispose clears it before deleting.
  /// </summary>
  protected bool swigCMemOwn;

  internal INTEL_ASSOCIATION_STATS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, letting callers pass a missing wrapper as a null native
  /// pointer.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_ASSOCIATION_STATS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_ASSOCIATION_STATS() {
    Dispose();
  }

  /// <summary>
  /// Runs under a lock on the instance, so concurrent Dispose calls check and clear ownership one
  /// at a time.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_ASSOCIATION_STATS(swigCPtr);
      }
      // The handle is zeroed even for non-owning wrappers, so later property calls pass a null
      // pointer to native code.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      // Stops the finalizer from calling Dispose again after an explicit dispose.
      GC.SuppressFinalize(this);
    }
  }

  public SWIGTYPE_p_unsigned_char byApMacAddr {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_byApMacAddr_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_byApMacAddr_get(swigCPtr);
      // Each read builds a new non-owning wrapper; disposing it never frees the address buffer.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// All counters are uint; a value such as (uint)(-1) written from signed code is stored as
  /// 4294967295.
  /// </summary>
  public uint dwRssi {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwRssi_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwRssi_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// dwNumAps and dwNumAssociations are separate native fields; the wrapper does not keep them
  /// consistent with each other.
  /// </summary>
  public uint dwNumAps {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwNumAps_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwNumAps_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwNumAssociations {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwNumAssociations_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwNumAssociations_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwNumFullScans {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwNumFullScans_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwNumFullScans_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwNumPartialScans {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwNumPartialScans_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwNumPartialScans_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwRoamCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwRoamCount_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwRoamCount_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwApDidNotTx {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwApDidNotTx_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwApDidNotTx_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwPoorBeaconQuality {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwPoorBeaconQuality_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwPoorBeaconQuality_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwLoadBalancing {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwLoadBalancing_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwLoadBalancing_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwLowRssi {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwLowRssi_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwLowRssi_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwPoorChannelQuality {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwPoorChannelQuality_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwPoorChannelQuality_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwDroppedByAp {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwDroppedByAp_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwDroppedByAp_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwRxBeacons {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwRxBeacons_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwRxBeacons_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwTxRetries {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwTxRetries_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwTxRetries_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Setters write only their own native field and recompute no other counter, so dwPercentTxErrs
  /// is not derived from dwTxRetries here.
  /// </summary>
  public uint dwPercentTxErrs {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwPercentTxErrs_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwPercentTxErrs_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwCrcErrs {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwCrcErrs_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwCrcErrs_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwPercentMissedBeacons {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwPercentMissedBeacons_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_ASSOCIATION_STATS_dwPercentMissedBeacons_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native struct owned by this wrapper.
  /// </summary>
  public INTEL_ASSOCIATION_STATS() : this(PROSetProfileMgrPINVOKE.new_INTEL_ASSOCIATION_STATS(), true) {
  }

}

}
