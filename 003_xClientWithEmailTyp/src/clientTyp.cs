/*
 * Holds the enumerations used by the client interfaces. Start-result enums put SUCCESS at 0 and
 * number their failures down from -1, so any negative value means the call did not start. State
 * and reason enums without set values are numbered from 0 in the order they are declared, so
 * reordering members changes their stored numbers. eCLoadExecutorState and
 * eRDAuthorizationExecutorFail are the exceptions, each starting at -1.
 */
namespace xClientWithEmailTyp {
    #region Enumerations (57) 

    /// <summary>
    /// Implicit values run from 0 to 7, so NOT_DOWNLOADED is 0 and CANCELLED is 7.
    /// </summary>
    public enum eAttachmentState {
        NOT_DOWNLOADED, DOWNLOADING, CACHED, EXTRACTING, 
        EXTRACTED, FAIL, CANCELLING, CANCELLED 
    } // eAttachmentState 

    /// <summary>
    /// FILE is 0, REFERENCE is 1 and EMBEDDED is 2. The loader keeps embedded items in a separate
    /// Embedded list.
    /// </summary>
    public enum eAttachmentType {
        FILE, REFERENCE, EMBEDDED 
    } // eAttachmentType 

    /// <summary>
    /// UNKNOWN is 0, so a default-initialised value reads as UNKNOWN.
    /// </summary>
    public enum eAttachmentUploadState {
        UNKNOWN, STARTING, CACHING, UPLOADING, 
        UPLOADED, FAIL, CANCELLING, CANCELLED 
    } // eAttachmentUploadState 

    public enum eCLoadExecutorFailReason {
        UNKNOWN, FAIL_LINK_NOT_FOUND_IN_EMAIL_ACCOUNT, FAIL_BY_SERVICE 
    } // eCLoadExecutorFailReason 

    /// <summary>
    /// NOT_STARTED is -1, so START is 0, DOWNLOADING is 6 and FAIL is 12. A state before START can
    /// be told apart by testing for a value below 0.
    /// </summary>
    public enum eCLoadExecutorState {
        NOT_STARTED = -1, START, EMAILS_GETTING_ACCOUNT_FOLDERS, EMAILS_PATH_CACHE_SEARCH, 
        EMAILS_SEARCH_BY_LINK, EMAILS_GETTING_HEADER, CHECKING_FOR_ACCESS_RIGHTS, DOWNLOADING, 
        CACHED, EXTRACTING, EXTRACTED, CANCELLING, CANCELLED, FAIL 
    } // eCLoadExecutorState 

    /// <summary>
    /// There is no neutral member: FAIL_BY_SERVICE is 0, so default(eCSendExecutorFailReason) reads
    /// as FAIL_BY_SERVICE.
    /// </summary>
    public enum eCSendExecutorFailReason {
        FAIL_BY_SERVICE, FAIL_BY_SET_DELAY_RECALL, FAIL_BY_SMTP, FAIL_BY_ATTACHMENTS 
    } // eCSendExecutorFailReason 

    /// <summary>
    /// EDIT is 1. The sender's result enums have a FAIL_NOT_EDIT_MODE member for calls made outside
    /// this state.
    /// </summary>
    public enum eCSendExecutorState {
        START, EDIT, UPLOADING_ATTACHMENTS, UPLOADING_CONTENT, 
        DELAY_RECALL_SETUP, EMAIL_SENDING, EMAIL_SENT, CANCELLING, 
        CANCELLED, FAIL 
    } // eCSendExecutorState 

    /// <summary>
    /// Three distinct failures, from -3 to -1. Library-level causes come separately through
    /// eLibraryInitResult.
    /// </summary>
    public enum eClientCreateResult {
        FAIL_DB_INITIALIZATION = -3, FAIL_CLIENT_API_INITIALIZATION = -2, FAIL_ALREADY_CREATED = -1, SUCCESS = 0 
    } // eClientCreateResult 

    public enum eClientCryptomailLoadSetReadStartResult {
        FAIL_LINK_NOT_EXTRACTED = -5, FAIL_LOADER_STOPED = -4, FAIL_IN_PROGRESS = -3, FAIL_PARAMETERS = -2, 
        FAIL_NOT_AUTHORIZED = -1, SUCCESS = 0 
    } // eClientCryptomailLoadSetReadStartResult 

    public enum eClientCryptomailLoadStartResult {
        FAIL_BIO_AUTHORIZATION_ABSENT = -5, FAIL_ALREADY_LOADING = -4, FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3, FAIL_EMAIL_ACCOUNT_NOT_LOGGED_IN = -2, 
        FAIL_PARAMETERS = -1, SUCCESS = 0 
    } // eClientCryptomailLoadStartResult 

