/*
 * Wraps a native structure holding one client computer name string. The property getter and setter
 * each call into PROSetProfileMgrPINVOKE with the stored handle. The public constructor allocates
 * the native struct and owns it, and Dispose or the finalizer frees it once.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class CLIENT_COMPUTER_NAME : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CLIENT_COMPUTER_NAME(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CLIENT_COMPUTER_NAME obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CLIENT_COMPUTER_NAME() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Ownership is cleared before the native delete, so a repeated Dispose or the later
      // finalizer finds swigCMemOwn false and skips freeing again.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_CLIENT_COMPUTER_NAME(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public string szClientComputerName {
    set {
      PROSetProfileMgrPINVOKE.CLIENT_COMPUTER_NAME_szClientComputerName_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.CLIENT_COMPUTER_NAME_szClientComputerName_get(swigCPtr);
      return ret;
    } 
  }

  public CLIENT_COMPUTER_NAME() : this(PROSetProfileMgrPINVOKE.new_CLIENT_COMPUTER_NAME(), true) {
  }

}

}
