/*
 * Wraps native records (transmit/receive statistics, scan lists and entries, exclude-list entries,
 * device information, adapter lists, hardware feature flags and a packet-delay histogram) as
 * disposable managed classes. Each class holds one native address in a HandleRef plus an ownership
 * flag. Every property reads or writes a single field through a matching get or set function on
 * PROSetProfileMgrPINVOKE, so nothing is cached on the managed side. Fields that are themselves
 * records or pointers come back as fresh wrappers that do not own their memory. Only instances
 * made with a public constructor own native memory, and Dispose or the finalizer frees that memory
 * at most once.
 */
using System;
using System.Runtime.InteropServices;

namespace Normero.SupplicantManagement {

/// <summary>
/// Managed view of one native statistics record. The lifecycle members here (handle field,
/// ownership flag, getCPtr, finalizer, Dispose, constructors) are repeated with the same logic in
/// every class below.
/// </summary>
public class INTEL_TX_RX_STATS : IDisposable {
  /// <summary>
  /// The native address of the wrapped record. Wrapping it in a HandleRef whose wrapper is this
  /// object keeps this object from being collected while a P/Invoke call that receives the handle
  /// is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native record. Wrappers returned by property
  /// getters are built with false, so disposing them never frees memory that belongs to another
  /// record.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Called with false by getters that return a view of memory held elsewhere, and with true by the
  /// public constructor after it allocates a new native record.
  /// </summary>
  internal INTEL_TX_RX_STATS(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Converts a wrapper into the handle passed to native calls. A null argument becomes a zero
  /// handle, and a disposed object also yields a zero handle because Dispose resets its field.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_TX_RX_STATS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer runs the same Dispose path, so an owned native record is still freed if the
  /// caller never disposes the wrapper.
  /// </summary>
  ~INTEL_TX_RX_STATS() {
    Dispose();
  }

  /// <summary>
  /// Frees the native record only when the address is nonzero and this wrapper owns it. The lock
  /// keeps an explicit Dispose and the finalizer from both passing the check at the same time.
  /// </summary>
  public virtual void Dispose() {
   lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      // Ownership is cleared before the delete call, so any later Dispose skips the delete and the
      // record is never freed twice.
      swigCMemOwn = false;
      PROSetProfileMgrPINVOKE.delete_INTEL_TX_RX_STATS(swigCPtr);
    }
    // The handle is reset even when nothing was owned. After this, every property call on this
    // object passes a zero address to the native side.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
   }
  }

