/*
 * Wraps a native structure holding a band enum and a one-byte channel number, each read and
 * written through PROSetProfileMgrPINVOKE on the held handle. The public constructor allocates the
 * struct and owns it until Dispose.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public INTEL_VOW_BAND_TYPE band {
    set {
      // The enum crosses as its int value, and the getter casts back without range checks, so an
      // undefined native value returns as an unnamed INTEL_VOW_BAND_TYPE.
      PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL_band_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_VOW_BAND_TYPE ret = (INTEL_VOW_BAND_TYPE)PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL_band_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Typed as byte, so channels range from 0 to 255; an unchecked (byte)300 from int code becomes
  /// 44.
  /// </summary>
  public byte channel {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL_channel_set(swigCPtr, value);
    } 
    get {
      byte ret = PROSetProfileMgrPINVOKE.INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL_channel_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_SNIFFER_STATS_BAND_CHANNEL(), true) {
  }

}

}
