/*
 * Wraps a native statistics record made of two unsigned scalars and four nested sub-records: an up
 * and a down stream record sharing one type, and two station records sharing another. Every
 * property forwards to PROSetProfileMgrPINVOKE with this object's pointer. The public constructor
 * allocates and owns the record, Dispose or the finalizer deletes it once, and afterwards the
 * handle is zero.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class WLAN_VoIP_Statistics_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal WLAN_VoIP_Statistics_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(WLAN_VoIP_Statistics_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~WLAN_VoIP_Statistics_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Clearing ownership before the delete stops a repeated Dispose from freeing the record
      // twice.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_WLAN_VoIP_Statistics_t(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Stored as a raw uint; no conversion to bool is applied in either direction.
  /// </summary>
  public uint bPerFlowStats {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_bPerFlowStats_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_bPerFlowStats_get(swigCPtr);
      return ret;
    } 
  }

  public uint msReportedPeriod {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_msReportedPeriod_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_msReportedPeriod_get(swigCPtr);
      return ret;
    } 
  }

  public WLAN_VoIP_STREAM_STATISTICS streamStatisticsUp {
    set {
      // Passing null sends a zero pointer to the native setter through getCPtr.
      PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_streamStatisticsUp_set(swigCPtr, WLAN_VoIP_STREAM_STATISTICS.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_streamStatisticsUp_get(swigCPtr);
      // Each read returns a fresh non-owning wrapper, or null for a zero pointer. Disposing it
      // never frees the nested record, and two reads never share one C# object.
      WLAN_VoIP_STREAM_STATISTICS ret = (cPtr == IntPtr.Zero) ? null : new WLAN_VoIP_STREAM_STATISTICS(cPtr, false);
      return ret;
    } 
  }

  public WLAN_VoIP_STREAM_STATISTICS streamStatisticsDown {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_streamStatisticsDown_set(swigCPtr, WLAN_VoIP_STREAM_STATISTICS.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_streamStatisticsDown_get(swigCPtr);
      WLAN_VoIP_STREAM_STATISTICS ret = (cPtr == IntPtr.Zero) ? null : new WLAN_VoIP_STREAM_STATISTICS(cPtr, false);
      return ret;
    } 
  }

  public WLAN_VoIP_STA_STATISTICS staStatistics {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_staStatistics_set(swigCPtr, WLAN_VoIP_STA_STATISTICS.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_staStatistics_get(swigCPtr);
      // This follows the same non-owning pattern as the stream getters, so disposing the returned
      // wrapper has no native effect.
      WLAN_VoIP_STA_STATISTICS ret = (cPtr == IntPtr.Zero) ? null : new WLAN_VoIP_STA_STATISTICS(cPtr, false);
      return ret;
    } 
  }

  public WLAN_VoIP_STA_STATISTICS apStatistics {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_apStatistics_set(swigCPtr, WLAN_VoIP_STA_STATISTICS.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.WLAN_VoIP_Statistics_t_apStatistics_get(swigCPtr);
      WLAN_VoIP_STA_STATISTICS ret = (cPtr == IntPtr.Zero) ? null : new WLAN_VoIP_STA_STATISTICS(cPtr, false);
      return ret;
    } 
  }

  public WLAN_VoIP_Statistics_t() : this(PROSetProfileMgrPINVOKE.new_WLAN_VoIP_Statistics_t(), true) {
  }

}

}
