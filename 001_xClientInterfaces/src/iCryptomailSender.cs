/*
 * Result codes returned when a sender executor is set up, when sending starts, and when
 * attachments, addresses or an address phone number are added or removed. Zero is success and each
 * failure is a negative code. Four of the six enums share FAIL_PARAMETERS at -1,
 * FAIL_NOT_EDIT_MODE at -2 and FAIL_RD_ACCOUNT_NOT_LOGGED_IN at -3.
 */
namespace xClientInterfaces
{
    public enum eCryptomailExecutorSenderSetupResult
    {
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3,
        FAIL_NOT_EDIT_MODE = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }

    /// <summary>
    /// Numbering differs here: FAIL_NOT_EDIT_MODE is -4 and -1 means the address list is empty, so
    /// these codes cannot be read with the meanings used in the other enums.
    /// </summary>
    public enum eCryptomailSendStartResult
    {
        FAIL_INVALID_RESTRICTIONS = -6,
        FAIL_DELAY_RECALL_DT_IN_PAST = -5,
        FAIL_NOT_EDIT_MODE = -4,
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3,
        FAIL_HAS_INVALID_DST_ADDRESSES = -2,
        FAIL_EMPTY_ADDRESSES = -1,
        SUCCESS = 0,
    }

    public enum eCryptomailExecutorSenderAttachmentAddResult
    {
        FAIL_CANT_GET_ACCESS_TO_SRC_FILE = -4,
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3,
        FAIL_NOT_EDIT_MODE = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }

    public enum eCryptomailExecutorSenderAddressAddResult
    {
        FAIL_EMAIL_ALREADY_ADDED = -4,
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3,
        FAIL_NOT_EDIT_MODE = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }

    /// <summary>
    /// Has no logged-in code; here -3 means the address was not found.
    /// </summary>
    public enum eCryptomailExecutorSenderAddressDelResult
    {
        FAIL_ADDRESS_NOT_FOUND = -3,
        FAIL_NOT_EDIT_MODE = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }

    public enum eCryptomailExecutorSenderAddressPhoneSetResult
    {
        FAIL_ADDRESS_NOT_FOUND = -5,
        FAIL_INVALID_ORDER = -4,
        FAIL_RD_ACCOUNT_NOT_LOGGED_IN = -3,
        FAIL_NOT_EDIT_MODE = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }
} // namespace xClientInterfaces
