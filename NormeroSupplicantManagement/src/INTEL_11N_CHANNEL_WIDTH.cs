/*
 * Auto is pinned to 0, so it is the default; 20Mhz is 1.
 */
namespace Normero.SupplicantManagement
{
  public enum INTEL_11N_CHANNEL_WIDTH
  {
    e11nChannelWidthAuto = 0,
    e11nChannelWidth20Mhz
  };
}
