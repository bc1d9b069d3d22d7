/*
 * Wraps a native PAC data record holding a type enum, a lifetime and a total data length. It also
 * holds offset and length pairs for the key, opaque, aid, iid and aid info parts, plus a pointer
 * to the data bytes. Each field is read or written separately through PROSetProfileMgrPINVOKE, so
 * every read returns what the native record holds at that moment. Only an instance created through
 * the public constructor owns the native record and later deletes it.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_PAC_DATA : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_PAC_DATA(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_PAC_DATA obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_PAC_DATA() {
    Dispose();
  }

  /// <summary>
  /// Dispose clears the handle even when this wrapper does not own the memory, so a borrowed
  /// wrapper also stops pointing at the record.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_PAC_DATA(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Crosses as an int: the setter casts the enum to int and the getter casts it back, with no
  /// check that the value names an INTEL_PAC_TYPE member.
  /// </summary>
  public INTEL_PAC_TYPE ePacType {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_ePacType_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_PAC_TYPE ret = (INTEL_PAC_TYPE)PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_ePacType_get(swigCPtr);
      return ret;
    } 
  }

  public uint dwLifetime {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_dwLifetime_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_dwLifetime_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Offsets and lengths pass to native code unchanged. This wrapper does not compare them with
  /// pacDataLen or with one another.
  /// </summary>
  public uint pacKeyOffset {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pacKeyOffset_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pacKeyOffset_get(swigCPtr);
      return ret;
    } 
  }

  public uint pacKeyLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pacKeyLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pacKeyLen_get(swigCPtr);
      return ret;
    } 
  }

  public uint pacOpaqueOffset {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pacOpaqueOffset_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pacOpaqueOffset_get(swigCPtr);
      return ret;
    } 
  }

  public uint pacOpaqueLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pacOpaqueLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pacOpaqueLen_get(swigCPtr);
      return ret;
    } 
  }

  public uint aidOffset {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_aidOffset_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_aidOffset_get(swigCPtr);
      return ret;
    } 
  }

  public uint aidLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_aidLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_aidLen_get(swigCPtr);
      return ret;
    } 
  }

  public uint iidOffset {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_iidOffset_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_iidOffset_get(swigCPtr);
      return ret;
    } 
  }

  public uint iidLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_iidLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_iidLen_get(swigCPtr);
      return ret;
    } 
  }

  public uint aidInfoOffset {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_aidInfoOffset_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_aidInfoOffset_get(swigCPtr);
      return ret;
    } 
  }

  public uint aidInfoLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_aidInfoLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_aidInfoLen_get(swigCPtr);
      return ret;
    } 
  }

  public uint pacDataLen {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pacDataLen_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pacDataLen_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The getter returns a non-owning SWIGTYPE_p_unsigned_char, or null for a zero pointer. The
  /// setter passes only the pointer held by the given wrapper, or zero when given null.
  /// </summary>
  public SWIGTYPE_p_unsigned_char pPacData {
    set {
      PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pPacData_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      global::System.IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_PAC_DATA_pPacData_get(swigCPtr);
      SWIGTYPE_p_unsigned_char ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record and owns it. Until they are set, the fields hold whatever the
  /// native constructor leaves in them.
  /// </summary>
  public INTEL_PAC_DATA() : this(PROSetProfileMgrPINVOKE.new_INTEL_PAC_DATA(), true) {
  }

}

}
