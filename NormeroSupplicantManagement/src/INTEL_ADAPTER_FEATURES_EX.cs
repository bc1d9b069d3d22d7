/*
 * Wraps a native INTEL_ADAPTER_FEATURES_EX structure in a managed object whose swigCPtr holds the
 * native address. Every field read or write goes through PROSetProfileMgrPINVOKE, and each of the
 * five nested fields comes back as its own wrapper. The public constructor allocates native memory
 * and owns it, while the internal constructor wraps an address obtained elsewhere and owns it only
 * if its flag says so. Dispose, or the finalizer when Dispose was never called, frees owned memory
 * at most once and then zeroes the handle.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class INTEL_ADAPTER_FEATURES_EX : IDisposable {
  /// <summary>
  /// HandleRef ties the native address to this wrapper, so the wrapper cannot be collected, and its
  /// finalizer cannot free the memory, while a PROSetProfileMgrPINVOKE call that uses the address
  /// is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper is responsible for freeing the native memory; Dispose clears it
  /// before calling the delete function.
  /// </summary>
  protected bool swigCMemOwn;

  internal INTEL_ADAPTER_FEATURES_EX(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_ADAPTER_FEATURES_EX obj) {
    // A null wrapper maps to a zero handle, so a setter given null passes a zero pointer to the
    // native side.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_ADAPTER_FEATURES_EX() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        // Clearing the flag before the delete means a repeated Dispose on this instance finds
        // nothing owned and never frees the same address twice.
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_ADAPTER_FEATURES_EX(swigCPtr);
      }
      // Runs whether or not anything was freed, so accessors used after Dispose pass a zero handle
      // rather than a stale address.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public general_features general {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_EX_general_set(swigCPtr, general_features.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_EX_general_get(swigCPtr);
      // The wrapper is built with ownership false, so disposing it frees nothing, and a zero
      // native pointer becomes null rather than an empty wrapper.
      general_features ret = (cPtr == IntPtr.Zero) ? null : new general_features(cPtr, false);
      return ret;
    } 
  }

  public power_features power {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_EX_power_set(swigCPtr, power_features.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_EX_power_get(swigCPtr);
      power_features ret = (cPtr == IntPtr.Zero) ? null : new power_features(cPtr, false);
      return ret;
    } 
  }

  public security_features security {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_EX_security_set(swigCPtr, security_features.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_EX_security_get(swigCPtr);
      security_features ret = (cPtr == IntPtr.Zero) ? null : new security_features(cPtr, false);
      return ret;
    } 
  }

  public hardware_features_Ex hardware {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_EX_hardware_set(swigCPtr, hardware_features_Ex.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_EX_hardware_get(swigCPtr);
      hardware_features_Ex ret = (cPtr == IntPtr.Zero) ? null : new hardware_features_Ex(cPtr, false);
      return ret;
    } 
  }

  public band_features_Ex band {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_EX_band_set(swigCPtr, band_features_Ex.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_EX_band_get(swigCPtr);
      band_features_Ex ret = (cPtr == IntPtr.Zero) ? null : new band_features_Ex(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native structure and passes ownership true, so this instance frees it on
  /// Dispose.
  /// </summary>
  public INTEL_ADAPTER_FEATURES_EX() : this(PROSetProfileMgrPINVOKE.new_INTEL_ADAPTER_FEATURES_EX(), true) {
  }

}

}