    public enum eClientCryptomailSendStartResult {
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3, FAIL_EMAIL_ACCOUNT_NOT_LOGGED_IN = -2, FAIL_PARAMETERS = -1, SUCCESS = 0 
    } // eClientCryptomailSendStartResult 

    /// <summary>
    /// Eight states from 0 to 7. Suspend and close each take two steps, SUSPENDING then SUSPENDED
    /// and CLOSING_START then CLOSING_PROCESS.
    /// </summary>
    public enum eClientState {
        INITIALIZING_START, INITIALIZED, INIT_FAILED, SUSPENDING, 
        SUSPENDED, CLOSING_START, CLOSING_PROCESS, CLOSED 
    } // eClientState 

    /// <summary>
    /// NONE is 0, so default connection settings mean no encryption.
    /// </summary>
    public enum eConnectionEncryption {
        NONE, SSL_OR_TLS, START_TLS 
    } // eConnectionEncryption 

    public enum eConnectionType {
        IMAP, SMTP 
    } // eConnectionType 

    /// <summary>
    /// No member has the value -2, so casting -2 gives an unnamed value that matches none of the
    /// members.
    /// </summary>
    public enum eCryptoAttachmentLoadStartResult {
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -5, FAIL_ATTACHMENT_NOT_FOUND = -4, FAIL_LOADER_STATE = -3, FAIL_PARAMETERS = -1, 
        SUCCESS = 0 
    } // eCryptoAttachmentLoadStartResult 

    /// <summary>
    /// Selects which member of iCryptocontent carries the data: Buffer for BUFFER and DstPath for
    /// FILE.
    /// </summary>
    public enum eCryptocontentStorageType {
        BUFFER, FILE 
    } // eCryptocontentStorageType 

    /// <summary>
    /// The failure members FAIL_CHECK (9) and FAIL_SETUP (10) come after VALID (4), so an ordering
    /// test such as state &gt;= VALID does not mean success.
    /// </summary>
    public enum eCryptomailAddressState {
        UNDEFINED, CHECKING_PHONE_NUMBER, NEED_PHONE_NUMBER, PHONE_SETUPING, 
        VALID, CANCELLING, CANCELLED, INVALID_PHONE_NUMBER, INVALID_EMAIL, FAIL_CHECK, 
        FAIL_SETUP 
    } // eCryptomailAddressState 

    /// <summary>
    /// TO is 0, CC is 1 and BCC is 2. These match the sender's AddressesTo, AddressesCC and
    /// AddressesBCC.
    /// </summary>
    public enum eCryptomailAddressType {
        TO, CC, BCC 
    } // eCryptomailAddressType 

    /// <summary>
    /// INTERNAL is 1 and EXTERNAL is 2. eRDAccountType declares them the other way round, so an
    /// integer cast between the two enums swaps them.
    /// </summary>
    public enum eCryptomailAddressUserType {
        RESOLVING, INTERNAL, EXTERNAL 
    } // eCryptomailAddressUserType 

    public enum eCryptomailExecutorSenderAddressAddResult {
        FAIL_EMAIL_ALREADY_ADDED = -4, FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3, FAIL_NOT_EDIT_MODE = -2, FAIL_PARAMETERS = -1, 
        SUCCESS = 0 
    } // eCryptomailExecutorSenderAddressAddResult 

    public enum eCryptomailExecutorSenderAddressDelResult {
        FAIL_ADDRESS_NOT_FOUND = -3, FAIL_NOT_EDIT_MODE = -2, FAIL_PARAMETERS = -1, SUCCESS = 0 
    } // eCryptomailExecutorSenderAddressDelResult 

    public enum eCryptomailExecutorSenderAddressPhoneSetResult {
        FAIL_ADDRESS_NOT_FOUND = -5, FAIL_INVALID_ORDER = -4, FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3, FAIL_NOT_EDIT_MODE = -2, 
        FAIL_PARAMETERS = -1, SUCCESS = 0 
    } // eCryptomailExecutorSenderAddressPhoneSetResult 

    public enum eCryptomailExecutorSenderAttachmentAddResult {
        FAIL_CANT_GET_ACCESS_TO_SRC_FILE = -4, FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3, FAIL_NOT_EDIT_MODE = -2, FAIL_PARAMETERS = -1, 
        SUCCESS = 0 
    } // eCryptomailExecutorSenderAttachmentAddResult 

    public enum eCryptomailExecutorSenderSetupResult {
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3, FAIL_NOT_EDIT_MODE = -2, FAIL_PARAMETERS = -1, SUCCESS = 0 
    } // eCryptomailExecutorSenderSetupResult 

