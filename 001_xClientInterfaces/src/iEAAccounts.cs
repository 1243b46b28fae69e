/*
 * Email account status values and the start results for adding and removing an account, where zero
 * is success and negative values are failures.
 */
namespace xClientInterfaces
{
    public enum eEAStatus
    {
        DUMMY,
        WAIT_FOR_CONFIGURATION,
        LOADING,
        CONFIGURING,
        CREATING,
        CONFIGURED,
        DELETING,
        DELETED
    }
    public enum eEAAddStartResult
    {
        FAIL_UNIQUE_CHECK = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }

    public enum eEARemoveStartResult
    {
        FAIL_ACCOUNT_SEARCH = -2,
        FAIL_PARAMETERS = -1,
        SUCCESS = 0,
    }
}
