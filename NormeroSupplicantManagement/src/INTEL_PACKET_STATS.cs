/*
 * Wraps a native packet statistics record. Four uint counters are copied in and out by value,
 * while the two rate fields are exposed as borrowed pointer wrappers into the record. The public
 * constructor allocates the record and owns it, and Dispose, called directly or from the
 * finalizer, frees it once and zeroes the handle. A rate wrapper read from this object points into
 * its memory, so it must not be used after this object is disposed.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_PACKET_STATS : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_PACKET_STATS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr    = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_PACKET_STATS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_PACKET_STATS() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on the instance serializes concurrent Dispose calls, so the record is freed at most
    // once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_PACKET_STATS(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Values are not cached; each read calls into native code.
  /// </summary>
  public uint dwTotalPackets {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwTotalPackets_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwTotalPackets_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwTotalBytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwTotalBytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwTotalBytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwDirectPackets {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwDirectPackets_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwDirectPackets_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_long dwDirectPacketsRate {
    set {
      // The setter passes the wrapper's pointer to the native field, or a zero pointer when value
      // is null.
      PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwDirectPacketsRate_set(swigCPtr, SWIGTYPE_p_unsigned_long.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwDirectPacketsRate_get(swigCPtr);
      // With ownership false, the returned wrapper borrows memory inside this record. Null means
      // the native field pointer was zero.
      SWIGTYPE_p_unsigned_long ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_long(cPtr, false);
      return ret;
    } 
  }

  public uint dwNonDirectPackets {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwNonDirectPackets_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwNonDirectPackets_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_long dwNonDirectPacketsRate {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwNonDirectPacketsRate_set(swigCPtr, SWIGTYPE_p_unsigned_long.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_PACKET_STATS_dwNonDirectPacketsRate_get(swigCPtr);
      SWIGTYPE_p_unsigned_long ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_long(cPtr, false);
      return ret;
    } 
  }

  public INTEL_PACKET_STATS() : this(PROSetProfileMgrPINVOKE.new_INTEL_PACKET_STATS(), true) {
  }

}

}
