/*
 * Password sources, explicitly numbered 0 to 5; ePasswordStatic, value zero, is the default.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_DOT1X_PASSWORD_MODE 
    {
        ePasswordStatic = 0,
        ePasswordOTP = 1,
        ePasswordPin = 2,
        ePasswordSmartCard = 3,
        ePasswordSim = 4,
        ePasswordGsm = 5
    };
}
