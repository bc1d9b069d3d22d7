/*
 * Wraps a native antenna diversity record whose fields come in pairs: a current setting and a
 * _Default setting for A, B and G, plus one control value. Every field is an enum that crosses to
 * PROSetProfileMgrPINVOKE as an int and is cast back to the enum on read. Only an instance built
 * with ownership true deletes its native record when disposed or finalized.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_ANTENNA_DIVERSITIES : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer without allocating anything. cMemoryOwn decides whether Dispose will
  /// call the native delete, so pass false for memory owned elsewhere.
  /// </summary>
  internal INTEL_ANTENNA_DIVERSITIES(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_ANTENNA_DIVERSITIES obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_ANTENNA_DIVERSITIES() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_ANTENNA_DIVERSITIES(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The setter sends (int)value, and the getter casts the returned int back without any check. A
  /// native value such as 7 with no matching member still comes back as (INTEL_ANTENNA_DIVERSITY)7
  /// instead of throwing.
  /// </summary>
  public INTEL_ANTENNA_DIVERSITY eDiversityA {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityA_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_ANTENNA_DIVERSITY ret = (INTEL_ANTENNA_DIVERSITY)PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityA_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ANTENNA_DIVERSITY eDiversityA_Default {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityA_Default_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_ANTENNA_DIVERSITY ret = (INTEL_ANTENNA_DIVERSITY)PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityA_Default_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ANTENNA_DIVERSITY eDiversityB {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityB_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_ANTENNA_DIVERSITY ret = (INTEL_ANTENNA_DIVERSITY)PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityB_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ANTENNA_DIVERSITY eDiversityB_Default {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityB_Default_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_ANTENNA_DIVERSITY ret = (INTEL_ANTENNA_DIVERSITY)PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityB_Default_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ANTENNA_DIVERSITY eDiversityG {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityG_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_ANTENNA_DIVERSITY ret = (INTEL_ANTENNA_DIVERSITY)PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityG_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ANTENNA_DIVERSITY eDiversityG_Default {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityG_Default_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_ANTENNA_DIVERSITY ret = (INTEL_ANTENNA_DIVERSITY)PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityG_Default_get(swigCPtr);
      return ret;
    } 
  }

  public INTEL_ANTENNA_DIVERSITY_CONTROL eDiversityControl {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityControl_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_ANTENNA_DIVERSITY_CONTROL ret = (INTEL_ANTENNA_DIVERSITY_CONTROL)PROSetProfileMgrPINVOKE.INTEL_ANTENNA_DIVERSITIES_eDiversityControl_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native record and takes ownership of it. This instance must be disposed, or
  /// left to the finalizer, to release the record.
  /// </summary>
  public INTEL_ANTENNA_DIVERSITIES() : this(PROSetProfileMgrPINVOKE.new_INTEL_ANTENNA_DIVERSITIES(), true) {
  }

}

}
