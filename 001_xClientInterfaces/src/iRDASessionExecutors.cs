/*
 * States and results for an add executor. The result enum starts with NONE at 0 and puts SUCCESS
 * last at 5, unlike the start results that use zero for success.
 */
namespace xClientInterfaces
{
    public enum eRDAAddExecutorState
    {
        START,
        SEARCH_SERVICE,
        SEARCHING_SERVICE,
        STORE,
        STORING,
        SUCCESS,
        FAIL,
        CANCELLING,
        CANCELLED
    }

    public enum eRDAAddExecutorResult
    {
        NONE,
        FAIL_BY_SERVICE_TEMPORARY_INVALID,
        FAIL_BY_SERVICE_SERVICE_NOT_FOUND,
        FAIL_RD_ACCOUNT_ALREADY_EXIST,
        FAIL_DB_STORING,
        SUCCESS
    }
}
