/*
 * Wraps one native detection-result record behind a managed object. The public constructor
 * allocates the record and owns it. Properties read and write its two fields through
 * PROSetProfileMgrPINVOKE calls, and Dispose or the finalizer frees the record once.
 */
namespace Normero.SupplicantManagement {
using System;
using System.Runtime.InteropServices;

public class EAP_DETECTION_RESULT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal EAP_DETECTION_RESULT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EAP_DETECTION_RESULT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~EAP_DETECTION_RESULT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The owning flag is cleared before the native delete, so a second Dispose, or the finalizer
      // after an explicit Dispose, finds it false and never deletes twice.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_EAP_DETECTION_RESULT(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public EAPDETECT_RESULT eResult {
    set {
      PROSetProfileMgrPINVOKE.EAP_DETECTION_RESULT_eResult_set(swigCPtr, (int)value);
    } 
    get {
      // The native int is cast straight to EAPDETECT_RESULT, and C# does not range-check enum
      // casts, so a number with no named member comes back unchanged: 7 stays (EAPDETECT_RESULT)7.
      EAPDETECT_RESULT ret = (EAPDETECT_RESULT)PROSetProfileMgrPINVOKE.EAP_DETECTION_RESULT_eResult_get(swigCPtr);
      return ret;
    } 
  }

  public byte byEapType {
    set {
      PROSetProfileMgrPINVOKE.EAP_DETECTION_RESULT_byEapType_set(swigCPtr, value);
    } 
    get {
      byte ret = PROSetProfileMgrPINVOKE.EAP_DETECTION_RESULT_byEapType_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native record and passes true, so this instance deletes it in Dispose.
  /// </summary>
  public EAP_DETECTION_RESULT() : this(PROSetProfileMgrPINVOKE.new_EAP_DETECTION_RESULT(), true) {
  }

}

}
