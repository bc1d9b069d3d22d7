/*
 * Wraps a native TCP/IP settings record for an adapter. The instance holds a handle to native
 * memory, and every property reads or writes one field of that memory through
 * PROSetProfileMgrPINVOKE, with no managed copy kept. The public constructor allocates a new
 * native record and owns it. The internal constructor wraps an existing pointer and owns it only
 * when told to. Dispose, called directly or from the finalizer, frees owned memory once and then
 * zeroes the handle, so the properties are meant to be used before disposal.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

/**
 * \class INTEL_TCPIP_CONFIG_INFO
 * \brief This parameter represents TCP/IP properties of the adapter.
 */
public class INTEL_TCPIP_CONFIG_INFO : IDisposable {
  /// <summary>
  /// Holds the native pointer. HandleRef keeps this wrapper reachable for the length of each native
  /// call that receives it, so the finalizer cannot free the memory during that call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper is responsible for freeing the native record. Dispose clears it
  /// before deleting, so a second Dispose or the finalizer cannot free the record twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal INTEL_TCPIP_CONFIG_INFO(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this record to native calls. A null argument becomes a zero handle
  /// instead of throwing.
  /// </summary>
  internal static HandleRef getCPtr(INTEL_TCPIP_CONFIG_INFO obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose if the caller never did, so owned native memory is still released.
  /// </summary>
  ~INTEL_TCPIP_CONFIG_INFO() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking the instance stops a Dispose call and the finalizer, or two Dispose calls, from both
    // seeing the owned, non-zero handle and deleting it.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        PROSetProfileMgrPINVOKE.delete_INTEL_TCPIP_CONFIG_INFO(swigCPtr);
      }
      // The handle is zeroed even when the memory was not owned, so a borrowed pointer is dropped
      // as well.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      // Once disposed, there is nothing left for the finalizer to do.
      GC.SuppressFinalize(this);
    }
  }

  /**
   * \brief This parameter represents if the IP is set by DHCP.
   */
  public int bDHCP_IP {
    // Each accessor passes the current handle straight to native code, so values are read and
    // written live. Two wrappers around the same pointer therefore see each other's changes.
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_bDHCP_IP_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_bDHCP_IP_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief This parameter represents if DNS servers are set by DHCP.
   */
  public int bDNS {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_bDNS_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_bDNS_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief This parameter represents if WINS servers are set by DHCP.
   */
  public int bDHCPforWINS {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_bDHCPforWINS_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_bDHCPforWINS_get(swigCPtr);
      return ret;
    } 
  }

  public string szIPAddress {
    // Address fields cross the boundary as strings. How they are copied into or out of native
    // memory is decided by the marshalling in PROSetProfileMgrPINVOKE.
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szIPAddress_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szIPAddress_get(swigCPtr);
      return ret;
    } 
  }

  public string szIPSubnetMask {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szIPSubnetMask_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szIPSubnetMask_get(swigCPtr);
      return ret;
    } 
  }

  public string szDefaultGateway {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDefaultGateway_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDefaultGateway_get(swigCPtr);
      return ret;
    } 
  }

  public string szDhcpServer {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDhcpServer_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDhcpServer_get(swigCPtr);
      return ret;
    } 
  }

  public string szDhcpSubnetMask {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDhcpSubnetMask_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDhcpSubnetMask_get(swigCPtr);
      return ret;
    } 
  }

  public string szDNSPrim {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDNSPrim_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDNSPrim_get(swigCPtr);
      return ret;
    } 
  }

  public string szDNSSec {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDNSSec_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDNSSec_get(swigCPtr);
      return ret;
    } 
  }

  public string szWINSPrim {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szWINSPrim_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szWINSPrim_get(swigCPtr);
      return ret;
    } 
  }

  public string szWINSSec {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szWINSSec_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szWINSSec_get(swigCPtr);
      return ret;
    } 
  }

  public string szDomain {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDomain_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szDomain_get(swigCPtr);
      return ret;
    } 
  }

  public string szScopeID {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szScopeID_set(swigCPtr, value);
    } 
    get {
      string ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_szScopeID_get(swigCPtr);
      return ret;
    } 
  }

  public int bAutoIpEnabled {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_bAutoIpEnabled_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_bAutoIpEnabled_get(swigCPtr);
      return ret;
    } 
  }

  public int bIsIpAddressAutoIp {
    set {
      PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_bIsIpAddressAutoIp_set(swigCPtr, value);
    } 
    get {
      int ret = PROSetProfileMgrPINVOKE.INTEL_TCPIP_CONFIG_INFO_bIsIpAddressAutoIp_get(swigCPtr);
      return ret;
    } 
  }

  /**
   * \brief Default constructor.
   */
   public INTEL_TCPIP_CONFIG_INFO() : this(PROSetProfileMgrPINVOKE.new_INTEL_TCPIP_CONFIG_INFO(), true) {
  }

}

}
