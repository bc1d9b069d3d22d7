/*
 * Protocol codes 0 to 3; the default value is eUnknownProtocol.
 */
namespace Normero.SupplicantManagement
{
  public enum INTEL_ADAPTER_PROTOCOL
  {
     eUnknownProtocol,
     e802_3,
     e802_11,
     e802_16
  }
}
