/*
 * Wraps a native record that holds one numeric version and eight version strings for driver,
 * firmware and microcode. Each property is a direct native get or set with no pending-exception
 * check, so this class reports no failed native call. The object owns the record when built by the
 * public constructor, or by the internal one with true.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class INTEL_VERSION_INFO : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Stores the pointer and ownership flag as given. A zero pointer is accepted, and every property
  /// then passes that zero pointer to native code.
  /// </summary>
  internal INTEL_VERSION_INFO(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_VERSION_INFO obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_VERSION_INFO() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Only an owning wrapper with a non-zero handle is deleted. Clearing the flag first keeps a
      // second Dispose from deleting again.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_VERSION_INFO(swigCPtr);
      }
      // Runs for owning and non-owning wrappers alike, so after Dispose no property refers to the
      // old native record.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// A plain uint field with no pending-exception check, unlike the counter wrappers.
  /// </summary>
  public uint dwIwaVersion {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_dwIwaVersion_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_dwIwaVersion_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Text passes through the native setter as given, and no length or null check happens in managed
  /// code.
  /// </summary>
  public string szDriverVersion {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_szDriverVersion_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_szDriverVersion_get(swigCPtr);
      return ret;
    } 
  }

  public string sz80211aFirmwareVersion {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211aFirmwareVersion_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211aFirmwareVersion_get(swigCPtr);
      return ret;
    } 
  }

  public string sz80211bFirmwareVersion {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211bFirmwareVersion_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211bFirmwareVersion_get(swigCPtr);
      return ret;
    } 
  }

  public string sz80211gFirmwareVersion {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211gFirmwareVersion_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211gFirmwareVersion_get(swigCPtr);
      return ret;
    } 
  }

  public string sz80211aMicroCodeVersion {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211aMicroCodeVersion_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211aMicroCodeVersion_get(swigCPtr);
      return ret;
    } 
  }

  public string sz80211bMicroCodeVersion {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211bMicroCodeVersion_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211bMicroCodeVersion_get(swigCPtr);
      return ret;
    } 
  }

  public string sz80211gMicroCodeVersion {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211gMicroCodeVersion_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_sz80211gMicroCodeVersion_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Same direct string mapping as the other version fields.
  /// </summary>
  public string szEEPROMUpdateFirmwareVersion {
    set {
      PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_szEEPROMUpdateFirmwareVersion_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_VERSION_INFO_szEEPROMUpdateFirmwareVersion_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record and takes ownership, so Dispose deletes it.
  /// </summary>
  public INTEL_VERSION_INFO() : this(PROSetProfileMgrPINVOKE.new_INTEL_VERSION_INFO(), true) {
  }

}

}
