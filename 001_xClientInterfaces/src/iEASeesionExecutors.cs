/*
 * Enumerations for adding an email account: the add executor's state sequence, the reasons
 * authentication can fail, the result of a setup request, the service type and the connection
 * encryption. Only the setup result has explicit numbers; the others count from zero in
 * declaration order.
 */
namespace xClientInterfaces
{
    /// <summary>
    /// START is 0; WAIT_FOR states alternate with CHECKING states for IMAP, SMTP, the EWS URL and
    /// the name or password.
    /// </summary>
    public enum eEAAddExecutorState
    {
        START,
        SEARCH_CONNECTION_SETTINGS,
        WAIT_FOR_CONNECTION_SETTINGS_IMAP,
        CHECKING_CONNECTION_SETTINGS_IMAP,
        WAIT_FOR_CONNECTION_SETTINGS_SMTP,
        CHECKING_CONNECTION_SETTINGS_SMTP,
        WAIT_FOR_EWS_URL,
        CHECKING_EWS_URL,
        SETUP_VALID_NAME_OR_PASSWORD,
        WAIT_FOR_VALID_NAME_OR_PASSWORD,
        CHECKING_NAME_PASSWORD,
        WAIT_FOR_START_LOGIN_AFTER_FAIL,
        CONNECTING_OAUTH2_SERVICE,
        WAIT_USER_AUTH_TOKEN,
        CHECKING_USER_AUTH_TOKEN,
        STORING,
        WAIT_FOR_CONNECTION_STATE_HANDLERS,
        SETUP_CONNECTION_STATE_HANDLERS,
        SEARCH_RD_SERVICES,
        SUCCESS,
        CANCELLING,
        CANCELLED
    }
    /// <summary>
    /// AUTH_FAIL_BY_TIMEOUT is 0, so a default field of this type holds that reason.
    /// </summary>
    public enum eEAAddAuthFailReason
	{
        AUTH_FAIL_BY_TIMEOUT,
        AUTH_FAIL_BY_INVALID_CREDENTIALS,
        AUTH_FAIL_BY_CONNECTION_ERROR,
        AUTH_FAIL_BY_IRRELEVANT_STATE,
        AUTH_FAIL_BY_USER_CANCEL,
        AUTH_FAIL_BY_INVALID_SCOPE,
        AUTH_FAIL_BY_EMAIL_MISMATCH,
        AUTH_FAIL_BY_INVALID_CONFIG,
        AUTH_FAIL_BY_WRONG_HOST,
        AUTH_FAIL_BY_SERVICE_LOGIN_DENIED,
        AUTH_FAIL_BY_SERVICE,
    }
    public enum eEAExecutorAddSetupStartResult
	{
        FAIL_REQ_CANCELLED_EXECUTOR = -3,
        FAIL_PARAMETERS = -2,
        FAIL_REQUEST_ORDER = -1,
        SUCCESS = 0,
    }

    public enum eEmailServiceType
    {
        SMTP_IMAP,
        GSUITE,
        MS_GRAPH,
        EWS
    }

    /// <summary>
    /// NONE is 0, so an unset field of this type holds NONE.
    /// </summary>
    public enum eConnectionEncryption
    {
        NONE,
        SSL_OR_TLS,
        START_TLS
    }
}
