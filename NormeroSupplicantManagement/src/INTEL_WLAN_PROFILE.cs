/*
 * Wraps one native wireless-profile record in a disposable .NET object whose properties read and
 * write the record's fields directly through PROSetProfileMgrPINVOKE. The public constructor asks
 * the native side for a new record and makes the wrapper its owner. The internal constructor
 * adopts an existing address with whatever ownership the caller states. Every property accessor
 * passes swigCPtr to a native getter or setter, so no field value is held on the managed side and
 * each read reflects the record as it is at that moment. Dispose, called explicitly or from the
 * finalizer, frees the record only when this wrapper owns it, then clears the handle so later
 * accessor calls pass a zero address.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Implements IDisposable so a caller can release the native record at a known point, with using or
/// an explicit Dispose, instead of waiting for the finalizer; until then the record stays allocated
/// even if no accessor is used.
/// </summary>
public class INTEL_WLAN_PROFILE : IDisposable {
  /// <summary>
  /// Native address of the record, paired with this wrapper. Because HandleRef keeps its wrapper
  /// reachable until the platform call that receives it returns, the finalizer cannot free the
  /// record partway through an accessor call. Dispose replaces it with a zero handle.
  /// </summary>
  public HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper is responsible for deleting the native record. Dispose clears it
  /// before the delete, and it is the only thing besides a zero handle that stops a second delete.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native address. With cMemoryOwn true, this wrapper deletes the record on
  /// Dispose, so at most one wrapper per address may be created with true, or the record would be
  /// deleted twice. With false, Dispose only drops the address and leaves the record to whoever
  /// owns it.
  /// </summary>
  internal INTEL_WLAN_PROFILE(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Unwraps an instance for a native call. A null instance becomes a zero handle, so the native
  /// function receives a null address instead of this method throwing NullReferenceException. A
  /// disposed instance also yields a zero handle, because Dispose resets swigCPtr.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_WLAN_PROFILE obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, since Dispose suppresses finalization. It frees an
  /// owned record once the wrapper becomes unreachable.
  /// </summary>
  ~INTEL_WLAN_PROFILE() {
    Dispose();
  }

  /// <summary>
  /// Can be called any number of times. The first call on an owning wrapper deletes the record, and
  /// later calls find a zero handle and only reset it again.
  /// </summary>
  public virtual void Dispose() {
    // Locking on the instance serializes an explicit Dispose with a Dispose on another thread or
    // from the finalizer, so the ownership check and the delete act as one step. The property
    // accessors do not take this lock.
    lock(this) {
      // Both conditions are needed. A zero handle means there is nothing to delete, either because
      // the wrapper is already disposed or because it adopted a zero address. An unowned record
      // belongs to someone else. Example: a wrapper from the public constructor has owned true, so
      // its first Dispose deletes the record; a second call sees a zero handle and skips the
      // delete.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        // Cleared before the native delete. If the delete throws, the lock is released without
        // SuppressFinalize, and the finalizer later calls Dispose again; that call then sees owned
        // false and does not repeat the delete.
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_WLAN_PROFILE(swigCPtr);
      }
      // Runs whether or not the record was owned. From here on every accessor and getCPtr hand a
      // zero address to the native layer.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      // Stops the finalizer from calling Dispose a second time after an explicit cleanup.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Flag fields such as this one are exposed as plain int, not bool. No conversion happens in
  /// either direction: any integer assigned is forwarded as given, and the getter returns the
  /// native integer unchanged.
  /// </summary>
  public int bAssociated {
    set {
      // Each setter writes straight into the native record. There is no validation, range check or
      // change notification on the managed side.
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bAssociated_set(swigCPtr, value);
    } 
    get {
      // Each getter reads the native field anew, so two reads can differ if native code changes
      // the record between them.
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bAssociated_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// String setters pass the value to the native accessor as given. This wrapper does not trim it,
  /// check its length or reject null.
  /// </summary>
  public string szProfileName {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szProfileName_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szProfileName_get(swigCPtr);
      return ret;
    } 
  }

  public string szESSID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szESSID_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szESSID_get(swigCPtr);
      return ret;
    } 
  }

  public string szMandatoryBSSID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szMandatoryBSSID_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szMandatoryBSSID_get(swigCPtr);
      return ret;
    } 
  }

  public string szPreferredBSSID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPreferredBSSID_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPreferredBSSID_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Enum fields cross the native boundary as int. The setter casts to int, and the getter casts
  /// back without checking, so a native value with no named INTEL_OPMODE member still comes back as
  /// that number; Enum.IsDefined on the result is then false and ToString prints the digits.
  /// </summary>
  public INTEL_OPMODE eOpMode {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eOpMode_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_OPMODE ret = (INTEL_OPMODE)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eOpMode_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The ushort type limits what can be assigned to 0..65535. No narrower range is checked here.
  /// </summary>
  public ushort usChannelID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_usChannelID_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_usChannelID_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_AUTHMODE eAuthMode {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eAuthMode_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_AUTHMODE ret = (INTEL_AUTHMODE)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eAuthMode_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Kept as a raw 32-bit unsigned value. This wrapper gives no meaning to individual bits and does
  /// not check them.
  /// </summary>
  public uint dwCiscoFeatures {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwCiscoFeatures_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwCiscoFeatures_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ALGORITHM eAlgorithm {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eAlgorithm_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_ALGORITHM ret = (INTEL_ALGORITHM)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eAlgorithm_get(swigCPtr);
      return ret;
    } 
  }

  public ushort usKeyID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_usKeyID_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_usKeyID_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The setter forwards only the string and does not touch dwEncryptedKeyBytes. The two fields are
  /// set independently, and nothing in this class keeps them in step.
  /// </summary>
  public string szEncryptedKey {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szEncryptedKey_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szEncryptedKey_get(swigCPtr);
      return ret;
    } 
  }

  public int bUseTSL {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bUseTSL_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bUseTSL_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwProfileType {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwProfileType_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwProfileType_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_DOT1X_CREDENTIAL_MODE eDot1xCredMode {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eDot1xCredMode_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_DOT1X_CREDENTIAL_MODE ret = (INTEL_DOT1X_CREDENTIAL_MODE)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eDot1xCredMode_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_DOT1X_CHALLENGE_TYPE eDot1xChallengeType {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eDot1xChallengeType_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_DOT1X_CHALLENGE_TYPE ret = (INTEL_DOT1X_CHALLENGE_TYPE)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eDot1xChallengeType_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_DOT1X_PASSWORD_MODE eDot1xPasswordMode {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eDot1xPasswordMode_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_DOT1X_PASSWORD_MODE ret = (INTEL_DOT1X_PASSWORD_MODE)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eDot1xPasswordMode_get(swigCPtr);
      return ret;
    } 
  }

  public int bDot1xEnabled {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bDot1xEnabled_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bDot1xEnabled_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Despite the s prefix, this is an enum field: it uses the same unchecked int casts as the e
  /// fields.
  /// </summary>
  public INTEL_AUTH_ALG sDot1xAlgorithm {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_sDot1xAlgorithm_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_AUTH_ALG ret = (INTEL_AUTH_ALG)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_sDot1xAlgorithm_get(swigCPtr);
      return ret;
    } 
  }

  public string szDot1xUsername {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDot1xUsername_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDot1xUsername_get(swigCPtr);
      return ret;
    } 
  }

  public string szDot1xPassword {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDot1xPassword_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDot1xPassword_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Pointer fields are exposed through opaque wrapper types rather than arrays. The setter passes
  /// the address taken from the wrapper by SWIGTYPE_p_unsigned_short.getCPtr, and the getter wraps
  /// whatever address the record holds.
  /// </summary>
  public SWIGTYPE_p_unsigned_short usDot1xClientCert {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_usDot1xClientCert_set(swigCPtr, SWIGTYPE_p_unsigned_short.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_usDot1xClientCert_get(swigCPtr);
      // A zero address yields null rather than an empty wrapper. Each read builds a new wrapper
      // over the same address, so two reads of an unchanged field are never the same object
      // reference. The second argument passed here is false, unlike the true passed by this
      // class's public constructor.
      SWIGTYPE_p_unsigned_short ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_short(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Count stored beside usDot1xClientCert. Assigning the pointer does not change this value, so
  /// both fields are set separately.
  /// </summary>
  public uint dwClientCertLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwClientCertLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwClientCertLen_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Read and written the same way as usDot1xClientCert. Its count is dwCACertLen below, and the
  /// two setters do not affect each other.
  /// </summary>
  public SWIGTYPE_p_unsigned_short usDot1xCACert {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_usDot1xCACert_set(swigCPtr, SWIGTYPE_p_unsigned_short.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_usDot1xCACert_get(swigCPtr);
      SWIGTYPE_p_unsigned_short ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_short(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Plain uint accessor, independent of the usDot1xCACert setter.
  /// </summary>
  public uint dwCACertLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwCACertLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwCACertLen_get(swigCPtr);
      return ret;
    } 
  }

  public int bDot1xIntermCertAllowed {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bDot1xIntermCertAllowed_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bDot1xIntermCertAllowed_get(swigCPtr);
      return ret;
    } 
  }

  public string szDot1xServerName {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDot1xServerName_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDot1xServerName_get(swigCPtr);
      return ret;
    } 
  }

  public int bDot1xSubDomainAllowed {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bDot1xSubDomainAllowed_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bDot1xSubDomainAllowed_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// INTEL_AUTH_TUN_ALG is also the type of sFastProvisioningTunAlgorithm further down. The two go
  /// through separate native accessors.
  /// </summary>
  public INTEL_AUTH_TUN_ALG sDot1xTunAlgorithm {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_sDot1xTunAlgorithm_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_AUTH_TUN_ALG ret = (INTEL_AUTH_TUN_ALG)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_sDot1xTunAlgorithm_get(swigCPtr);
      return ret;
    } 
  }

  public string szDot1xRoamingUsername {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDot1xRoamingUsername_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDot1xRoamingUsername_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Shares the INTEL_USER_ALGORITHM type with eUserAlgorithm further down, but reads and writes
  /// through its own accessor pair.
  /// </summary>
  public INTEL_USER_ALGORITHM sPskUserAlgorithm {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_sPskUserAlgorithm_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_USER_ALGORITHM ret = (INTEL_USER_ALGORITHM)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_sPskUserAlgorithm_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Like the other string fields, this has a separate count, dwPskBytes, which this setter leaves
  /// untouched.
  /// </summary>
  public string szPsk {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPsk_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPsk_get(swigCPtr);
      return ret;
    } 
  }

  public string szPskPassphrase {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPskPassphrase_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPskPassphrase_get(swigCPtr);
      return ret;
    } 
  }

  public string szScPin {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szScPin_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szScPin_get(swigCPtr);
      return ret;
    } 
  }

  public string szCertUrl {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szCertUrl_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szCertUrl_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// A third SWIGTYPE_p_unsigned_short field, handled like the certificate fields above. Its count,
  /// dwScCertLen, is set separately.
  /// </summary>
  public SWIGTYPE_p_unsigned_short usScCert {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_usScCert_set(swigCPtr, SWIGTYPE_p_unsigned_short.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_usScCert_get(swigCPtr);
      SWIGTYPE_p_unsigned_short ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_short(cPtr, false);
      return ret;
    } 
  }

  public uint dwScCertLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwScCertLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwScCertLen_get(swigCPtr);
      return ret;
    } 
  }

  public string szScName {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szScName_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szScName_get(swigCPtr);
      return ret;
    } 
  }

  public string szSimAlternateIdentity {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szSimAlternateIdentity_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szSimAlternateIdentity_get(swigCPtr);
      return ret;
    } 
  }

  public string szPacAid {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPacAid_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPacAid_get(swigCPtr);
      return ret;
    } 
  }

  public string szPacIid {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPacIid_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPacIid_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Unlike szPacAid, which is a string, this field goes through an unsigned-char pointer wrapper.
  /// A zero native address reads as null, and dwAidLen is a separate field that this setter does
  /// not update.
  /// </summary>
  public SWIGTYPE_p_unsigned_char btPacAid {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_btPacAid_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_btPacAid_get(swigCPtr);
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Plain uint accessor paired by name with btPacAid. Assigning btPacAid leaves it unchanged.
  /// </summary>
  public uint dwAidLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwAidLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwAidLen_get(swigCPtr);
      return ret;
    } 
  }

  public int bAutoProvision {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bAutoProvision_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bAutoProvision_get(swigCPtr);
      return ret;
    } 
  }

  public int bAutoProvisionAuthenticated {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bAutoProvisionAuthenticated_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bAutoProvisionAuthenticated_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Second field of type INTEL_AUTH_TUN_ALG. Writing it does not go through the sDot1xTunAlgorithm
  /// accessors.
  /// </summary>
  public INTEL_AUTH_TUN_ALG sFastProvisioningTunAlgorithm {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_sFastProvisioningTunAlgorithm_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_AUTH_TUN_ALG ret = (INTEL_AUTH_TUN_ALG)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_sFastProvisioningTunAlgorithm_get(swigCPtr);
      return ret;
    } 
  }

  public string szAidGroup {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szAidGroup_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szAidGroup_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Another int-backed enum. An out-of-range native value comes back as a bare number rather than
  /// raising an error.
  /// </summary>
  public INTEL_PAC_TYPE_REQUEST ePacTypeRequest {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_ePacTypeRequest_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_PAC_TYPE_REQUEST ret = (INTEL_PAC_TYPE_REQUEST)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_ePacTypeRequest_get(swigCPtr);
      return ret;
    } 
  }

  public int bIdentityProtection {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bIdentityProtection_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bIdentityProtection_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The address strings that follow are stored independently of this flag. The wrapper does not
  /// clear or check them when the flag changes.
  /// </summary>
  public int bDhcpEnabled {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bDhcpEnabled_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bDhcpEnabled_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Forwarded as text. This wrapper does not parse or check the address format.
  /// </summary>
  public string szStaticIp {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szStaticIp_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szStaticIp_get(swigCPtr);
      return ret;
    } 
  }

  public string szSubnetMask {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szSubnetMask_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szSubnetMask_get(swigCPtr);
      return ret;
    } 
  }

  public string szGatewayIp {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szGatewayIp_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szGatewayIp_get(swigCPtr);
      return ret;
    } 
  }

  public int bAutoDnsEnabled {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bAutoDnsEnabled_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bAutoDnsEnabled_get(swigCPtr);
      return ret;
    } 
  }

  public string szPrimaryDns {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPrimaryDns_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPrimaryDns_get(swigCPtr);
      return ret;
    } 
  }

  public string szSecondaryDns {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szSecondaryDns_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szSecondaryDns_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Like bDhcpEnabled, this flag does not gate its related strings here: szVpnClient and
  /// szVpnProfile can be written whatever value it holds.
  /// </summary>
  public int bUseVpn {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bUseVpn_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bUseVpn_get(swigCPtr);
      return ret;
    } 
  }

  public string szVpnClient {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szVpnClient_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szVpnClient_get(swigCPtr);
      return ret;
    } 
  }

  public string szVpnProfile {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szVpnProfile_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szVpnProfile_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// A raw 32-bit value, forwarded without interpretation.
  /// </summary>
  public uint dwOptions {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwOptions_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwOptions_get(swigCPtr);
      return ret;
    } 
  }

  public string szDescription {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDescription_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDescription_get(swigCPtr);
      return ret;
    } 
  }

  public string szPassword {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPassword_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPassword_get(swigCPtr);
      return ret;
    } 
  }

  public int bImportable {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bImportable_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bImportable_get(swigCPtr);
      return ret;
    } 
  }

  public int bStealth {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bStealth_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bStealth_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Has its own accessor pair, separate from sPskUserAlgorithm, although both use
  /// INTEL_USER_ALGORITHM.
  /// </summary>
  public INTEL_USER_ALGORITHM eUserAlgorithm {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eUserAlgorithm_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_USER_ALGORITHM ret = (INTEL_USER_ALGORITHM)PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_eUserAlgorithm_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// szWep1 through szWep4 each have a matching dwWepNBytes count further down. As with the other
  /// string and count pairs, writing the string leaves the count as it was.
  /// </summary>
  public string szWep1 {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szWep1_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szWep1_get(swigCPtr);
      return ret;
    } 
  }

  public string szWep2 {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szWep2_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szWep2_get(swigCPtr);
      return ret;
    } 
  }

  public string szWep3 {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szWep3_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szWep3_get(swigCPtr);
      return ret;
    } 
  }

  public string szWep4 {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szWep4_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szWep4_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The four passphrase strings pair with dwPassphrase1Bytes through dwPassphrase4Bytes in the
  /// same independent way.
  /// </summary>
  public string szPassphrase1 {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPassphrase1_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPassphrase1_get(swigCPtr);
      return ret;
    } 
  }

  public string szPassphrase2 {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPassphrase2_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPassphrase2_get(swigCPtr);
      return ret;
    } 
  }

  public string szPassphrase3 {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPassphrase3_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPassphrase3_get(swigCPtr);
      return ret;
    } 
  }

  public string szPassphrase4 {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPassphrase4_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szPassphrase4_get(swigCPtr);
      return ret;
    } 
  }

  public int bRateCtrlEnabled {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bRateCtrlEnabled_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bRateCtrlEnabled_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// A signed int, so negative values are forwarded as given. Nothing here relates it to
  /// bRateCtrlEnabled.
  /// </summary>
  public int iTxRate {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_iTxRate_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_iTxRate_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Kept as one string. The wrapper does not split or check the list.
  /// </summary>
  public string szChannelList {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szChannelList_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szChannelList_get(swigCPtr);
      return ret;
    } 
  }

  public string szDomain {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDomain_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szDomain_get(swigCPtr);
      return ret;
    } 
  }

  public string szReservedField {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szReservedField_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szReservedField_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The Bytes counts from here through dwEncryptedKeyBytes are plain uint accessors, and none is
  /// worked out here from a string's Length. For example, setting szPsk to a 10-character string
  /// leaves dwPskBytes at whatever it held before, so a caller that needs the count must assign it
  /// too.
  /// </summary>
  public uint dwDot1xPasswordBytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwDot1xPasswordBytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwDot1xPasswordBytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwPasswordBytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPasswordBytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPasswordBytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwPskPassphraseBytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPskPassphraseBytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPskPassphraseBytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwPskBytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPskBytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPskBytes_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Count for szWep1, written and read on its own. The same holds for the other three WEP counts.
  /// </summary>
  public uint dwWep1Bytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwWep1Bytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwWep1Bytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwWep2Bytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwWep2Bytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwWep2Bytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwWep3Bytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwWep3Bytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwWep3Bytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwWep4Bytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwWep4Bytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwWep4Bytes_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Count for szPassphrase1, independent of that string's setter in the same way as the WEP
  /// counts.
  /// </summary>
  public uint dwPassphrase1Bytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPassphrase1Bytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPassphrase1Bytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwPassphrase2Bytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPassphrase2Bytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPassphrase2Bytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwPassphrase3Bytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPassphrase3Bytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPassphrase3Bytes_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwPassphrase4Bytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPassphrase4Bytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwPassphrase4Bytes_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Count paired with szEncryptedKey. Both must be assigned explicitly, because neither setter
  /// updates the other.
  /// </summary>
  public uint dwEncryptedKeyBytes {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwEncryptedKeyBytes_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_dwEncryptedKeyBytes_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// bAutoConnect and bManualConnect are separate int fields. Nothing here stops both being nonzero
  /// or both zero at once.
  /// </summary>
  public int bAutoConnect {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bAutoConnect_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bAutoConnect_get(swigCPtr);
      return ret;
    } 
  }

  public int bManualConnect {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bManualConnect_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_bManualConnect_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The path text is forwarded unchanged. This wrapper does not check that it exists or launch
  /// anything.
  /// </summary>
  public string szAppLaunchPath {
    set {
      PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szAppLaunchPath_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_WLAN_PROFILE_szAppLaunchPath_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native record through new_INTEL_WLAN_PROFILE and passes true, so this
  /// wrapper owns the record. Dispose, or failing that the finalizer, frees it. Field values start
  /// as the native allocation leaves them.
  /// </summary>
  public INTEL_WLAN_PROFILE() : this(PROSetProfileMgrPINVOKE.new_INTEL_WLAN_PROFILE(), true) {
  }

}

}
