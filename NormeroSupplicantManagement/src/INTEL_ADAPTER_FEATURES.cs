/*
 * Exposes a native adapter features record as five sub-record properties, each get and set
 * forwarded through PROSetProfileMgrPINVOKE with this object's pointer. The parameterless
 * constructor allocates the native record and owns it, so Dispose or the finalizer frees it.
 * Wrappers made by the internal constructor free it only when told they own it.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_ADAPTER_FEATURES : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_ADAPTER_FEATURES(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_ADAPTER_FEATURES obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_ADAPTER_FEATURES() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Ownership is cleared before the delete so a second Dispose call frees nothing; the handle
      // is zeroed either way.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_ADAPTER_FEATURES(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public general_features general {
    set {
      // Passing null sends a zero pointer to the native setter, because getCPtr maps null to a
      // zero handle.
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_general_set(swigCPtr, general_features.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_general_get(swigCPtr);
      // Each get builds a fresh non-owning wrapper, so disposing it frees nothing and two reads
      // give distinct C# objects; a zero native pointer yields null.
      general_features ret = (cPtr == IntPtr.Zero) ? null : new general_features(cPtr, false);
      return ret;
    } 
  }

  public power_features power {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_power_set(swigCPtr, power_features.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_power_get(swigCPtr);
      power_features ret = (cPtr == IntPtr.Zero) ? null : new power_features(cPtr, false);
      return ret;
    } 
  }

  public security_features security {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_security_set(swigCPtr, security_features.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_security_get(swigCPtr);
      security_features ret = (cPtr == IntPtr.Zero) ? null : new security_features(cPtr, false);
      return ret;
    } 
  }

  public hardware_features hardware {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_hardware_set(swigCPtr, hardware_features.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_hardware_get(swigCPtr);
      hardware_features ret = (cPtr == IntPtr.Zero) ? null : new hardware_features(cPtr, false);
      return ret;
    } 
  }

  public band_features band {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_band_set(swigCPtr, band_features.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_FEATURES_band_get(swigCPtr);
      band_features ret = (cPtr == IntPtr.Zero) ? null : new band_features(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Passing true makes this wrapper responsible for deleting the newly allocated record.
  /// </summary>
  public INTEL_ADAPTER_FEATURES() : this(PROSetProfileMgrPINVOKE.new_INTEL_ADAPTER_FEATURES(), true) {
  }

}

}
