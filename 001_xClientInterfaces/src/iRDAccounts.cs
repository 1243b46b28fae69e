/*
 * Start results for adding and removing an account; zero is success and negative values are
 * failures.
 */
namespace xClientInterfaces
{
    public enum eRDAccountAddStartResult
    {
        FAIL_UNIQUE_CHECK = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }

    public enum eRDAccountRemoveStartResult
    {
        FAIL_ACCOUNT_SEARCH = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }
}
