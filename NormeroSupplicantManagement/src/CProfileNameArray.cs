/*
 * Wraps a native list of profile name strings as a disposable object, and each method forwards to
 * PROSetProfileMgrPINVOKE with the stored pointer. The public constructors allocate a new native
 * list and own it. The internal constructor wraps an existing pointer and owns it only when told
 * to. Dispose and the finalizer share one release path that zeroes the handle.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class CProfileNameArray : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper alive for the length of each native call.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CProfileNameArray(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CProfileNameArray obj) {
    // A null wrapper becomes a zero handle, so native code receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CProfileNameArray() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Ownership is cleared before the delete, and the lock serializes callers, so a list is
      // freed at most once.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_CProfileNameArray(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public CProfileNameArray() : this(PROSetProfileMgrPINVOKE.new_CProfileNameArray__SWIG_0(), true) {
  }

  public CProfileNameArray(CProfileNameArray o) : this(PROSetProfileMgrPINVOKE.new_CProfileNameArray__SWIG_1(CProfileNameArray.getCPtr(o)), true) {
    // The chained constructor has already stored the pointer; any exception that native code left
    // pending is rethrown here.
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    PROSetProfileMgrPINVOKE.CProfileNameArray_Clear(swigCPtr);
  }

  public bool Exists(String pszElemName) {
    bool ret = PROSetProfileMgrPINVOKE.CProfileNameArray_Exists(swigCPtr, pszElemName);
    return ret;
  }

  public bool Add(String pszProfileName) {
    bool ret = PROSetProfileMgrPINVOKE.CProfileNameArray_Add(swigCPtr, pszProfileName);
    return ret;
  }

  public bool InsertAt(SWIGTYPE_p_unsigned_int index, String pszListItem) {
    // Unlike GetAt, the index is passed as an opaque pointer wrapper, and a null wrapper becomes a
    // zero pointer.
    bool ret = PROSetProfileMgrPINVOKE.CProfileNameArray_InsertAt(swigCPtr, SWIGTYPE_p_unsigned_int.getCPtr(index), pszListItem);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool SetAt(SWIGTYPE_p_unsigned_int index, String pszListItem) {
    bool ret = PROSetProfileMgrPINVOKE.CProfileNameArray_SetAt(swigCPtr, SWIGTYPE_p_unsigned_int.getCPtr(index), pszListItem);
    if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending) throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool Expand(uint numElems) {
    bool ret = PROSetProfileMgrPINVOKE.CProfileNameArray_Expand(swigCPtr, numElems);
    return ret;
  }

  public bool Delete(String pszProfileName, bool bCaseSensitive) {
    bool ret = PROSetProfileMgrPINVOKE.CProfileNameArray_Delete__SWIG_0(swigCPtr, pszProfileName, bCaseSensitive);
    return ret;
  }

  public bool Delete(String pszProfileName) {
    bool ret = PROSetProfileMgrPINVOKE.CProfileNameArray_Delete__SWIG_1(swigCPtr, pszProfileName);
    return ret;
  }

  public uint Size() {
    uint ret = PROSetProfileMgrPINVOKE.CProfileNameArray_Size(swigCPtr);
    return ret;
  }

  public string GetAt(uint index) {
    string ret = PROSetProfileMgrPINVOKE.CProfileNameArray_GetAt(swigCPtr, index);
    return ret;
  }

  public bool ReplaceEntry(String pszOldName, String pszNewName) {
    bool ret = PROSetProfileMgrPINVOKE.CProfileNameArray_ReplaceEntry(swigCPtr, pszOldName, pszNewName);
    return ret;
  }

  public SWIGTYPE_p_std__vectorTchar_p_t GetVector() {
    // The wrapper is built even when the pointer is zero and never owns the vector, so disposing
    // it frees nothing.
    SWIGTYPE_p_std__vectorTchar_p_t ret = new SWIGTYPE_p_std__vectorTchar_p_t(PROSetProfileMgrPINVOKE.CProfileNameArray_GetVector(swigCPtr), false);
    return ret;
  }
}

}
