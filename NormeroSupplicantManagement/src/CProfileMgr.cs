/*
 * Wraps one native profile-manager object behind a pointer and forwards each call to a matching
 * PROSetProfileMgrPINVOKE entry point, passing that pointer first and returning the native int
 * result unchanged. The constructors create the native object and take ownership of it. Dispose,
 * or the finalizer if Dispose is never called, deletes it at most once and then zeroes the handle.
 * The First/Next method pairs keep no position on the C# side, so any enumeration state lives in
 * the native object. Some methods also turn an error recorded by the native layer into a thrown
 * exception right after the call.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class CProfileMgr : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper. Because a HandleRef is passed to every native
  /// call, the wrapper cannot be collected, and so cannot have its finalizer delete the object,
  /// while a call is still running. After Dispose it holds IntPtr.Zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. It starts as the constructor's
  /// cMemoryOwn flag and is cleared the first time Dispose deletes the object.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer. When cMemoryOwn is false, Dispose only zeroes the handle and
  /// never deletes the object, so whoever passed the pointer keeps responsibility for freeing it.
  /// </summary>
  internal CProfileMgr(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives the raw handle for passing this object to native code. A null wrapper maps to a zero
  /// pointer instead of throwing, so native callees receive a null pointer for a null argument.
  /// </summary>
  internal static HandleRef getCPtr(CProfileMgr obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was not called, because Dispose suppresses finalization. In that case it
  /// deletes an owned native object on the finalizer thread.
  /// </summary>
  ~CProfileMgr() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native object only when the handle is non-zero and the wrapper owns it. The handle
  /// is then zeroed whether or not anything was deleted. For example, a wrapper built with
  /// cMemoryOwn false skips the delete but still ends with a zero handle, so later calls pass a
  /// null pointer.
  /// </summary>
  public virtual void Dispose() {
    // The lock makes the check and the delete one step, so an explicit Dispose and another
    // thread's Dispose cannot both see an owned handle.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        // Ownership is cleared before the delete call, so a repeated Dispose skips the delete even
        // if the native call throws partway through.
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_CProfileMgr(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      // Finalization is suppressed even on a repeated call. This is harmless and keeps the
      // finalizer from running Dispose again.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a fresh native object through the no-argument native constructor and marks it as
  /// owned, so Dispose will delete it.
  /// </summary>
  public CProfileMgr() : this(PROSetProfileMgrPINVOKE.new_CProfileMgr__SWIG_0(), true) {
  }

  /// <summary>
  /// Uses a separate native constructor that takes the user and domain strings. The wrapper owns
  /// the result, exactly as in the parameterless form.
  /// </summary>
  public CProfileMgr(string pszLoggedOnUserId, string pszLoggedOnDomain) : this(PROSetProfileMgrPINVOKE.new_CProfileMgr__SWIG_1(pszLoggedOnUserId, pszLoggedOnDomain), true) {
  }

  /// <summary>
  /// A third native constructor that also takes a database path and a downgrade type value.
  /// Ownership is still handed to this wrapper.
  /// </summary>
  public CProfileMgr(string pszLoggedOnUserId, string psFullPathDbName, uint dwDowngradeProfileType) : this(PROSetProfileMgrPINVOKE.new_CProfileMgr__SWIG_2(pszLoggedOnUserId, psFullPathDbName, dwDowngradeProfileType), true) {
  }

  /// <summary>
  /// Returns only the native int. The string and the character count go to native code together,
  /// and nothing else from the call is read back on the C# side.
  /// </summary>
  public int GetVersion(string pszRetVersion, uint uiMaxChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetVersion(swigCPtr, pszRetVersion, uiMaxChars);
    return ret;
  }

  /// <summary>
  /// Passes the caller's timeout straight through. No range check happens here, so any uint value,
  /// including zero, reaches native code.
  /// </summary>
  public int Open(uint dwTimeout) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Open__SWIG_0(swigCPtr, dwTimeout);
    return ret;
  }

  /// <summary>
  /// Calls a different native entry point rather than supplying a default timeout. Any default is
  /// chosen on the native side.
  /// </summary>
  public int Open() {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Open__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Calls only the native close routine and leaves the handle and ownership untouched. The native
  /// object stays alive until Dispose or finalization.
  /// </summary>
  public int Close() {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Close(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns nothing, so a native failure can only appear as the exception rethrown from
  /// SWIGPendingException immediately after the call. A null profile reaches native code as a zero
  /// pointer.
  /// </summary>
  public void SetDefaults(INTEL_WLAN_PROFILE iwProfile) {
    PROSetProfileMgrPINVOKE.CProfileMgr_SetDefaults(swigCPtr, INTEL_WLAN_PROFILE.getCPtr(iwProfile));
    // The pending check must come right after the native call. If it did not, the stored exception
    // would surface at some later, unrelated check.
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The count is passed as the raw pointer held by the SWIGTYPE_p_int wrapper. No
  /// pending-exception check follows, so the int return is the only status here.
  /// </summary>
  public int GetCount(SWIGTYPE_p_int count, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetCount__SWIG_0(swigCPtr, SWIGTYPE_p_int.getCPtr(count), dwProfileType);
    return ret;
  }

  /// <summary>
  /// Without a profile type, the separate native overload decides which profiles are counted.
  /// </summary>
  public int GetCount(SWIGTYPE_p_int count) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetCount__SWIG_1(swigCPtr, SWIGTYPE_p_int.getCPtr(count));
    return ret;
  }

  /// <summary>
  /// The result is the native int and is not converted to bool. Callers must interpret the value
  /// themselves.
  /// </summary>
  public int ProfileExists(string pszProfileName, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ProfileExists__SWIG_0(swigCPtr, pszProfileName, dwProfileType);
    return ret;
  }

  public int ProfileExists(string pszProfileName) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ProfileExists__SWIG_1(swigCPtr, pszProfileName);
    return ret;
  }

  /// <summary>
  /// Starts an enumeration. The name string and maxChars are forwarded together, and the int return
  /// is the only value read back here.
  /// </summary>
  public int GetFirstProfile(string profileName, uint maxChars, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetFirstProfile__SWIG_0(swigCPtr, profileName, maxChars, dwProfileType);
    return ret;
  }

  public int GetFirstProfile(string profileName, uint maxChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetFirstProfile__SWIG_1(swigCPtr, profileName, maxChars);
    return ret;
  }

  /// <summary>
  /// Continues the enumeration started by GetFirstProfile. This wrapper stores no cursor, so the
  /// position comes entirely from the native object.
  /// </summary>
  public int GetNextProfile(string profileName, uint maxChars, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetNextProfile__SWIG_0(swigCPtr, profileName, maxChars, dwProfileType);
    return ret;
  }

  public int GetNextProfile(string profileName, uint maxChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetNextProfile__SWIG_1(swigCPtr, profileName, maxChars);
    return ret;
  }

  /// <summary>
  /// The exclude list is walked the same way as profiles: one First call followed by repeated Next
  /// calls on the same instance.
  /// </summary>
  public int GetFirstExcludeEntry(string pszSsid, uint maxChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetFirstExcludeEntry(swigCPtr, pszSsid, maxChars);
    return ret;
  }

  public int GetNextExcludeEntry(string pszSsid, uint maxChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetNextExcludeEntry(swigCPtr, pszSsid, maxChars);
    return ret;
  }

  /// <summary>
  /// The notify flag is an int, not a bool, and is forwarded exactly as given.
  /// </summary>
  public int AddToExcludeList(string pszSsid, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AddToExcludeList__SWIG_0(swigCPtr, pszSsid, bNotify);
    return ret;
  }

  /// <summary>
  /// Leaves the notify choice to the native overload instead of passing a value from C#.
  /// </summary>
  public int AddToExcludeList(string pszSsid) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AddToExcludeList__SWIG_1(swigCPtr, pszSsid);
    return ret;
  }

  /// <summary>
  /// Unlike the other exclude-list calls, this one checks for a pending native exception, so a
  /// failure here can throw instead of only returning a code.
  /// </summary>
  public int GetExcludeListCount(SWIGTYPE_p_unsigned_int nCount) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetExcludeListCount(swigCPtr, SWIGTYPE_p_unsigned_int.getCPtr(nCount));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Removes by SSID string. Any matching rule, such as case handling, is applied natively.
  /// </summary>
  public int RemoveFromExcludeList(string pszSsid, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_RemoveFromExcludeList__SWIG_0(swigCPtr, pszSsid, bNotify);
    return ret;
  }

  public int RemoveFromExcludeList(string pszSsid) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_RemoveFromExcludeList__SWIG_1(swigCPtr, pszSsid);
    return ret;
  }

  /// <summary>
  /// Clears the whole list with a single native call. The parameterless form below uses its own
  /// entry point.
  /// </summary>
  public int ClearExcludeList(int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ClearExcludeList__SWIG_0(swigCPtr, bNotify);
    return ret;
  }

  public int ClearExcludeList() {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ClearExcludeList__SWIG_1(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The TS list follows the same First/Next pattern as the exclude list, with the cursor kept in
  /// native code.
  /// </summary>
  public int GetFirstTSListEntry(string pszServer, uint maxChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetFirstTSListEntry(swigCPtr, pszServer, maxChars);
    return ret;
  }

  public int GetNextTSListEntry(string pszServer, uint maxChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetNextTSListEntry(swigCPtr, pszServer, maxChars);
    return ret;
  }

  /// <summary>
  /// Unlike AddToExcludeList, there is no overload without bNotify, so callers must always pass the
  /// flag.
  /// </summary>
  public int AddTSListEntry(string pszServer, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AddTSListEntry(swigCPtr, pszServer, bNotify);
    return ret;
  }

  /// <summary>
  /// Writes through the caller's unsigned-int pointer wrapper and rethrows any pending native
  /// exception.
  /// </summary>
  public int GetTSListCount(SWIGTYPE_p_unsigned_int nCount) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetTSListCount(swigCPtr, SWIGTYPE_p_unsigned_int.getCPtr(nCount));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Forwards the server string and notify flag. Only the int return reports the outcome.
  /// </summary>
  public int RemoveTSListEntry(string pszServer, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_RemoveTSListEntry(swigCPtr, pszServer, bNotify);
    return ret;
  }

  /// <summary>
  /// Only a notify-taking form exists for clearing the TS list.
  /// </summary>
  public int ClearTSList(int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ClearTSList(swigCPtr, bNotify);
    return ret;
  }

  /// <summary>
  /// The PAC type enum is cast to int, so its member values must match what the native side
  /// expects. The AID buffer and length travel as raw pointers from their wrapper objects.
  /// </summary>
  public int GetFirstPac(SWIGTYPE_p_unsigned_char pbtAID, SWIGTYPE_p_unsigned_int nAIDLen, string pszAidNfo, uint nAidNfoChars, string pszIid, uint nIidChars, INTEL_PAC_TYPE ePacType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetFirstPac__SWIG_0(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(pbtAID), SWIGTYPE_p_unsigned_int.getCPtr(nAIDLen), pszAidNfo, nAidNfoChars, pszIid, nIidChars, (int)ePacType);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Omits the PAC type and calls a separate native overload, which picks the type.
  /// </summary>
  public int GetFirstPac(SWIGTYPE_p_unsigned_char pbtAID, SWIGTYPE_p_unsigned_int nAIDLen, string pszAidNfo, uint nAidNfoChars, string pszIid, uint nIidChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetFirstPac__SWIG_1(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(pbtAID), SWIGTYPE_p_unsigned_int.getCPtr(nAIDLen), pszAidNfo, nAidNfoChars, pszIid, nIidChars);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Continues the PAC enumeration with the same argument shape as GetFirstPac, so the caller can
  /// reuse the same buffer wrappers.
  /// </summary>
  public int GetNextPac(SWIGTYPE_p_unsigned_char pbtAID, SWIGTYPE_p_unsigned_int nAIDLen, string pszAidNfo, uint nAidNfoChars, string pszIid, uint nIidChars, INTEL_PAC_TYPE ePacType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetNextPac__SWIG_0(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(pbtAID), SWIGTYPE_p_unsigned_int.getCPtr(nAIDLen), pszAidNfo, nAidNfoChars, pszIid, nIidChars, (int)ePacType);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetNextPac(SWIGTYPE_p_unsigned_char pbtAID, SWIGTYPE_p_unsigned_int nAIDLen, string pszAidNfo, uint nAidNfoChars, string pszIid, uint nIidChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetNextPac__SWIG_1(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(pbtAID), SWIGTYPE_p_unsigned_int.getCPtr(nAIDLen), pszAidNfo, nAidNfoChars, pszIid, nIidChars);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes an opaque pointer wrapper for the PAC data and rethrows any pending native exception.
  /// </summary>
  public int SavePac(SWIGTYPE_p_CPacData pacData) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SavePac(swigCPtr, SWIGTYPE_p_CPacData.getCPtr(pacData));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// No pending-exception check follows this call, so failures appear only as the int return.
  /// </summary>
  public int DeletePac(SWIGTYPE_p_unsigned_char pbtAID, string pszIID, INTEL_PAC_TYPE ePacType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_DeletePac__SWIG_0(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(pbtAID), pszIID, (int)ePacType);
    return ret;
  }

  public int DeletePac(SWIGTYPE_p_unsigned_char pbtAID, string pszIID) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_DeletePac__SWIG_1(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(pbtAID), pszIID);
    return ret;
  }

  /// <summary>
  /// The pointer-to-pointer wrapper lets native code hand back a PAC data pointer. This wrapper
  /// never inspects or frees what it points to.
  /// </summary>
  public int GetPac(SWIGTYPE_p_unsigned_char pbtAID, string pszIID, SWIGTYPE_p_p_CPacData pacData, INTEL_PAC_TYPE ePacType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetPac__SWIG_0(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(pbtAID), pszIID, SWIGTYPE_p_p_CPacData.getCPtr(pacData), (int)ePacType);
    return ret;
  }

  public int GetPac(SWIGTYPE_p_unsigned_char pbtAID, string pszIID, SWIGTYPE_p_p_CPacData pacData) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetPac__SWIG_1(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(pbtAID), pszIID, SWIGTYPE_p_p_CPacData.getCPtr(pacData));
    return ret;
  }

  /// <summary>
  /// Reports existence as a native int, and the PAC type is again cast to int.
  /// </summary>
  public int PacExists(SWIGTYPE_p_unsigned_char pbtAID, string pszIID, INTEL_PAC_TYPE ePacType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_PacExists__SWIG_0(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(pbtAID), pszIID, (int)ePacType);
    return ret;
  }

  public int PacExists(SWIGTYPE_p_unsigned_char pbtAID, string pszIID) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_PacExists__SWIG_1(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(pbtAID), pszIID);
    return ret;
  }

  /// <summary>
  /// Counts PACs of one type. The overload below lets native code choose the default.
  /// </summary>
  public int GetPacCount(SWIGTYPE_p_int count, INTEL_PAC_TYPE ePacType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetPacCount__SWIG_0(swigCPtr, SWIGTYPE_p_int.getCPtr(count), (int)ePacType);
    return ret;
  }

  public int GetPacCount(SWIGTYPE_p_int count) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetPacCount__SWIG_1(swigCPtr, SWIGTYPE_p_int.getCPtr(count));
    return ret;
  }

  /// <summary>
  /// The native int is passed back unchanged.
  /// </summary>
  public int IsPasswordProtected(string pszProfileName, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_IsPasswordProtected__SWIG_0(swigCPtr, pszProfileName, dwProfileType);
    return ret;
  }

  public int IsPasswordProtected(string pszProfileName) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_IsPasswordProtected__SWIG_1(swigCPtr, pszProfileName);
    return ret;
  }

  /// <summary>
  /// Fills the caller-supplied profile wrapper through its native pointer and rethrows any native
  /// exception.
  /// </summary>
  public int Get(string pszProfileName, INTEL_WLAN_PROFILE profile, string pszPassword, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Get__SWIG_0(swigCPtr, pszProfileName, INTEL_WLAN_PROFILE.getCPtr(profile), pszPassword, dwProfileType);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int Get(string pszProfileName, INTEL_WLAN_PROFILE profile, string pszPassword) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Get__SWIG_1(swigCPtr, pszProfileName, INTEL_WLAN_PROFILE.getCPtr(profile), pszPassword);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three Delete overloads map to three native entry points, so defaults for bNotify and the
  /// profile type are not set in C#.
  /// </summary>
  public int Delete(string pszProfileName, int bNotify, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Delete__SWIG_0(swigCPtr, pszProfileName, bNotify, dwProfileType);
    return ret;
  }

  public int Delete(string pszProfileName, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Delete__SWIG_1(swigCPtr, pszProfileName, bNotify);
    return ret;
  }

  public int Delete(string pszProfileName) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Delete__SWIG_2(swigCPtr, pszProfileName);
    return ret;
  }

  /// <summary>
  /// Writes into the given profile wrapper by pointer. The profileName string is forwarded
  /// alongside it.
  /// </summary>
  public int GetProfileToApply(string profileName, INTEL_WLAN_PROFILE profile, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetProfileToApply__SWIG_0(swigCPtr, profileName, INTEL_WLAN_PROFILE.getCPtr(profile), dwProfileType);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetProfileToApply(string profileName, INTEL_WLAN_PROFILE profile) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetProfileToApply__SWIG_1(swigCPtr, profileName, INTEL_WLAN_PROFILE.getCPtr(profile));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends the profile and password in one call and checks for a pending native exception
  /// afterwards.
  /// </summary>
  public int Update(INTEL_WLAN_PROFILE profile, string pszPassword, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Update__SWIG_0(swigCPtr, INTEL_WLAN_PROFILE.getCPtr(profile), pszPassword, bNotify);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int Update(INTEL_WLAN_PROFILE profile, string pszPassword) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Update__SWIG_1(swigCPtr, INTEL_WLAN_PROFILE.getCPtr(profile), pszPassword);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Old and new names are forwarded as given, with no checks for empty or equal names in C#.
  /// </summary>
  public int Rename(string pszOldName, string pszNewName, int bNotify, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Rename__SWIG_0(swigCPtr, pszOldName, pszNewName, bNotify, dwProfileType);
    return ret;
  }

  public int Rename(string pszOldName, string pszNewName, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Rename__SWIG_1(swigCPtr, pszOldName, pszNewName, bNotify);
    return ret;
  }

  public int Rename(string pszOldName, string pszNewName) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Rename__SWIG_2(swigCPtr, pszOldName, pszNewName);
    return ret;
  }

  /// <summary>
  /// Saves from the wrapper's native pointer. A null profile becomes a zero pointer through
  /// getCPtr.
  /// </summary>
  public int Save(INTEL_WLAN_PROFILE profile, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Save__SWIG_0(swigCPtr, INTEL_WLAN_PROFILE.getCPtr(profile), bNotify);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int Save(INTEL_WLAN_PROFILE profile) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Save__SWIG_1(swigCPtr, INTEL_WLAN_PROFILE.getCPtr(profile));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Fills the CPreferredProfile wrapper in place. Repeated GetNextPreferredProfile calls on the
  /// same instance move through the list.
  /// </summary>
  public int GetFirstPreferredProfile(CPreferredProfile prefProfile, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetFirstPreferredProfile__SWIG_0(swigCPtr, CPreferredProfile.getCPtr(prefProfile), dwProfileType);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetFirstPreferredProfile(CPreferredProfile prefProfile) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetFirstPreferredProfile__SWIG_1(swigCPtr, CPreferredProfile.getCPtr(prefProfile));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetNextPreferredProfile(CPreferredProfile prefProfile, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetNextPreferredProfile__SWIG_0(swigCPtr, CPreferredProfile.getCPtr(prefProfile), dwProfileType);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetNextPreferredProfile(CPreferredProfile prefProfile) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetNextPreferredProfile__SWIG_1(swigCPtr, CPreferredProfile.getCPtr(prefProfile));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes the whole name array as one native pointer and rethrows any pending exception.
  /// </summary>
  public int SavePreferredList(CProfileNameArray prefList, int bNotify, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SavePreferredList__SWIG_0(swigCPtr, CProfileNameArray.getCPtr(prefList), bNotify, dwProfileType);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int SavePreferredList(CProfileNameArray prefList, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SavePreferredList__SWIG_1(swigCPtr, CProfileNameArray.getCPtr(prefList), bNotify);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int SavePreferredList(CProfileNameArray prefList) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SavePreferredList__SWIG_2(swigCPtr, CProfileNameArray.getCPtr(prefList));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Deletes one preferred-list item by name. Like Delete, it has three overloads, each with its
  /// own entry point.
  /// </summary>
  public int DeletePreferredListItem(string szProfileName, int bNotify, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_DeletePreferredListItem__SWIG_0(swigCPtr, szProfileName, bNotify, dwProfileType);
    return ret;
  }

  public int DeletePreferredListItem(string szProfileName, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_DeletePreferredListItem__SWIG_1(swigCPtr, szProfileName, bNotify);
    return ret;
  }

  public int DeletePreferredListItem(string szProfileName) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_DeletePreferredListItem__SWIG_2(swigCPtr, szProfileName);
    return ret;
  }

  /// <summary>
  /// Appending has three overloads too, each calling its own native entry point.
  /// </summary>
  public int AppendPreferredListItem(string szProfileName, int bNotify, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AppendPreferredListItem__SWIG_0(swigCPtr, szProfileName, bNotify, dwProfileType);
    return ret;
  }

  public int AppendPreferredListItem(string szProfileName, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AppendPreferredListItem__SWIG_1(swigCPtr, szProfileName, bNotify);
    return ret;
  }

  public int AppendPreferredListItem(string szProfileName) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AppendPreferredListItem__SWIG_2(swigCPtr, szProfileName);
    return ret;
  }

  /// <summary>
  /// Writes from the given profile wrapper through its pointer, and GetLastProfile reads into one
  /// the same way.
  /// </summary>
  public int SaveLastProfile(INTEL_WLAN_PROFILE iwProfile) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SaveLastProfile(swigCPtr, INTEL_WLAN_PROFILE.getCPtr(iwProfile));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetLastProfile(INTEL_WLAN_PROFILE iwProfile) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetLastProfile(swigCPtr, INTEL_WLAN_PROFILE.getCPtr(iwProfile));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Has one form only, with no notify flag, unlike ImportItProfileDb.
  /// </summary>
  public int ExportItProfileDb(string pszTargetFile) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ExportItProfileDb(swigCPtr, pszTargetFile);
    return ret;
  }

  public int ImportItProfileDb(string pszSourceFile, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ImportItProfileDb__SWIG_0(swigCPtr, pszSourceFile, bNotify);
    return ret;
  }

  public int ImportItProfileDb(string pszSourceFile) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ImportItProfileDb__SWIG_1(swigCPtr, pszSourceFile);
    return ret;
  }

  /// <summary>
  /// Both profiles go through getCPtr, so a null argument reaches native code as a zero pointer.
  /// The comparison result is the native int.
  /// </summary>
  public int CompareProfiles(INTEL_WLAN_PROFILE profile1, INTEL_WLAN_PROFILE profile2) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_CompareProfiles(swigCPtr, INTEL_WLAN_PROFILE.getCPtr(profile1), INTEL_WLAN_PROFILE.getCPtr(profile2));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Exports by profile name. The overload taking a profile object also checks for a pending
  /// exception, while this one does not.
  /// </summary>
  public int Export(string pszProfileName, string pszFileName) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Export__SWIG_0(swigCPtr, pszProfileName, pszFileName);
    return ret;
  }

  public int Export(INTEL_WLAN_PROFILE profile, string pszFileName) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Export__SWIG_1(swigCPtr, INTEL_WLAN_PROFILE.getCPtr(profile), pszFileName);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the name-based form, plus a profile type passed to its own native entry point.
  /// </summary>
  public int Export(string pszProfileName, string pszFileName, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Export__SWIG_2(swigCPtr, pszProfileName, pszFileName, dwProfileType);
    return ret;
  }

  /// <summary>
  /// Asks native code about a file path and returns its int answer unchanged.
  /// </summary>
  public int IsPasswordRequiredForImport(string pszProfileFileName) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_IsPasswordRequiredForImport(swigCPtr, pszProfileFileName);
    return ret;
  }

  /// <summary>
  /// Fills importedProfile through its pointer. The force and notify flags are forwarded as ints.
  /// </summary>
  public int Import(string pszProfileFileName, string pszPassword, INTEL_WLAN_PROFILE importedProfile, int bForceImport, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Import__SWIG_0(swigCPtr, pszProfileFileName, pszPassword, INTEL_WLAN_PROFILE.getCPtr(importedProfile), bForceImport, bNotify);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int Import(string pszProfileFileName, string pszPassword, INTEL_WLAN_PROFILE importedProfile, int bForceImport) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Import__SWIG_1(swigCPtr, pszProfileFileName, pszPassword, INTEL_WLAN_PROFILE.getCPtr(importedProfile), bForceImport);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int Import(string pszProfileFileName, string pszPassword, INTEL_WLAN_PROFILE importedProfile) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_Import__SWIG_2(swigCPtr, pszProfileFileName, pszPassword, INTEL_WLAN_PROFILE.getCPtr(importedProfile));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike Import, takes no password or output profile, only the file path and flags.
  /// </summary>
  public int AutoImport(string pszProfileFileName, int bForceImport, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AutoImport__SWIG_0(swigCPtr, pszProfileFileName, bForceImport, bNotify);
    return ret;
  }

  public int AutoImport(string pszProfileFileName, int bForceImport) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AutoImport__SWIG_1(swigCPtr, pszProfileFileName, bForceImport);
    return ret;
  }

  /// <summary>
  /// Sets the flag for one named profile. SetAllManualConnect below applies it to every profile of
  /// a type in one native call.
  /// </summary>
  public int SetManualConnect(string pszProfileName, int bManualConnect, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SetManualConnect__SWIG_0(swigCPtr, pszProfileName, bManualConnect, dwProfileType);
    return ret;
  }

  public int SetManualConnect(string pszProfileName, int bManualConnect) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SetManualConnect__SWIG_1(swigCPtr, pszProfileName, bManualConnect);
    return ret;
  }

  public int SetAllManualConnect(int bManualConnect, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SetAllManualConnect__SWIG_0(swigCPtr, bManualConnect, dwProfileType);
    return ret;
  }

  public int SetAllManualConnect(int bManualConnect) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SetAllManualConnect__SWIG_1(swigCPtr, bManualConnect);
    return ret;
  }

  /// <summary>
  /// Takes a real bool, unlike the int flags elsewhere. It returns nothing and has no exception
  /// check, so this wrapper reports no failure for it.
  /// </summary>
  public void SetWiFiProvider(bool bWiFiProvider) {
    PROSetProfileMgrPINVOKE.CProfileMgr_SetWiFiProvider(swigCPtr, bWiFiProvider);
  }

  /// <summary>
  /// The interface GUID is passed as a raw pointer from its wrapper, together with the path string.
  /// </summary>
  public int RestoreProfileDataBase(SWIGTYPE_p_GUID pInterfaceGuid, string tchProfilePath) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_RestoreProfileDataBase(swigCPtr, SWIGTYPE_p_GUID.getCPtr(pInterfaceGuid), tchProfilePath);
    return ret;
  }

  public int BackUpProfileDataBase(SWIGTYPE_p_GUID pInterfaceGuid, string tchProfilePath) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_BackUpProfileDataBase(swigCPtr, SWIGTYPE_p_GUID.getCPtr(pInterfaceGuid), tchProfilePath);
    return ret;
  }

  /// <summary>
  /// Takes only the interface GUID pointer. Nothing in C# confirms a backup exists first.
  /// </summary>
  public int RemoveProfileDataBase(SWIGTYPE_p_GUID pInterfaceGuid) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_RemoveProfileDataBase(swigCPtr, SWIGTYPE_p_GUID.getCPtr(pInterfaceGuid));
    return ret;
  }

  /// <summary>
  /// Forwards the net-detect flag for one profile, with an optional type overload.
  /// </summary>
  public int SetNetDetect(string pszProfileName, int bNetDetect, uint dwProfileType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SetNetDetect__SWIG_0(swigCPtr, pszProfileName, bNetDetect, dwProfileType);
    return ret;
  }

  public int SetNetDetect(string pszProfileName, int bNetDetect) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_SetNetDetect__SWIG_1(swigCPtr, pszProfileName, bNetDetect);
    return ret;
  }

  /// <summary>
  /// The Ex variants add an exclude-type enum, cast to int. Those without the enum call separate
  /// native entry points.
  /// </summary>
  public int GetFirstExcludeEntryEx(string pszSsid, uint maxChars, INTEL_MANUAL_EXCLUDE_TYPE eExcludeType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetFirstExcludeEntryEx__SWIG_0(swigCPtr, pszSsid, maxChars, (int)eExcludeType);
    return ret;
  }

  public int GetFirstExcludeEntryEx(string pszSsid, uint maxChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetFirstExcludeEntryEx__SWIG_1(swigCPtr, pszSsid, maxChars);
    return ret;
  }

  public int GetNextExcludeEntryEx(string pszSsid, uint maxChars, INTEL_MANUAL_EXCLUDE_TYPE eExcludeType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetNextExcludeEntryEx__SWIG_0(swigCPtr, pszSsid, maxChars, (int)eExcludeType);
    return ret;
  }

  public int GetNextExcludeEntryEx(string pszSsid, uint maxChars) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetNextExcludeEntryEx__SWIG_1(swigCPtr, pszSsid, maxChars);
    return ret;
  }

  public int AddToExcludeListEx(string pszSsid, int bNotify, INTEL_MANUAL_EXCLUDE_TYPE eExcludeType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AddToExcludeListEx__SWIG_0(swigCPtr, pszSsid, bNotify, (int)eExcludeType);
    return ret;
  }

  public int AddToExcludeListEx(string pszSsid, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AddToExcludeListEx__SWIG_1(swigCPtr, pszSsid, bNotify);
    return ret;
  }

  public int AddToExcludeListEx(string pszSsid) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_AddToExcludeListEx__SWIG_2(swigCPtr, pszSsid);
    return ret;
  }

  /// <summary>
  /// Like GetExcludeListCount, this rethrows any pending native exception after writing through the
  /// count pointer.
  /// </summary>
  public int GetExcludeListCountEx(SWIGTYPE_p_unsigned_int nCount, INTEL_MANUAL_EXCLUDE_TYPE eExcludeType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetExcludeListCountEx__SWIG_0(swigCPtr, SWIGTYPE_p_unsigned_int.getCPtr(nCount), (int)eExcludeType);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetExcludeListCountEx(SWIGTYPE_p_unsigned_int nCount) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_GetExcludeListCountEx__SWIG_1(swigCPtr, SWIGTYPE_p_unsigned_int.getCPtr(nCount));
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Three overloads are offered, and the shorter ones leave bNotify and the exclude type to native
  /// defaults.
  /// </summary>
  public int RemoveFromExcludeListEx(string pszSsid, int bNotify, INTEL_MANUAL_EXCLUDE_TYPE eExcludeType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_RemoveFromExcludeListEx__SWIG_0(swigCPtr, pszSsid, bNotify, (int)eExcludeType);
    return ret;
  }

  public int RemoveFromExcludeListEx(string pszSsid, int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_RemoveFromExcludeListEx__SWIG_1(swigCPtr, pszSsid, bNotify);
    return ret;
  }

  public int RemoveFromExcludeListEx(string pszSsid) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_RemoveFromExcludeListEx__SWIG_2(swigCPtr, pszSsid);
    return ret;
  }

  public int ClearExcludeListEx(int bNotify, INTEL_MANUAL_EXCLUDE_TYPE eExcludeType) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ClearExcludeListEx__SWIG_0(swigCPtr, bNotify, (int)eExcludeType);
    return ret;
  }

  public int ClearExcludeListEx(int bNotify) {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ClearExcludeListEx__SWIG_1(swigCPtr, bNotify);
    return ret;
  }

  /// <summary>
  /// Clears using only native defaults, with no flag or type passed from C#.
  /// </summary>
  public int ClearExcludeListEx() {
    int ret = PROSetProfileMgrPINVOKE.CProfileMgr_ClearExcludeListEx__SWIG_2(swigCPtr);
    return ret;
  }

}

}
