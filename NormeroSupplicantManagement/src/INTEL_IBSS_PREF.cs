namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

/**
 * \class INTEL_IBSS_PREF
 * \brief This parameter represents the IBSS preferences for the adapter.
 */
public class INTEL_IBSS_PREF : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_IBSS_PREF(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_IBSS_PREF obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_IBSS_PREF() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A borrowed instance reaches here with the flag false and skips the delete; only its handle
      // is cleared.
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_IBSS_PREF(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /**
   * \brief preferred band for IBSS
   */
  public uint dwBand {
    // Every field here is a 32-bit unsigned value written to and read from native memory
    // unchanged; no range check is made on the managed side.
    set {
      PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwBand_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwBand_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief preferred 802.11a channel for IBSS
   */
  public uint dwChannelA {
    // The preferred channel and its default are separate fields; writing one leaves the other
    // unchanged.
    set {
      PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelA_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelA_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief default 802.11a channel for IBSS
   */
  public uint dwChannelA_Default {
    set {
      PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelA_Default_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelA_Default_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief supported 802.11a channels for IBSS
   */
  public uint dwChannelA_Mask {
    // Unlike dwChannelA, which holds a single preferred channel, this field describes a set of
    // supported channels.
    set {
      PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelA_Mask_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelA_Mask_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief preferred 802.11b channel for IBSS
   */
  public uint dwChannelB {
    set {
      PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelB_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelB_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief default 802.11b channel for IBSS
   */
  public uint dwChannelB_Default {
    set {
      PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelB_Default_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelB_Default_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief supported 802.11b channels for IBSS
   */
  public uint dwChannelB_Mask {
    set {
      PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelB_Mask_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelB_Mask_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief bitmask of supported 802.11g channels for IBSS
   */
  public uint dwChannelG_Mask {
    // As a 32-bit bitmask this can flag at most 32 channels.
    set {
      PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelG_Mask_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelG_Mask_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief bitmask of supported 802.11j channels for IBSS
   */
  public uint dwChannelJ_Mask {
    set {
      PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelJ_Mask_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_IBSS_PREF_dwChannelJ_Mask_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief Default constructor.
   */
   public INTEL_IBSS_PREF() : this(PROSetProfileMgrPINVOKE.new_INTEL_IBSS_PREF(), true) {
  }

}

}