    /// <summary>
    /// Six failures from -6 to -1, checked when Send is called.
    /// </summary>
    public enum eCryptomailSendStartResult {
        FAIL_INVALID_RESTRICTIONS = -6, FAIL_DELAY_RECALL_DT_IN_PAST = -5, FAIL_NOT_EDIT_MODE = -4, FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3, 
        FAIL_HAS_INVALID_DST_ADDRESSES = -2, FAIL_EMPTY_ADDRESSES = -1, SUCCESS = 0 
    } // eCryptomailSendStartResult 

    /// <summary>
    /// Values are ordinal positions, not durations: ON_1_HOUR is 3 and ON_1_DAY is 5.
    /// </summary>
    public enum eDropAuthorizationTimeout {
        OFF, ON_15_MIN, ON_30_MIN, ON_1_HOUR, 
        ON_6_HOURS, ON_1_DAY 
    } // eDropAuthorizationTimeout 

    /// <summary>
    /// Its SUCCESS is a state with value 12, not the 0 that start-result enums use. CANCELLING is
    /// 13 and CANCELLED is 14.
    /// </summary>
    public enum eEAAddExecutorState {
        START, SEARCH_CONNECTION_SETTINGS, WAIT_FOR_CONNECTION_SETTINGS_IMAP, CHECKING_CONNECTION_SETTINGS_IMAP, 
        WAIT_FOR_CONNECTION_SETTINGS_SMTP, CHECKING_CONNECTION_SETTINGS_SMTP, SETUP_VALID_NAME_OR_PASSWORD, WAIT_FOR_VALID_NAME_OR_PASSWORD, 
        CHECKING_NAME_PASSWORD, STORING, WAIT_FOR_CONNECTION_STATE_HANDLERS, SETUP_CONNECTION_STATE_HANDLERS, 
        SUCCESS, CANCELLING, CANCELLED 
    } // eEAAddExecutorState 

    public enum eEAAddStartResult {
        FAIL_UNIQUE_CHECK = -2, FAIL_PARAMETERS = -1, SUCCESS = 0 
    } // eEAAddStartResult 

    /// <summary>
    /// FAIL_REQ_CANCELLED_EXECUTOR (-3) is returned once the add executor has been cancelled.
    /// </summary>
    public enum eEAExecutorAddSetupStartResult {
        FAIL_REQ_CANCELLED_EXECUTOR = -3, FAIL_PARAMETERS = -2, FAIL_REQUEST_ORDER = -1, SUCCESS = 0 
    } // eEAExecutorAddSetupStartResult 

    public enum eEALoginStartResult {
        FAIL_ACCOUNT_ALREADY_LOGGED_IN = -3, FAIL_ACCOUNT_NOT_ACTIVE = -2, FAIL_CONNECTION_SETTINGS = -1, SUCCESS = 0 
    } // eEALoginStartResult 

    public enum eEARemoveStartResult {
        FAIL_ACCOUNT_SEARCH = -2, FAIL_PARAMETERS = -1, SUCCESS = 0 
    } // eEARemoveStartResult 

    public enum eEASettingsSetupStartResult {
        FAIL_IN_PROGRESS = -3, FAIL_ACCOUNT_NOT_CONFIGURED = -2, FAIL_PARAMETERS = -1, SUCCESS = 0 
    } // eEASettingsSetupStartResult 

    /// <summary>
    /// DUMMY is 0, so an unset status reads as DUMMY rather than any real stage.
    /// </summary>
    public enum eEAStatus {
        DUMMY, WAIT_FOR_CONFIGURATION, LOADING, CONFIGURING, 
        CREATING, CONFIGURED, DELETING, DELETED 
    } // eEAStatus 

    public enum eEmailConnectionFailReason {
        FAIL_UNKNOWN, FAIL_CONNECT, FAIL_BY_SERVICE, FAIL_PASSWORD_OR_LOGIN 
    } // eEmailConnectionFailReason 

    /// <summary>
    /// OFF is 0. CONNECT_FAIL (4) is kept apart from DISCONNECTED (3).
    /// </summary>
    public enum eEmailConnectionState {
        OFF, CONNECTING, CONNECTED, DISCONNECTED, 
        CONNECT_FAIL 
    } // eEmailConnectionState 

    /// <summary>
    /// Five failures from -5 to -1 cover library start-up. CreateClient returns them through its
    /// out parameter.
    /// </summary>
    public enum eLibraryInitResult {
        FAIL_SYSTEM_ERROR = -5, FAIL_NO_FREE_SPACE_AVAILABLE_ON_DISK = -4, FAIL_PATH_LENGTH_TOO_LONG = -3, FAIL_PATH_NOT_ACCESSIBLE = -2, 
        FAIL_ALREADY_INITIALIZED = -1, SUCCESS = 0 
    } // eLibraryInitResult 

