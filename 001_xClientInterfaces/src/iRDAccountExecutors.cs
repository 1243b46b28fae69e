/*
 * Start results for authorizing, uploading an attachment, changing a password and logging out,
 * plus the reasons an authorization executor can fail.
 */
namespace xClientInterfaces
{
    public enum eRDAccountAuthorizeStartResult
    {
        FAIL_BY_API = -4,
        FAIL_NOT_READY = -3,
        FAIL_PARAMETERS = -2,
        FAIL_ALREADY_AUTHORIZED = -1,
        SUCCESS = 0,
    }

    /// <summary>
    /// UNKNOWN is -1 and SUCCESS is 0, so every named failure after SUCCESS is positive:
    /// ES_SERVICE_READ_ONLY_MODE is 1 and RST_WAIT_ADMIN_PERMISSION is 36. Unlike the start
    /// results, detecting failure here means testing for any value other than 0.
    /// </summary>
    public enum eRDAuthorizationExecutorFail
    {
        UNKNOWN = -1,
        SUCCESS = 0,
        ES_SERVICE_READ_ONLY_MODE,
        ES_LICENSE_LIMIT_REACHED,
        ES_SERVICE_OBSOLETE,
        ES_SERVICE_BLOCKED,
        ES_SERVICE_NOT_FOUND,
        ES_TEMPORARY_UNAVAILABLE,
        ES_NAME_INVALID,
        ES_VERSION_NOT_SUPPORTED,
        ES_USER_DEVICE_BLOCKED,
        ES_USER_DEVICES_LIMIT_REACHED,
        ES_USER_ANTIBRUTEFORCE_CHECK_NOT_ALLOWED,
        ES_USER_GENERATE_KEY_CLIENT,
        ES_USER_NOT_FOUND,
        ES_USER_PHONE_NUMBER_INVALID,
        ES_USER_COUNTRY_CODE_NOT_SUPPORTED,
        ES_USER_PHONE_NUMBER_FIXED_LINE,
        ES_USER_NOT_REGISTERED,
        ES_USER_BLOCKED,
        ES_USER_DEVICE_INVALID,
        ES_USER_CANCELED,
        APRC_CHECK,
        APRC_BLOCK,
        SETP_TIMEOUT,
        SETP_NOT_ALLOWED,
        CHKP_CHECK,
        CHKP_BLOCK,
        CHKP_OBSOLETE,
        CNGP_CHECK,
        CNGP_BLOCK,
        CNGP_USER,
        RST_CHECK,
        RST_BLOCK,
        RST_PHONE_NUMBER,
        RST_COUNTRY_NOT_SUPPORTED,
        RST_FIXED_LINE,
        RST_WAIT_ADMIN_PERMISSION,
    }

    /// <summary>
    /// FAIL_BY_API is -6 here but -4 in the authorize start result, so equal names do not mean
    /// equal numbers across these enums.
    /// </summary>
    public enum eRDAttachmentUploadStartResult
    {
        FAIL_BY_API = -6,
        FAIL_CANT_GET_ACCESS_TO_SRC_FILE = -5,
        FAIL_BY_WORKER = -4,
        FAIL_NOT_READY = -3,
        FAIL_PARAMETERS = -2,
        FAIL_NOT_AUTHORIZED = -1,
        SUCCESS = 0,
    }

    public enum eRDAccountChangePasswordStartResult
    {
        FAIL_ALREADY_PASSWORD_CHANGING = -3,
        FAIL_PARAMETERS = -2,
        FAIL_NOT_AUTHORIZED = -1,
        SUCCESS = 0,
    }

    /// <summary>
    /// FAIL_ALREADY_LOGGED_OUT is -1, the failure closest to SUCCESS at 0.
    /// </summary>
    public enum eRDAccountLogoutStartResult
    {
        FAIL_STATE_TO_LOGOUT = -3,
        FAIL_PARAMETERS = -2,
        FAIL_ALREADY_LOGGED_OUT = -1,
        SUCCESS = 0,
    }
}
