/*
 * Exposes the fields of a native structure as properties, each get or set going straight to a
 * native accessor on the pointer in swigCPtr, so nothing is cached on the managed side. The public
 * constructor allocates the structure natively and takes ownership, while the internal one wraps
 * an existing pointer with whatever ownership the caller passes. Dispose, called directly or from
 * the finalizer, deletes the structure once if owned and then zeroes the handle. The two
 * address-list properties return non-owning wrappers, and the integer and string properties pass
 * values across directly.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public class INTEL_TCPIPV6_CONFIG_INFO : IDisposable {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper so the wrapper is not collected while a
  /// native call using the pointer is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this object must delete the native structure; Dispose clears it before
  /// deleting, so the delete happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps a pointer obtained elsewhere; pass false when another owner frees it, or Dispose would
  /// delete memory that owner still uses.
  /// </summary>
  internal INTEL_TCPIPV6_CONFIG_INFO(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer, so setters that take a wrapper send a null native
  /// pointer rather than throwing.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_TCPIPV6_CONFIG_INFO obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~INTEL_TCPIPV6_CONFIG_INFO() {
    Dispose();
  }

  /// <summary>
  /// The lock keeps a direct call and the finalizer from both reaching the native delete; the
  /// handle is zeroed in every case, so later property calls pass a zero pointer.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_TCPIPV6_CONFIG_INFO(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each read is a fresh native call, so two reads can differ if native code changes the field in
  /// between.
  /// </summary>
  public uint dwSize {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_dwSize_set(swigCPtr, value);
    } 
    get {
      uint ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_dwSize_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Kept as a plain int with no conversion to bool, so whatever number is stored passes through
  /// unchanged.
  /// </summary>
  public int bDHCP_IP {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_bDHCP_IP_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_bDHCP_IP_get(swigCPtr);
      return ret;
    } 
  }

  public int bDNS {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_bDNS_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_bDNS_get(swigCPtr);
      return ret;
    } 
  }

  public int bDHCPforWINS {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_bDHCPforWINS_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_bDHCPforWINS_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Only the pointer of the given list reaches the native setter; a null value passes a zero
  /// pointer.
  /// </summary>
  public IPV6_ADDRESS_LIST IPAddressList {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_IPAddressList_set(swigCPtr, IPV6_ADDRESS_LIST.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_IPAddressList_get(swigCPtr);
      // Each read builds a new non-owning wrapper, so two reads give distinct objects over the
      // same pointer, and disposing either frees nothing.
      IPV6_ADDRESS_LIST ret = (cPtr == IntPtr.Zero) ? null : new IPV6_ADDRESS_LIST(cPtr, false);
      return ret;
    } 
  }

  public string szIPSubnetMask {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szIPSubnetMask_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szIPSubnetMask_get(swigCPtr);
      return ret;
    } 
  }

  public IPV6_ADDRESS_LIST defaultGatewayList {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_defaultGatewayList_set(swigCPtr, IPV6_ADDRESS_LIST.getCPtr(value));
    } 
    get {
      IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_defaultGatewayList_get(swigCPtr);
      IPV6_ADDRESS_LIST ret = (cPtr == IntPtr.Zero) ? null : new IPV6_ADDRESS_LIST(cPtr, false);
      return ret;
    } 
  }

  public string szDhcpServer {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szDhcpServer_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szDhcpServer_get(swigCPtr);
      return ret;
    } 
  }

  public string szDhcpSubnetMask {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szDhcpSubnetMask_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szDhcpSubnetMask_get(swigCPtr);
      return ret;
    } 
  }

  public string szDNSPrim {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szDNSPrim_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szDNSPrim_get(swigCPtr);
      return ret;
    } 
  }

  public string szDNSSec {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szDNSSec_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szDNSSec_get(swigCPtr);
      return ret;
    } 
  }

  public string szWINSPrim {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szWINSPrim_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szWINSPrim_get(swigCPtr);
      return ret;
    } 
  }

  public string szWINSSec {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szWINSSec_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szWINSSec_get(swigCPtr);
      return ret;
    } 
  }

  public string szDomain {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szDomain_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szDomain_get(swigCPtr);
      return ret;
    } 
  }

  public string szScopeID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szScopeID_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_szScopeID_get(swigCPtr);
      return ret;
    } 
  }

  public int bAutoIpEnabled {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_bAutoIpEnabled_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_bAutoIpEnabled_get(swigCPtr);
      return ret;
    } 
  }

  public int bIsIpAddressAutoIp {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_bIsIpAddressAutoIp_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_TCPIPV6_CONFIG_INFO_bIsIpAddressAutoIp_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native structure and passes true, making this wrapper responsible for
  /// deleting it.
  /// </summary>
  public INTEL_TCPIPV6_CONFIG_INFO() : this(PROSetProfileMgrPINVOKE.new_INTEL_TCPIPV6_CONFIG_INFO(), true) {
  }

}

}
