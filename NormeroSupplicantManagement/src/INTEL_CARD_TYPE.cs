/*
 * Each card kind has its own bit, 1 through 64, so kinds can be combined with bitwise OR; zero is
 * unknown.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_CARD_TYPE
    {
        eUnknownCardType = 0,
        eCardbus = 1,
        ePci = 2,
        eMiniPci = 4,
        eEmbeddedUsb = 8,
        eDongleUsb = 16,
        eCompactFlash = 32,
        ePcmcia = 64,
    }
}
