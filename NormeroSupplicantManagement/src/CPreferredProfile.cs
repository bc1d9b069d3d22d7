/*
 * Wraps one native preferred-profile object behind a handle and exposes each setting as a pair of
 * overloaded methods: the overload with an argument writes the native field, and the one without
 * reads it back. Enum values cross the native boundary as int casts in both directions. A wrapper
 * built through a public constructor owns its native object; one built from a raw pointer owns it
 * only when cMemoryOwn is true. Dispose or the finalizer deletes an owned object and then zeroes
 * the handle, so any later call passes a null pointer to native code.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class CPreferredProfile : IDisposable {
  /// <summary>
  /// Held as a HandleRef so this wrapper stays reachable while a native call that uses the pointer
  /// is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; a borrowed pointer leaves it false
  /// so disposal just drops the handle.
  /// </summary>
  protected bool swigCMemOwn;

  internal CPreferredProfile(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of this
  /// code throwing.
  /// </summary>
  internal static HandleRef getCPtr(CPreferredProfile obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CPreferredProfile() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The flag is cleared before the delete call, so a repeated Dispose on the same instance
      // cannot delete twice. The handle is reset whether or not this wrapper owned the object.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_CPreferredProfile(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates and owns an empty native profile that the profile manager can fill during enumeration.
  /// </summary>
  public CPreferredProfile() : this(PROSetProfileMgrPINVOKE.new_CPreferredProfile__SWIG_0(), true) {
  }

  /// <summary>
  /// Arguments are forwarded in the declared order, with the enums cast to int and the on/off flags
  /// passed as plain ints.
  /// </summary>
  public CPreferredProfile(string pszName, string pszSsid, string pszManAp, int bStealth, INTEL_OPMODE opMode, INTEL_ALGORITHM alg, INTEL_AUTHMODE authMode, uint dwProfileType, int dot1xEnabled, INTEL_DOT1X_PASSWORD_MODE passwordMode, INTEL_AUTH_ALG authAlg, int bManualConnect, int bAutoConnect) : this(PROSetProfileMgrPINVOKE.new_CPreferredProfile__SWIG_1(pszName, pszSsid, pszManAp, bStealth, (int)opMode, (int)alg, (int)authMode, dwProfileType, dot1xEnabled, (int)passwordMode, (int)authAlg, bManualConnect, bAutoConnect), true) {
  }

  public void Name(string pszName) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_Name__SWIG_0(swigCPtr, pszName);
  }

  public string Name() {
    string ret = PROSetProfileMgrPINVOKE.CPreferredProfile_Name__SWIG_1(swigCPtr);
    return ret;
  }

  public void Ssid(string pszSsid) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_Ssid__SWIG_0(swigCPtr, pszSsid);
  }

  public string Ssid() {
    string ret = PROSetProfileMgrPINVOKE.CPreferredProfile_Ssid__SWIG_1(swigCPtr);
    return ret;
  }

  public void MandatoryAp(string pszManAp) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_MandatoryAp__SWIG_0(swigCPtr, pszManAp);
  }

  public string MandatoryAp() {
    string ret = PROSetProfileMgrPINVOKE.CPreferredProfile_MandatoryAp__SWIG_1(swigCPtr);
    return ret;
  }

  public void Stealth(int bStealth) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_Stealth__SWIG_0(swigCPtr, bStealth);
  }

  public int Stealth() {
    int ret = PROSetProfileMgrPINVOKE.CPreferredProfile_Stealth__SWIG_1(swigCPtr);
    return ret;
  }

  public void OpMode(INTEL_OPMODE eOpMode) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_OpMode__SWIG_0(swigCPtr, (int)eOpMode);
  }

  public INTEL_OPMODE OpMode() {
    INTEL_OPMODE ret = (INTEL_OPMODE)PROSetProfileMgrPINVOKE.CPreferredProfile_OpMode__SWIG_1(swigCPtr);
    return ret;
  }

  public void WepAlgorithm(INTEL_ALGORITHM eWepAlgorithm) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_WepAlgorithm__SWIG_0(swigCPtr, (int)eWepAlgorithm);
  }

  public INTEL_ALGORITHM WepAlgorithm() {
    INTEL_ALGORITHM ret = (INTEL_ALGORITHM)PROSetProfileMgrPINVOKE.CPreferredProfile_WepAlgorithm__SWIG_1(swigCPtr);
    return ret;
  }

  public void AuthMode(INTEL_AUTHMODE eAuthMode) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_AuthMode__SWIG_0(swigCPtr, (int)eAuthMode);
  }

  public INTEL_AUTHMODE AuthMode() {
    INTEL_AUTHMODE ret = (INTEL_AUTHMODE)PROSetProfileMgrPINVOKE.CPreferredProfile_AuthMode__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Here the getter uses the _SWIG_0 entry point and the setter uses _SWIG_1, which is the reverse
  /// of Name, Ssid and most other pairs. Dot1xEnabled and PasswordMode follow this same reversed
  /// pattern, so check the index before changing a call.
  /// </summary>
  public INTEL_AUTH_ALG AuthAlg() {
    INTEL_AUTH_ALG ret = (INTEL_AUTH_ALG)PROSetProfileMgrPINVOKE.CPreferredProfile_AuthAlg__SWIG_0(swigCPtr);
    return ret;
  }


  public void AuthAlg( INTEL_AUTH_ALG sAuthAlg ) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_AuthAlg__SWIG_1(swigCPtr, (int)sAuthAlg);
  }

  public void ProfileType(uint dwProfileType) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_ProfileType__SWIG_0(swigCPtr, dwProfileType);
  }


  /// <summary>
  /// The type value is passed through unchanged as a uint in both directions.
  /// </summary>
  public uint ProfileType() {
    uint ret = PROSetProfileMgrPINVOKE.CPreferredProfile_ProfileType__SWIG_1(swigCPtr);
    return ret;
  }

  public int Dot1xEnabled() {
    int ret = PROSetProfileMgrPINVOKE.CPreferredProfile_Dot1xEnabled__SWIG_0(swigCPtr);
    return ret;
  }

  public void Dot1xEnabled(int bDot1xEnabled) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_Dot1xEnabled__SWIG_1(swigCPtr, bDot1xEnabled);
  }

  public INTEL_DOT1X_PASSWORD_MODE PasswordMode() {
    INTEL_DOT1X_PASSWORD_MODE ret = (INTEL_DOT1X_PASSWORD_MODE)PROSetProfileMgrPINVOKE.CPreferredProfile_PasswordMode__SWIG_0(swigCPtr);
    return ret;
  }


  public void PasswordMode(INTEL_DOT1X_PASSWORD_MODE passwordMode) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_PasswordMode__SWIG_1(swigCPtr, (int)passwordMode);
  }

  public void ManualConnect(int bManualConnect) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_ManualConnect__SWIG_0(swigCPtr, bManualConnect);
  }

  public int ManualConnect() {
    int ret = PROSetProfileMgrPINVOKE.CPreferredProfile_ManualConnect__SWIG_1(swigCPtr);
    return ret;
  }

  public void AutoConnect(int bAutoConnect) {
    PROSetProfileMgrPINVOKE.CPreferredProfile_AutoConnect__SWIG_0(swigCPtr, bAutoConnect);
  }

  public int AutoConnect() {
    int ret = PROSetProfileMgrPINVOKE.CPreferredProfile_AutoConnect__SWIG_1(swigCPtr);
    return ret;
  }

}

}
