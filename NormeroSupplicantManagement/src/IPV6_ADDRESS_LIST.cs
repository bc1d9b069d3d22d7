/*
 * Wraps a native address list record with an int count and an IPAddresses pointer field, each
 * accessed through PROSetProfileMgrPINVOKE. The public constructor allocates the record and owns
 * it.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class IPV6_ADDRESS_LIST : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IPV6_ADDRESS_LIST(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IPV6_ADDRESS_LIST obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IPV6_ADDRESS_LIST() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_IPV6_ADDRESS_LIST(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public int count {
    set {
      PROSetProfileMgrPINVOKE.IPV6_ADDRESS_LIST_count_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.IPV6_ADDRESS_LIST_count_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Reads wrap the returned pointer without ownership, or give null for a zero pointer. Writes
  /// pass the given wrapper's pointer. This wrapper only moves pointers and does not tie count to
  /// the data.
  /// </summary>
  public SWIGTYPE_p_a_50__char IPAddresses {
    set {
      PROSetProfileMgrPINVOKE.IPV6_ADDRESS_LIST_IPAddresses_set(swigCPtr, SWIGTYPE_p_a_50__char.getCPtr(value));
    } 
    get {
      global::System.IntPtr cPtr = PROSetProfileMgrPINVOKE.IPV6_ADDRESS_LIST_IPAddresses_get(swigCPtr);
      SWIGTYPE_p_a_50__char ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_a_50__char(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Takes ownership of a freshly allocated record, so dispose this instance to delete the record.
  /// </summary>
  public IPV6_ADDRESS_LIST() : this(PROSetProfileMgrPINVOKE.new_IPV6_ADDRESS_LIST(), true) {
  }

}

}
