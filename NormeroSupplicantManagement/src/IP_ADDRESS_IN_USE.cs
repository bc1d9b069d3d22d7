/*
 * Address families in use; NONE is 3, so an unset value reads as IPV4.
 */
namespace Normero.SupplicantManagement
{
    public enum IP_ADDRESS_IN_USE
    {
        IPV4,
        IPV6,
        BOTH,
        NONE
    }
}