    /// <summary>
    /// Eleven categories numbered from 0 to 10 in declaration order.
    /// </summary>
    public enum eLogTypes {
        eLogClient, eLogEAccounts, eLogEAccount, eLogEAAddExecutor, 
        eLogRdAccounts, eLogRdAccount, eLogRdAuthorization, eLogCryptomail, 
        eLogCryptomailLoader, eLogCryptomailSender, eLogAttachUpload 
    } // eLogTypes 

    public enum eRDAccountAddStartResult {
        FAIL_UNIQUE_CHECK = -2, FAIL_PARAMETERS = -1, SUCCESS = 0 
    } // eRDAccountAddStartResult 

    public enum eRDAccountAuthorizeStartResult {
        FAIL_BY_API = -4, FAIL_NOT_READY = -3, FAIL_PARAMETERS = -2, FAIL_ALREADY_AUTHORIZED = -1, 
        SUCCESS = 0 
    } // eRDAccountAuthorizeStartResult 

    public enum eRDAccountChangePasswordStartResult {
        FAIL_ALREADY_PASSWORD_CHANGING = -3, FAIL_PARAMETERS = -2, FAIL_NOT_AUTHORIZED = -1, SUCCESS = 0 
    } // eRDAccountChangePasswordStartResult 

    public enum eRDAccountLogoutStartResult {
        FAIL_STATE_TO_LOGOUT = -3, FAIL_PARAMETERS = -2, FAIL_ALREADY_LOGGED_OUT = -1, SUCCESS = 0 
    } // eRDAccountLogoutStartResult 

    public enum eRDAccountRemoveStartResult {
        FAIL_ACCOUNT_SEARCH = -2, FAIL_PARAMETERS = -1, SUCCESS = 0 
    } // eRDAccountRemoveStartResult 

    /// <summary>
    /// EXTERNAL is 1 and INTERNAL is 2, the reverse of eCryptomailAddressUserType.
    /// </summary>
    public enum eRDAccountType {
        RESOLVING, EXTERNAL, INTERNAL 
    } // eRDAccountType 

    /// <summary>
    /// UNKNOWN is -1 and SUCCESS is 0. The rest are implicit and grouped by prefix, so APRC_CHECK
    /// is 18 and RST_WAIT_ADMIN_PERMISSION is 32. Inserting a member shifts every later value.
    /// </summary>
    public enum eRDAuthorizationExecutorFail {
        UNKNOWN = -1, SUCCESS, SS_VERSION_NOT_SUPPORTED, SS_NOT_FOUND, 
        SS_BLOCKED, SS_PAYMENT_REQUIRED, SS_ENTERING_LIMIT_REACHED, ES_TEMPORARY_UNAVAILABLE, 
        ES_NAME_INVALID, ES_VERSION_NOT_SUPPORTED, ES_USER_DEVICE_BLOCKED, ES_USER_DEVICES_LIMIT_REACHED, 
        ES_USER_ANTIBRUTEFORCE_CHECK_NOT_ALLOWED, ES_USER_GENERATE_KEY_CLIENT, ES_USER_NOT_FOUND, ES_USER_PHONE_NUMBER_INVALID, 
        ES_USER_COUNTRY_CODE_NOT_SUPPORTED, ES_USER_BLOCKED, ES_USER_DEVICE_INVALID, APRC_CHECK, 
        APRC_BLOCK, SETP_TIMEOUT, SETP_NOT_ALLOWED, CHKP_CHECK, 
        CHKP_BLOCK, CHKP_OBSOLETE, CNGP_CHECK, CNGP_BLOCK, 
        CNGP_USER, RST_CHECK, RST_BLOCK, RST_PHONE_NUMBER, 
        RST_COUNTRY_NOT_SUPPORTED, RST_WAIT_ADMIN_PERMISSION 
    } // eRDAuthorizationExecutorFail 





    /// <summary>
    /// Five failures from -5 to -1, where FAIL_UPDATE_DB (-1) is kept apart from the not-found
    /// cases.
    /// </summary>
    public enum eRDResourceSetReadResult {
        FAIL_BY_USER_HAS_NO_RIGHTS = -5, FAIL_BY_SERVICE_TEMPORARY_NOT_VALID = -4, FAIL_BY_SERVICE_RESOURCE_NOT_FOUND = -3, FAIL_RESOURCE_NOT_FOUND = -2, 
        FAIL_UPDATE_DB = -1, SUCCESS = 0 
    } // eRDResourceSetReadResult 




    /// <summary>
    /// Type of iCryptomailLoader.RecallState: NONE is 0, RECALLING is 1 and RECALLED is 2.
    /// </summary>
    public enum eResourceStateRecall {
        NONE, RECALLING, RECALLED 
    } // eResourceStateRecall 




    #endregion Enumerations 
} // namespace xClientWithEmailTyp
