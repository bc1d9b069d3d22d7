/*
 * Wraps a native record of sniffer statistics, and each property reads or writes one field of it
 * through PROSetProfileMgrPINVOKE. The public constructor allocates the record and owns it.
 * Dispose frees owned memory once and zeroes the handle, under a lock on the instance.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

/**
 * \class INTEL_VOW_SNIFFER_STATS
 * \brief Sniffer information.
 */
public class INTEL_VOW_SNIFFER_STATS : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_SNIFFER_STATS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_SNIFFER_STATS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_SNIFFER_STATS() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Only owned memory is deleted, and the ownership flag is cleared first, so repeated calls
      // do nothing.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_SNIFFER_STATS(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /**
   * \brief This parameter represents the time interval if NLC is idle.
   */
  public uint idleTime {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_idleTime_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_idleTime_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief This is enumeration value of current band.
   */
  public INTEL_VOW_BAND_TYPE band {
    set {
      // The enum crosses the native boundary as an int. On read, the cast accepts any int, so a
      // value outside INTEL_VOW_BAND_TYPE's named members comes back unnamed instead of throwing.
      PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_band_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_VOW_BAND_TYPE ret = (INTEL_VOW_BAND_TYPE)PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_band_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief Number representing operational channel the station is using.
   */
  public byte channel {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_channel_set(swigCPtr, value);
    } 
    get {
      byte ret = PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_channel_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief Number of link records.
   */
  public byte numLinkRecords {
    // Stored as a byte, so the count ranges from 0 to 255.
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_numLinkRecords_set(swigCPtr, value);
    } 
    get {
      byte ret = PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_numLinkRecords_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief Link records.
   */
  public INTEL_VOW_SNIFFER_STATS_LINK_RECORD linkRecords {
    set {
      // A null record is passed as a zero handle.
      PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_linkRecords_set(swigCPtr, INTEL_VOW_SNIFFER_STATS_LINK_RECORD.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_linkRecords_get(swigCPtr);
      // Each read builds a new wrapper that does not own the pointer, so disposing it frees
      // nothing. A zero pointer yields null.
      INTEL_VOW_SNIFFER_STATS_LINK_RECORD ret = (cPtr == IntPtr.Zero) ? null : new INTEL_VOW_SNIFFER_STATS_LINK_RECORD(cPtr, false);
      return ret;
    } 
  }

  /**
   * \brief Default constructor.
   */
   public INTEL_VOW_SNIFFER_STATS() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_SNIFFER_STATS(), true) {
  }

}

}
