/*
 * Declares shared enumerations for timeouts, attachment kinds and states, storage kinds, creation
 * and initialization results, connection direction, client app type and log categories. In the
 * result enums SUCCESS is zero and each failure has its own negative value, so a caller can detect
 * any failure with a less-than-zero test.
 */
namespace xClientInterfaces
{
    /// <summary>
    /// OFF is the zero value, so a default-initialized field of this type holds OFF.
    /// </summary>
    public enum eDropAuthorizationTimeout
    {
        OFF,
        ON_15_MIN,
        ON_30_MIN,
        ON_1_HOUR,
        ON_6_HOURS,
        ON_1_DAY
    }

    public enum eAttachmentType
    {
        FILE,
        REFERENCE,
        EMBEDDED
    }

    public enum eAttachmentState
    {
        NOT_DOWNLOADED,
        DOWNLOADING,
        CACHED,
        EXTRACTING,
        EXTRACTED,
        RECALLED_BY_OWNER,
        FAIL,
        CANCELLING,
        CANCELLED
    }

    public enum eCryptocontentStorageType
    {
        BUFFER,
        FILE
    }

    public enum eClientCreateResult
    {
        FAIL_DB_INITIALIZATION = -3,
        FAIL_CLIENT_API_INITIALIZATION = -2,
        FAIL_ALREADY_CREATED = -1,
        SUCCESS = 0,
    }

    public enum eConnectionType
    {
        RECEIVER,
        SENDER
    }

    /// <summary>
    /// INVALID is set to -1, so the members after it count up from zero: OUTLOOK_ADDIN is 0 and
    /// MOBILE_ANDROID is 4.
    /// </summary>
    public enum eAppTypeClient
    {
        INVALID = -1,
        OUTLOOK_ADDIN,
        DESKTOP_WINDOWS,
        DESKTOP_MACOSX,
        MOBILE_IOS,
        MOBILE_ANDROID
    }

    public enum eLibraryInitResult
    {
        FAIL_SYSTEM_ERROR = -8,
        FAIL_NO_FREE_SPACE_AVAILABLE_ON_LOG_DISK = -7,
        FAIL_LOG_PATH_LENGTH_TOO_LONG = -6,
        FAIL_LOG_PATH_NOT_ACCESSIBLE = -5,
        FAIL_NO_FREE_SPACE_AVAILABLE_ON_WORK_DISK = -4,
        FAIL_WORK_PATH_LENGTH_TOO_LONG = -3,
        FAIL_WORK_PATH_NOT_ACCESSIBLE = -2,
        FAIL_ALREADY_INITIALIZED = -1,
        SUCCESS = 0,
    }

    /// <summary>
    /// Members have no explicit values and are numbered from zero in declaration order, so
    /// inserting one in the middle shifts every later value.
    /// </summary>
    public enum eLogTypes
    {
        eLogManager,
        
        eLogClient,
        
        eLogEAccounts,
        eLogEAccount,
        eLogEAAddExecutor,
        eLogEAChangeSettingsExecutor,

        eLogRdAccounts,
        eLogRDAddExecutor,
        eLogRdAccount,
        eLogRdAuthorization,
        eLogRdChangePasswordExec,

        eLogCryptomail,
        eLogCryptomailLoader,
        eLogCryptomailSender,
        eLogAttachUpload
    }
}
