/*
 * Email connection states, connection failure reasons and login start results.
 */
namespace xClientInterfaces
{
    public enum eEmailConnectionState
    {
        OFF,
        CONNECTING,
        WAIT_FOR_REDIRECT_URL_WITH_TOKEN,
        CHECKING_REDIRECT_URL_WITH_TOKEN,
        CONNECTED,
        DISCONNECTED,
        CONNECT_FAIL
    }

    /// <summary>
    /// FAIL_UNKNOWN is pinned to 0, so a default or unset reason reads as unknown.
    /// </summary>
    public enum eEmailConnectionFailReason
    {
        FAIL_UNKNOWN = 0,
        FAIL_CONNECT,
        FAIL_BY_SERVICE,
        FAIL_PASSWORD_OR_LOGIN,
        FAIL_BY_INVALID_SCOPE,
        FAIL_BY_UNIQUE_CHECK
    }

    /// <summary>
    /// Zero is success, and -1 to -3 are distinct failures.
    /// </summary>
    public enum eEALoginStartResult
	{
        FAIL_ACCOUNT_ALREADY_LOGGED_IN = -3,
        FAIL_ACCOUNT_NOT_ACTIVE = -2,
        FAIL_CONNECTION_SETTINGS = -1,
        SUCCESS = 0,
    }
}
