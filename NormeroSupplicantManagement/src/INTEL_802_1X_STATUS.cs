namespace Normero.SupplicantManagement
{
  public enum INTEL_802_1X_STATUS
  {
    /*
     * Notification for engine's default, unknown status
     */
    eAuthStatusUnknown = 0,
    /*
     * Notification for Engine's stopped state
     */
    eAuthStatusStopped,
    /*
     * Notification for Engine's running state
     */
    eAuthStatusStarted,
    /*
     * Notification for Link Down
     */
    eAuthStatusLinkdown = 50,
    /*
     * Notification for Link Up
     */
    eAuthStatusLinkup,
    /*
     * Notification for Link reset
     */
    eAuthStatusLinkReset,

    /*
     * Notification for EAPoL Start
     */
    eAuthStatus8021xStart = 100,
    /*
     * Notification for failed 802.1X Authentication
     */
    eAuthStatusFailed,
    /*
     * Notification for successful 802.1X Authentication
     */
    eAuthStatusAcquired,

    /// <summary>
    /// Its value is 103, one after eAuthStatusAcquired.
    /// </summary>
    eAuthStatusLogoff,

    /// <summary>
    /// Its value is 104. It ends the 100 group, and the next code jumps to 200.
    /// </summary>
    eAuthStatus8021xTimeout,

    /*
     * EAP method rejected.  EAP method proposed by local EAP peer
     * was rejected by the remote EAP server.
     */
    eAuthStatusErrClientEapMethodRejected = 200,
    /*
     * EAP client rejected.  Generic EAP rejection.  
     */
    eAuthStatusErrClientGenericRejected,
    /*
     * Client identity rejected.
     */
    eAuthStatusErrClientIdentityRejected,
    /*
     * TLS Cert Client validation failed at client Auth Server
     */
    eAuthStatusErrClientTlsCertRejected,
    /*
     * Challenge to Authenticator failed
     */
    eAuthStatusErrChallengeToAPFailed,

    /*
     * Notification for NO 802.1X enabled AP
     */
    eAuthStatusErrNo8021xAP,
    /*
     * Notification that none of the configured servers were found
     * or we received no response from auth server.
     */
    eAuthStatusErrNoAAAServer,
    /*
     * No 802.1X enabled AP encountered for rogue AP detection.
     * The EAP authentication process has timed out. period.
     */
    eAuthStatusErrRogueAuthTimeout,
    /*
     * TLS Cert Server validation failed
     */
    eAuthStatusErrServerTlsCertRejected,
    /*
     * Some unknown error has occurred..
     */
    eAuthStatusErrUnknown,

    /*
     * Authentication rejected due to account not being permitted
     * to logon at this time of day.
     */
    eAuthStatusErrRestrictedLogonHours,
    /*
     * Authentication rejected due to account being disabled.
     */
    eAuthStatusErrAcctDisabled,
    /*
     * Authentication rejected due to account is not being permitted
     * to logon.
     */
    eAuthStatusErrNoDialinPermission,
    /*
     * Authentication rejected due to user not allowed to change 
     * password at an attempted logon.
     */
    eAuthStatusErrChangingPassword,

    /*
     * Invalid TLV or Extension encountered
     */
    eAuthStatusErrInvalidTlv,
    /*
     * Unknown TLV or Extension encountered
     */
    eAuthStatusErrUnknownTlv,
    /*
     * Nak encountered
     */
    eAuthStatusErrTlvNakReceived,
    /*
     * Invalid CMAC Encountered
     */
    eAuthStatusErrInvalidCmac,
    /*
     * Intermediate (inner) EAP authentication failed to complete.
     */
    eAuthStatusErrNoCryptoBinding,
    /*
     * Fast Provisioning has completed sucesfully.
     */
    eAuthStatusFastProvisioningSuccess,
    /*
     * Fast Invalid PAC opaque error encountered
     */
    eAuthStatusErrFastInvalidPacOpaque,
    /*
     * Fast Invalid PAC key error encountered
     */
    eAuthStatusErrFastInvalidPacKey,

    /*
     * Notification that EAPOL Fail packet was received from
     * the authenticator.
     */
    eAuthStatusEapFailure = 300,

    /*
     * Notification that EAPOL success packet was received from
     * the authenticator.
     */
    eAuthStatusEapSuccess,

    /*
     * Notification that the cleartext ending EAPOL failure
     * for a MSCHAP-V2 exchange has been received.
     */
    eAuthStatusCleartextEapFailure,

    /*
     * Notification that the cleartext ending EAPOL success
     * for a MSCHAP-V2 exchange has been received. 
     */
    eAuthStatusCleartextEapSuccess,

    /*
     * Notification that the inner (actual) EAPOL failure packet
     * for a secure extensible EAPOL was received.
     */
    eAuthStatusIntermediateEapFailure,

    /*
     * Notification that the inner (actual) EAPOL success packet
     * for a secure extensible EAPOL was received.
     */
    eAuthStatusIntermediateEapSuccess,

    /*
     * Bad PIN code.
     */
    eAuthStatusErrWrongPin = 400,

    /*
     * Smart Card PIN code required.
     */
    eAuthStatusErrPinRequired,
    /*
     * Smart Card requested but no device present.
     */
    eAuthStatusErrNoDevice,
    /*
     * Smart Card PIN entry failed.
     */
    eAuthStatusErrNoSmartcard,
    /*
     * GSM/SIM EAP proccesing failed.
     */
    eAuthStatusErrSimFailure,
    /*
     * GSM SIM card removed.
     */
    eAuthStatusErrGsmCardRemoved,
    /*
     * Notification for the state of the server certificate 
     * being not verified. 
     */
    eAuthStatusErrServerNotTrusted,

    /*
     * Notification for the state of Rekeying
     */
    eAuthStatusRekey = 500,
    /*
     * Notification for new Pairwise key
     */
    eAuthStatusPairwiseKey,
    /*
     * Notification for new Group key
     */
    eAuthStatusGroupKey,
    /*
     * Notification for a general WEP Key error
     */
    eAuthStatusInvalidKey,
    /*
     * Notification for the state of WEP Keys going stale
     */
    eAuthStatusWepTimeout,

    /*
     * Notification for an RSN failure, key exchange failed
     */
    eAuthStatusRsnFailure = 600,
    /*
     * Notification for a past state in RSN flow
     */
    eAuthStatusRsnRequestingPairwaiseKey,
    /*
     * Notification for a state in RSN flow
     */
    eAuthStatusRsnRequestingGroupKey,
    /*
     * Notification for start of TKIP countermeasures
     */
    eAuthStatusCountermeasuresStart,
    /*
     * Notification for end of TKIP countermeasures
     */
    eAuthStatusCountermeasuresStop,
    /*
     * Notification for multiple first messages or key updates
     */
    eAuthStatusMultipleFirstMessage,
    /*
     * Notification for RSN or TKIP disconnect request
     */
    eAuthStatusRsnDisconnect,
    /*
     * Notification for reception of (1st) RSN/TKIP mic failure
     */
    eAuthStatusRsnFirstMicFailure,

    /*
     * Notification for start of Rogue AP detection
     */
    eAuthStatusPossibleRogueAPStart = 700,
    /*
     * Notification for end of Rogue AP detection
     */
    eAuthStatusPossibleRogueAPStop,

    /*
     * Notification for CCK-M (fast) roam
     */
    eAuthStatusCcxCckmRoam,
  };
}
