/*
 * Managed proxy for a native VoIP stream statistics structure. Each property reads or writes one
 * field through a PROSetProfileMgrPINVOKE call on the held pointer, and swigCMemOwn records
 * whether Dispose must delete the native object.
 */
namespace Normero.SupplicantManagement { 
using System;
using System.Runtime.InteropServices;

public class WLAN_VoIP_STREAM_STATISTICS : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// The public constructor passes true; wrappers built with false never delete the native memory.
  /// </summary>
  protected bool swigCMemOwn;

  internal WLAN_VoIP_STREAM_STATISTICS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(WLAN_VoIP_STREAM_STATISTICS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose if the object was never disposed, so owned native memory is still released.
  /// </summary>
  ~WLAN_VoIP_STREAM_STATISTICS() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The flag is cleared before deleting, and the lock serializes callers, so a second Dispose
      // or the finalizer cannot delete twice.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_WLAN_VoIP_STREAM_STATISTICS(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      // After disposal the finalizer has nothing left to do, so it is suppressed.
      GC.SuppressFinalize(this);
    }
  }

  public uint packetQueueDelay {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_STREAM_STATISTICS_packetQueueDelay_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.WLAN_VoIP_STREAM_STATISTICS_packetQueueDelay_get(swigCPtr);
      return ret;
    } 
  }

  public WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM packetQueueDelayHistogram {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_STREAM_STATISTICS_packetQueueDelayHistogram_set(swigCPtr, WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.WLAN_VoIP_STREAM_STATISTICS_packetQueueDelayHistogram_get(swigCPtr);
      // The histogram lives inside this struct, so its wrapper is created non-owning; a zero
      // pointer gives null.
      WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM ret = (cPtr == IntPtr.Zero) ? null : new WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM(cPtr, false);
      return ret;
    } 
  }

  public ushort packetTransmitMediaDelay {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_STREAM_STATISTICS_packetTransmitMediaDelay_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.WLAN_VoIP_STREAM_STATISTICS_packetTransmitMediaDelay_get(swigCPtr);
      return ret;
    } 
  }

  public uint packetLoss {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_STREAM_STATISTICS_packetLoss_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.WLAN_VoIP_STREAM_STATISTICS_packetLoss_get(swigCPtr);
      return ret;
    } 
  }

  public uint packetCount {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_STREAM_STATISTICS_packetCount_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.WLAN_VoIP_STREAM_STATISTICS_packetCount_get(swigCPtr);
      return ret;
    } 
  }

  public WLAN_VoIP_STREAM_STATISTICS() : this(PROSetProfileMgrPINVOKE.new_WLAN_VoIP_STREAM_STATISTICS(), true) {
  }

}

}
