/*
 * Three explicitly numbered settings, 0 to 2; zero, the default, disables the window.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_ATIM_WINDOW 
    {
        eAtimWindowDisabled = 0,
        eAtimWindowEnabled = 1,
        eAtimWindowEnableNoisyEnviroment = 2,
    };
}
