/*
 * Reasons and results for an authentication attempt, numbered one by one from 150 up to 180; the
 * set mixes failures with outcomes such as eAuthenticationSuccess and eDhcpSucceeded.
 */
namespace Normero.SupplicantManagement
{
    public enum INTEL_DOT1X_AUTH_FAIL_CODE
    {
        /// <summary>
        /// No member is zero, so a default-initialised field holds 0, which matches none of these
        /// names.
        /// </summary>
        eUnknownReject = 150,
        eClientGenericReject,
        eClientIdentityReject,
        eClientPasswordReject,
        eClientTlsCertReject,
        eServerGenericReject,
        eServerIdentityReject,
        eServerCertReject,
        /// <summary>
        /// eAuthenticationSuccess is 158; inserting a member above it shifts every later value.
        /// </summary>
        eAuthenticationSuccess,
        eInvalidPin,
        eDhcpFailure,
        eDhcpSucceeded,
        eEapTypeRejected,
        eRemoveSCard,
        eRemoveGSMCard,
        eNoAAAServer,
        eFastPacAvailable,
        eFastInvalidOpaque,
        eFastPacAutoProvision,
        eWpaPskWrongKey,
        eErrorChangingPassword,
        eRestrictedLogonHours,
        eAccountDisabled,
        eNoDialInPermission,
        eFastPacAutoProvisionOff,
        eFastAidMismatchAndGroupLocked,
        ePasswordRetry,
        eFastProvisioningDone,
        eRogueApTimeout,
        eFastPacRequired,
        ePostureValidationFailed
    }
}
