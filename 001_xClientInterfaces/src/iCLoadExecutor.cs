/*
 * Enumerations and event data for a loading executor: its state sequence, its failure reasons and
 * a typed pair of current and previous states.
 */
namespace xClientInterfaces
{
    public enum eCLoadExecutorState
    {
        /// <summary>
        /// NOT_STARTED is -1, so START is 0, and a default-initialized field holds START rather
        /// than NOT_STARTED.
        /// </summary>
        NOT_STARTED = -1,
        START,
        EMAILS_GETTING_ACCOUNT_FOLDERS,
        EMAILS_PATH_CACHE_SEARCH,
        EMAILS_SEARCH_BY_LINK,
        EMAILS_GETTING_HEADER,
        CHECKING_FOR_ACCESS_RIGHTS,
        DOWNLOADING,
        CACHED,
        EXTRACTING,
        EXTRACTED,
        RECALLED_BY_OWNER,
        CANCELLING,
        CANCELLED,
        FAIL,
    }

    public enum eCLoadExecutorFailReason
    {
        UNKNOWN,
        FAIL_LINK_NOT_FOUND_IN_EMAIL_ACCOUNT,
        FAIL_BY_SERVICE
    }

    public class CLoadStateChangeEventArgs: StateChangeEventArgs<eCLoadExecutorState>
    {
        public CLoadStateChangeEventArgs(eCLoadExecutorState currState, eCLoadExecutorState prevState) : base(currState, prevState) { }
    }
}
