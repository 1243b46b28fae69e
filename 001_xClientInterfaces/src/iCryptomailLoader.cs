/*
 * Result codes for starting loader operations: a load, a delivery info fetch, a recall, a set-read
 * request and an attachment load. Each uses zero for success and negative numbers for failures.
 * The same name often has different values in different enums, so values must not be compared or
 * cast between them.
 */
namespace xClientInterfaces
{
    public enum eClientCryptomailLoadStartResult
    {
        FAIL_LINK_NOT_VALID = -6,
        FAIL_BIO_AUTHORIZATION_ABSENT = -5,
        FAIL_ALREADY_LOADING = -4,
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3,
        FAIL_EMAIL_ACCOUNT_NOT_LOGGED_IN = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }

    public enum eClientCryptomailLoadDeliveryInfosStartResult
    {
        FAIL_LINK_NOT_VALID = -6,
        FAIL_LINK_NOT_EXTRACTED = -5,
        FAIL_LOADER_STOPED = -4,
        FAIL_IN_PROGRESS = -3,
        FAIL_PARAMETERS = -2,
        FAIL_NOT_AUTHORIZED = -1,
        SUCCESS = 0,
    }

    /// <summary>
    /// FAIL_LINK_NOT_VALID is -7 here but -6 in the delivery info and set-read enums, because
    /// FAIL_ALREADY_RECALLED takes -6.
    /// </summary>
    public enum eClientCryptomailResourceRecallStartResult
    {
        FAIL_LINK_NOT_VALID = -7,
        FAIL_ALREADY_RECALLED = -6,
        FAIL_LINK_NOT_EXTRACTED = -5,
        FAIL_LOADER_STOPED = -4,
        FAIL_IN_PROGRESS = -3,
        FAIL_PARAMETERS = -2,
        FAIL_NOT_AUTHORIZED = -1,
        SUCCESS = 0,
    }

    public enum eClientCryptomailLoadSetReadStartResult
    {
        FAIL_LINK_NOT_VALID = -6,
        FAIL_LINK_NOT_EXTRACTED = -5,
        FAIL_LOADER_STOPED = -4,
        FAIL_IN_PROGRESS = -3,
        FAIL_PARAMETERS = -2,
        FAIL_NOT_AUTHORIZED = -1,
        SUCCESS = 0,
    }

    /// <summary>
    /// FAIL_PARAMETERS is -1 here, while the link-based enums above use -2 for it.
    /// </summary>
    public enum eCryptoAttachmentLoadStartResult
    {
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -5,
        FAIL_ATTACHMENT_NOT_FOUND = -4,
        FAIL_LOADER_STATE = -3,
        FAIL_ALREADY_LOADED = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }
}