  /// <summary>
  /// The getter wraps whatever address the native getter returns, with ownership false, and returns
  /// null for a zero address. Each read builds a new wrapper object, so two reads are never the
  /// same instance.
  /// </summary>
  public SWIGTYPE_p_unsigned_long Rate {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TX_RX_STATS_Rate_set(swigCPtr, SWIGTYPE_p_unsigned_long.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_TX_RX_STATS_Rate_get(swigCPtr);
      SWIGTYPE_p_unsigned_long ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_long(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// The getter returns a non-owning INTEL_PACKET_STATS built from the address of the embedded
  /// field. That wrapper holds no reference to this object. The setter hands the native setter the
  /// address of the given wrapper, or zero when value is null.
  /// </summary>
  public INTEL_PACKET_STATS TxStats {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TX_RX_STATS_TxStats_set(swigCPtr, INTEL_PACKET_STATS.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_TX_RX_STATS_TxStats_get(swigCPtr);
      INTEL_PACKET_STATS ret = (cPtr == IntPtr.Zero) ? null : new INTEL_PACKET_STATS(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Follows the same pattern as TxStats but for the receive side, with its own native get and set
  /// functions.
  /// </summary>
  public INTEL_PACKET_STATS RxStats {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TX_RX_STATS_RxStats_set(swigCPtr, INTEL_PACKET_STATS.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_TX_RX_STATS_RxStats_get(swigCPtr);
      INTEL_PACKET_STATS ret = (cPtr == IntPtr.Zero) ? null : new INTEL_PACKET_STATS(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record and takes ownership of it (true), so Dispose or the finalizer
  /// will call delete_INTEL_TX_RX_STATS.
  /// </summary>
  public INTEL_TX_RX_STATS() : this(PROSetProfileMgrPINVOKE.new_INTEL_TX_RX_STATS(), true) {
  }

}

/// <summary>
/// Managed view of a native scan-list record, with the same ownership and disposal rules as
/// INTEL_TX_RX_STATS.
/// </summary>
public class INTEL_SCAN_LIST_Ex : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_SCAN_LIST_Ex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_SCAN_LIST_Ex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_SCAN_LIST_Ex() {
    Dispose();
  }

  /// <summary>
  /// Deletes through delete_INTEL_SCAN_LIST_Ex only. Entries obtained from pNetworks are
  /// non-owning, so they are not freed here separately.
  /// </summary>
  public virtual void Dispose() {
   lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      PROSetProfileMgrPINVOKE.delete_INTEL_SCAN_LIST_Ex(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
   }
  }

  /// <summary>
  /// A plain unsigned value that is read from or written to native memory on every access.
  /// </summary>
  public uint dwElSize {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_Ex_dwElSize_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_Ex_dwElSize_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Stored independently of pNetworks. This wrapper does not compare count with the entries it can
  /// reach or adjust it.
  /// </summary>
  public int count {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_Ex_count_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_Ex_count_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Returns a single non-owning INTEL_SCAN_LIST_ENTRY_Ex at the address the native getter yields,
  /// or null for zero. The setter passes the given entry's address, or zero for null.
  /// </summary>
  public INTEL_SCAN_LIST_ENTRY_Ex pNetworks {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_Ex_pNetworks_set(swigCPtr, INTEL_SCAN_LIST_ENTRY_Ex.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_Ex_pNetworks_get(swigCPtr);
      INTEL_SCAN_LIST_ENTRY_Ex ret = (cPtr == IntPtr.Zero) ? null : new INTEL_SCAN_LIST_ENTRY_Ex(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates and owns a new native scan-list record.
  /// </summary>
  public INTEL_SCAN_LIST_Ex() : this(PROSetProfileMgrPINVOKE.new_INTEL_SCAN_LIST_Ex(), true) {
  }

}

/// <summary>
/// Managed view of one native scan-list entry. Most properties are scalar fields forwarded
/// unchanged, while btBssid and iEou return non-owning wrappers.
/// </summary>
public class INTEL_SCAN_LIST_ENTRY_Ex : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_SCAN_LIST_ENTRY_Ex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_SCAN_LIST_ENTRY_Ex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_SCAN_LIST_ENTRY_Ex() {
    Dispose();
  }

  /// <summary>
  /// Follows the same single-free logic as the other classes, calling
  /// delete_INTEL_SCAN_LIST_ENTRY_Ex.
  /// </summary>
  public virtual void Dispose() {
   lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      PROSetProfileMgrPINVOKE.delete_INTEL_SCAN_LIST_ENTRY_Ex(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
   }
  }

  public uint dwSize {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_dwSize_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_dwSize_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The string is passed to and returned from the PINVOKE functions directly, with no length check
  /// or conversion in this class.
  /// </summary>
  public string szSsid {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_szSsid_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_szSsid_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Returns a non-owning pointer wrapper for the field, or null when the native getter yields
  /// zero. Disposing that wrapper never frees the entry's storage.
  /// </summary>
  public SWIGTYPE_p_unsigned_char btBssid {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_btBssid_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_btBssid_get(swigCPtr);
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Crosses the boundary as an int. The cast back to INTEL_BAND succeeds for any integer, even one
  /// with no named member, so callers cannot rely on the result being a defined value.
  /// </summary>
  public INTEL_BAND eBand {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_eBand_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_BAND ret = (INTEL_BAND)PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_eBand_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Uses the same int round trip as eBand, here with INTEL_OPMODE.
  /// </summary>
  public INTEL_OPMODE eOpMode {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_eOpMode_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_OPMODE ret = (INTEL_OPMODE)PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_eOpMode_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// A signed 16-bit value passed through unchanged. Negative values are kept as they are.
  /// </summary>
  public short sRssi {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_sRssi_set(swigCPtr, value);
    } 
    get {
      short ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_sRssi_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// An int flag, not a bool. No conversion happens here, so callers work with the raw integer.
  /// </summary>
  public int bEncrypted {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_bEncrypted_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_bEncrypted_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// One of three unsigned level fields. Each is read or written with no range check in this class.
  /// </summary>
  public uint AuthLevel {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_AuthLevel_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_AuthLevel_get(swigCPtr);
      return ret;
    } 
  }

  public uint UnicastEncryptionLevel {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_UnicastEncryptionLevel_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_UnicastEncryptionLevel_get(swigCPtr);
      return ret;
    } 
  }

  public uint MulticastEncryptionLevel {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_MulticastEncryptionLevel_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_MulticastEncryptionLevel_get(swigCPtr);
      return ret;
    } 
  }

  public uint CcxFeatures {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_CcxFeatures_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_CcxFeatures_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// An unsigned 16-bit value. The C# type itself limits it to 0 to 65535.
  /// </summary>
  public ushort usChannelId {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_usChannelId_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_usChannelId_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Another raw int flag, handled the same way as bEncrypted.
  /// </summary>
  public int bStealth {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_bStealth_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_bStealth_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Returns a non-owning INTEL_EOU for the field, or null for zero. The setter passes the given
  /// wrapper's address, or zero for null.
  /// </summary>
  public INTEL_EOU iEou {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_iEou_set(swigCPtr, INTEL_EOU.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_iEou_get(swigCPtr);
      INTEL_EOU ret = (cPtr == IntPtr.Zero) ? null : new INTEL_EOU(cPtr, false);
      return ret;
    } 
  }

  public uint dwAttrib {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_dwAttrib_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_dwAttrib_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// A raw int flag with no conversion to bool.
  /// </summary>
  public int bWPSNetwork {
    set {
      PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_bWPSNetwork_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_SCAN_LIST_ENTRY_Ex_bWPSNetwork_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates and owns a new native entry. Use this only when the entry is not obtained from an
  /// INTEL_SCAN_LIST_Ex.
  /// </summary>
  public INTEL_SCAN_LIST_ENTRY_Ex() : this(PROSetProfileMgrPINVOKE.new_INTEL_SCAN_LIST_ENTRY_Ex(), true) {
  }

}

/// <summary>
/// Managed view of one native exclude-list entry, with the usual ownership and single-free
/// disposal.
/// </summary>
public class INTEL_EXCLUDE_LIST_ENTRY : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_EXCLUDE_LIST_ENTRY(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_EXCLUDE_LIST_ENTRY obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_EXCLUDE_LIST_ENTRY() {
    Dispose();
  }

  public virtual void Dispose() {
   lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      PROSetProfileMgrPINVOKE.delete_INTEL_EXCLUDE_LIST_ENTRY(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
   }
  }

  public string szSsid {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_ENTRY_szSsid_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_ENTRY_szSsid_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Uses INTEL_BAND_TYPE, a different enum from the INTEL_BAND used by the scan entry's eBand.
  /// Moving a value between the two needs an explicit cast through int.
  /// </summary>
  public INTEL_BAND_TYPE eBand {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_ENTRY_eBand_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_BAND_TYPE ret = (INTEL_BAND_TYPE)PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_ENTRY_eBand_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Follows the same non-owning pointer-wrapper rule as the scan entry's btBssid.
  /// </summary>
  public SWIGTYPE_p_unsigned_char btBssid {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_ENTRY_btBssid_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_ENTRY_btBssid_get(swigCPtr);
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// An unsigned value forwarded unchanged. This class does not interpret it.
  /// </summary>
  public uint dwReason {
    set {
      PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_ENTRY_dwReason_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_EXCLUDE_LIST_ENTRY_dwReason_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates and owns a new native exclude-list entry.
  /// </summary>
  public INTEL_EXCLUDE_LIST_ENTRY() : this(PROSetProfileMgrPINVOKE.new_INTEL_EXCLUDE_LIST_ENTRY(), true) {
  }

}

/// <summary>
/// Managed view of one native device-information record. It holds scalar identifiers, an enum and a
/// byte-pointer field.
/// </summary>
public class INTEL_DEVICE_INFO : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_DEVICE_INFO(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_DEVICE_INFO obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_DEVICE_INFO() {
    Dispose();
  }

  public virtual void Dispose() {
   lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      PROSetProfileMgrPINVOKE.delete_INTEL_DEVICE_INFO(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
   }
  }

  /// <summary>
  /// Returns a non-owning pointer wrapper, or null for zero. The wrapper does not copy the bytes,
  /// so it reads whatever the native field holds at the time of use.
  /// </summary>
  public SWIGTYPE_p_unsigned_char btMACAddress {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_btMACAddress_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_btMACAddress_get(swigCPtr);
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      return ret;
    } 
  }

  public ushort usVendorID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_usVendorID_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_usVendorID_get(swigCPtr);
      return ret;
    } 
  }

  public ushort usDeviceID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_usDeviceID_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_usDeviceID_get(swigCPtr);
      return ret;
    } 
  }

  public ushort usSubsystemVendorID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_usSubsystemVendorID_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_usSubsystemVendorID_get(swigCPtr);
      return ret;
    } 
  }

  public ushort usSubsytemID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_usSubsytemID_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_usSubsytemID_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// A single byte. Values outside 0 to 255 must be cast explicitly before assignment.
  /// </summary>
  public byte ucRevisionID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_ucRevisionID_set(swigCPtr, value);
    } 
    get {
      byte ret = PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_ucRevisionID_get(swigCPtr);
      return ret;
    } 
  }

  public ushort usHardwareVersionId {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_usHardwareVersionId_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_usHardwareVersionId_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Crosses the boundary as an int, and any integer converts back to INTEL_CARD_TYPE without
  /// error.
  /// </summary>
  public INTEL_CARD_TYPE eCardType {
    set {
      PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_eCardType_set(swigCPtr, (int)value);
    } 
    get {
      INTEL_CARD_TYPE ret = (INTEL_CARD_TYPE)PROSetProfileMgrPINVOKE.INTEL_DEVICE_INFO_eCardType_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates and owns a new native device-information record.
  /// </summary>
  public INTEL_DEVICE_INFO() : this(PROSetProfileMgrPINVOKE.new_INTEL_DEVICE_INFO(), true) {
  }

}

/// <summary>
/// Managed view of a native adapter-list record, made of a count and one adapter field.
/// </summary>
public class INTEL_ADAPTER_LIST : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal INTEL_ADAPTER_LIST(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(INTEL_ADAPTER_LIST obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_ADAPTER_LIST() {
    Dispose();
  }

  public virtual void Dispose() {
   lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      PROSetProfileMgrPINVOKE.delete_INTEL_ADAPTER_LIST(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
   }
  }

  /// <summary>
  /// Read and written on its own. Nothing here keeps it in step with the adapter field.
  /// </summary>
  public int count {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_count_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_count_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Returns a non-owning INTEL_ADAPTER_LIST_ENTRY for the field's address, or null for zero. That
  /// wrapper holds no reference to this list object.
  /// </summary>
  public INTEL_ADAPTER_LIST_ENTRY adapter {
    set {
      PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_adapter_set(swigCPtr, INTEL_ADAPTER_LIST_ENTRY.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_adapter_get(swigCPtr);
      INTEL_ADAPTER_LIST_ENTRY ret = (cPtr == IntPtr.Zero) ? null : new INTEL_ADAPTER_LIST_ENTRY(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates and owns a new native adapter-list record.
  /// </summary>
  public INTEL_ADAPTER_LIST() : this(PROSetProfileMgrPINVOKE.new_INTEL_ADAPTER_LIST(), true) {
  }

}

/// <summary>
/// Managed view of a native record of three int flags. Each is forwarded with no conversion.
/// </summary>
public class hardware_features_Ex : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal hardware_features_Ex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(hardware_features_Ex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~hardware_features_Ex() {
    Dispose();
  }

  public virtual void Dispose() {
   lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      PROSetProfileMgrPINVOKE.delete_hardware_features_Ex(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
   }
  }

  /// <summary>
  /// The flag is exposed as an int. A write stores exactly the value given.
  /// </summary>
  public int bHwRadioSwitch {
    set {
      PROSetProfileMgrPINVOKE.hardware_features_Ex_bHwRadioSwitch_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.hardware_features_Ex_bHwRadioSwitch_get(swigCPtr);
      return ret;
    } 
  }

  public int bHwWowl {
    set {
      PROSetProfileMgrPINVOKE.hardware_features_Ex_bHwWowl_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.hardware_features_Ex_bHwWowl_get(swigCPtr);
      return ret;
    } 
  }

  public int bNetDetect {
    set {
      PROSetProfileMgrPINVOKE.hardware_features_Ex_bNetDetect_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.hardware_features_Ex_bNetDetect_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates and owns a new native hardware-features record.
  /// </summary>
  public hardware_features_Ex() : this(PROSetProfileMgrPINVOKE.new_hardware_features_Ex(), true) {
  }

}

/// <summary>
/// Managed view of a native record of four 16-bit packet counters, with the usual ownership rules.
/// </summary>
public class WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM() {
    Dispose();
  }

  public virtual void Dispose() {
   lock(this) {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      PROSetProfileMgrPINVOKE.delete_WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
   }
  }

  /// <summary>
  /// Each counter is a ushort. Assigning a larger int needs a cast, and in an unchecked context
  /// that cast wraps, so (ushort)70000 stores 70000 - 65536 = 4464.
  /// </summary>
  public ushort packetCountOfDelayLE10 {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM_packetCountOfDelayLE10_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM_packetCountOfDelayLE10_get(swigCPtr);
      return ret;
    } 
  }

  public ushort packetCountOfDelayLE20 {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM_packetCountOfDelayLE20_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM_packetCountOfDelayLE20_get(swigCPtr);
      return ret;
    } 
  }

  public ushort packetCountOfDelayLE40 {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM_packetCountOfDelayLE40_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM_packetCountOfDelayLE40_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Forwarded the same way as the other three counters. This class does not relate the four values
  /// to one another.
  /// </summary>
  public ushort packetCountOfDelayGT40 {
    set {
      PROSetProfileMgrPINVOKE.WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM_packetCountOfDelayGT40_set(swigCPtr, value);
    } 
    get {
      ushort ret = PROSetProfileMgrPINVOKE.WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM_packetCountOfDelayGT40_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates and owns a new native histogram record, freed by Dispose or the finalizer.
  /// </summary>
  public WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM() : this(PROSetProfileMgrPINVOKE.new_WLAN_VoIP_PACKET_QUEUE_DELAY_HISTOGRAM(), true) {
  }

}

}
