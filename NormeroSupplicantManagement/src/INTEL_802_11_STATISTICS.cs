/*
 * Holds a block of native wireless counters behind a managed object whose lifetime follows the
 * owning flag set at construction. Each of the twelve counter properties reads or writes one field
 * through a PROSetProfileMgrPINVOKE call that takes and returns SWIGTYPE_p_LARGE_INTEGER handles
 * rather than numbers. After every native call the property checks
 * PROSetProfileMgrPINVOKE.SWIGPendingException and rethrows what the native side recorded, so
 * errors surface in the managed caller. Dispose, called directly or by the finalizer, releases
 * owned memory once and then leaves a zero handle.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class INTEL_802_11_STATISTICS : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this object, so the wrapper stays reachable while a native call
  /// that uses it is running. It holds a zero handle after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must free the native block. It is protected so derived classes can read
  /// it.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer. Pass false when something else frees the block; Dispose then only
  /// drops the handle and never deletes.
  /// </summary>
  internal INTEL_802_11_STATISTICS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
  /// call throwing NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_802_11_STATISTICS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Fallback for a wrapper that was never disposed. It runs the same Dispose path, so owned native
  /// memory is still freed when the object is collected.
  /// </summary>
  ~INTEL_802_11_STATISTICS() {
    Dispose();
  }

  public virtual void Dispose() {
    // lock(this) serialises concurrent Dispose calls on the same object, so the native delete runs
    // at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        // The flag is cleared before the delete, so re-entry into Dispose skips the delete even if
        // the first call is still running.
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_802_11_STATISTICS(swigCPtr);
      }
      // The handle is zeroed for non-owning wrappers too, and finalization is then suppressed
      // because nothing is left to release. Any later property call passes a zero pointer.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public SWIGTYPE_p_LARGE_INTEGER TransmittedFragmentCount {
    set {
      // getCPtr turns a null value into a zero pointer. What the native setter does with that
      // pointer is decided there, and any error it records is thrown by the next line.
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_TransmittedFragmentCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Each read wraps the returned pointer in a new SWIGTYPE_p_LARGE_INTEGER built with true, so
      // two reads of the same counter give two distinct managed objects.
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_TransmittedFragmentCount_get(swigCPtr), true);
      // The check must come after the native call and before ret is returned. If it throws, the
      // caller never receives the wrapper just built.
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_LARGE_INTEGER MulticastTransmittedFrameCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_MulticastTransmittedFrameCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_MulticastTransmittedFrameCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same set-then-check and get-wrap-check order as TransmittedFragmentCount. The pattern is
  /// repeated for every counter, so a change to one must be copied to all twelve.
  /// </summary>
  public SWIGTYPE_p_LARGE_INTEGER FailedCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_FailedCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_FailedCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_LARGE_INTEGER RetryCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_RetryCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_RetryCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_LARGE_INTEGER MultipleRetryCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_MultipleRetryCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_MultipleRetryCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Like the other counters, the setter passes the value's handle rather than a number, so the
  /// caller must first hold a SWIGTYPE_p_LARGE_INTEGER.
  /// </summary>
  public SWIGTYPE_p_LARGE_INTEGER RTSSuccessCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_RTSSuccessCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_RTSSuccessCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_LARGE_INTEGER RTSFailureCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_RTSFailureCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_RTSFailureCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_LARGE_INTEGER ACKFailureCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_ACKFailureCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_ACKFailureCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Reading this counter twice gives two separate wrapper objects, as for every counter here;
  /// compare their contents, not the references.
  /// </summary>
  public SWIGTYPE_p_LARGE_INTEGER FrameDuplicateCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_FrameDuplicateCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_FrameDuplicateCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_LARGE_INTEGER ReceivedFragmentCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_ReceivedFragmentCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_ReceivedFragmentCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_LARGE_INTEGER MulticastReceivedFrameCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_MulticastReceivedFrameCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_MulticastReceivedFrameCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// This is the last counter. Like the others, it throws the pending native exception after both
  /// reading and writing.
  /// </summary>
  public SWIGTYPE_p_LARGE_INTEGER FCSErrorCount {
    set {
      PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_FCSErrorCount_set(swigCPtr, SWIGTYPE_p_LARGE_INTEGER.getCPtr(value));
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_LARGE_INTEGER ret = new SWIGTYPE_p_LARGE_INTEGER(PROSetProfileMgrPINVOKE.INTEL_802_11_STATISTICS_FCSErrorCount_get(swigCPtr), true);
      if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native block and takes ownership with true, so this instance frees the block
  /// in Dispose.
  /// </summary>
  public INTEL_802_11_STATISTICS() : this(PROSetProfileMgrPINVOKE.new_INTEL_802_11_STATISTICS(), true) {
  }

}

}
