/*
 * Collects the result codes that client operations return when they start or finish. In every enum
 * SUCCESS is 0 and each failure is negative, so any value below 0 signals failure. The StartResult
 * enums are kept separate from outcome enums such as eEASettingsSetupResult.
 */
namespace xClientInterfaces
{
    /// <summary>
    /// These values differ in number from eCheckEmailsAccessResult, where an invalid link is 2 but
    /// here it is -1. Converting between the two enums therefore needs an explicit mapping, not a
    /// numeric cast.
    /// </summary>
    public enum eClientCheckEmailsAccessByLinkResult
    {
        SERVICE_TEMPORARY_NOT_VALID                 = -2,
        FAIL_LINK_NOT_VALID                         = -1,
        SUCCESS                                     = 0
    }

    public enum eRDAccountUserCheckStartResult
    {
        FAIL_PARAMETERS                             = -2,
        FAIL_NOT_AUTHORIZED                         = -1,
        SUCCESS                                     = 0
    }

    public enum eRDAccountExtraLock_UnlockByPasswordResult
    {
        /// <summary>
        /// FAIL_ALREADY_UNLOCKED is a failure code of its own, so a repeated unlock returns -2
        /// instead of SUCCESS.
        /// </summary>
        FAIL_PARAMETERS                             = -3,
        FAIL_ALREADY_UNLOCKED                       = -2,
        FAIL_INVALID_PASSWORD                       = -1,
        SUCCESS                                     = 0
    }

    public enum eRDAccoundExecutorAuthCallStartResult
    {
        FAIL_PARAMETERS                             = -2,
        FAIL_REQUEST_ORDER                          = -1,
        SUCCESS                                     = 0
    }

    public enum eRDAccoundExecutorChangePasswordCallStartResult
    {
        FAIL_PARAMETERS                             = -2,
        FAIL_REQUEST_ORDER                          = -1,
        SUCCESS                                     = 0
    }

    public enum eRDAccountUserCryptocontentUploadStartResult
    {
        FAIL_PARAMETERS                             = -2,
        FAIL_NOT_AUTHORIZED                         = -1,
        SUCCESS                                     = 0
    }

    public enum eRDAccountUserPhoneNumberSetStartResult
    {
        FAIL_PARAMETERS                             = -2,
        FAIL_NOT_AUTHORIZED                         = -1,
        SUCCESS                                     = 0
    }

    public enum eRDAccountCryptocontentLoadStartResult
    {
        FAIL_ALREADY_LOADING_LINK                   = -3,
        FAIL_PARAMETERS                             = -2,
        FAIL_NOT_AUTHORIZED                         = -1,
        SUCCESS                                     = 0
    }

    public enum eCryptomailExecutorSenderAttachmentDelResult
    {
        /// <summary>
        /// Each of the three failures keeps its own negative value so callers can tell them apart;
        /// the trailing comma after SUCCESS has no effect.
        /// </summary>
        FAIL_ATTACHMENT_NOT_FOUND                   = -3,
        FAIL_NOT_EDIT_MODE                          = -2,
        FAIL_PARAMETERS                             = -1,
        SUCCESS                                     = 0,
    }

    public enum eEASettingsSetupStartResult
    {
        FAIL_IN_PROGRESS                            = -3,
        FAIL_ACCOUNT_NOT_CONFIGURED                 = -2,
        FAIL_PARAMETERS                             = -1,
        SUCCESS                                     = 0
    }

    /// <summary>
    /// FAIL_CONNECTING is the only failure value here, so a failed setup is reported as -1.
    /// </summary>
    public enum eEASettingsSetupResult
    {
        FAIL_CONNECTING                             = -1,
        SUCCESS                                     = 0
    }
}
