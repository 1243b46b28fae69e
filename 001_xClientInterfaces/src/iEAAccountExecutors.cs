/*
 * Result codes and states for changing an email account's settings: a settings-change result,
 * start results for the executor and for the change, the executor's state sequence and its failure
 * reasons.
 */
namespace xClientInterfaces
{
    /// <summary>
    /// Codes run from -4 up to SUCCESS at 0; FAIL_REQUEST_ORDER is -1 both here and in the start
    /// result enum below.
    /// </summary>
    public enum eEAExecutorSettingsChange
    {
        FAIL_PARAMETERS_EQUAL = -4,
        FAIL_REQ_CANCELLED_EXECUTOR = -3,
        FAIL_PARAMETERS = -2,
        FAIL_REQUEST_ORDER = -1,
        SUCCESS = 0,
    }

    public enum eEAExecutorSettingsChangeStartResult
    {
        FAIL_REQUEST_ORDER = -1,
        SUCCESS = 0,
    }

    public enum eEAChangeSettingsStartResult
	{
        FAIL_UNSUPPORTED_ACCOUNT = -2,
        FAIL_IN_PROGRESS = -1,
        SUCCESS = 0,
	}

    /// <summary>
    /// Each check has a START step and a PROCESS step, for IMAP, then SMTP, then the EWS URL,
    /// followed by the setup pair and the SUCCESS, FAIL, CANCELLING and CANCELLED states.
    /// </summary>
    public enum eEAChangeSettingsExecutorState
    {
        START,
        EDIT,
        CHECKING_CONNECTION_SETTINGS_IMAP_START,
        CHECKING_CONNECTION_SETTINGS_IMAP_PROCESS,
        CHECKING_CONNECTION_SETTINGS_SMTP_START,
        CHECKING_CONNECTION_SETTINGS_SMTP_PROCESS,
        CHECKING_EWS_URL_START,
        CHECKING_EWS_URL_PROCESS,
        SETUP_SETTINGS_START,
        SETUP_SETTINGS_PROCESS,
        SUCCESS,
        FAIL,
        CANCELLING,
        CANCELLED
    }

    /// <summary>
    /// NONE is 0, so a default value reports no failure; the reasons are grouped IMAP, then SMTP,
    /// then EWS, and end with a storage failure.
    /// </summary>
    public enum eEAChangeSettingsExecutorFailReason
    {
        NONE,
        FAIL_PASSWORD_INVALID,
        FAIL_IMAP_SETTINGS_INVALID,
        FAIL_IMAP_UNKNOWN,
        FAIL_IMAP_CONNECT,
        FAIL_IMAP_BY_SERVICE,
        FAIL_IMAP_PASSWORD,
        FAIL_SMTP_SETTINGS_INVALID,
        FAIL_SMTP_UNKNOWN,
        FAIL_SMTP_CONNECT,
        FAIL_SMTP_BY_SERVICE,
        FAIL_SMTP_PASSWORD,
        FAIL_EWS_URL_INALIVD,
        FAIL_EWS_LOGIN_INVALID,
        FAIL_EWS_UNKNOWN,
        FAIL_EWS_CONNECT,
        FAIL_EWS_BY_SERVICE,
        FAIL_EWS_LOGIN_OR_PASSWORD,
        FAIL_DB_STORING,
    }
}
