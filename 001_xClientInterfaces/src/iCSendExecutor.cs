/*
 * States, failure reasons and event data for a sending executor. The event types carry either a
 * typed state pair or an attachment upload object, which is exposed again as Attachment.
 */
namespace xClientInterfaces
{
    public enum eCSendExecutorState
    {
        /// <summary>
        /// START is 0 and so is the default; no member has an explicit number, so reordering them
        /// changes their values.
        /// </summary>
        START,
        EDIT,
        UPLOADING_ATTACHMENTS,
        UPLOADING_CONTENT,
        DELAY_RECALL_SETUP,
        EMAIL_SENDING,
        EMAIL_SENT,
        CANCELLING,
        CANCELLED,
        FAIL
    }

	/// <summary>
	/// FAIL_BY_SERVICE is 0, so a default-initialized field of this type reads as that reason and
	/// cannot express the absence of a failure.
	/// </summary>
	public enum eCSendExecutorFailReason
	{
        FAIL_BY_SERVICE,
        FAIL_BY_SET_DELAY_RECALL,
        FAIL_BY_SENDER,
        FAIL_BY_SENDER_TIMEOUT,
        FAIL_BY_SENDER_UNAUTHORIZED,
        FAIL_BY_SENDER_INSUFFICIENT_PERMISION,
        FAIL_BY_ATTACHMENTS
	}

    public class CSendStateChangeEventArgs: StateChangeEventArgs<eCSendExecutorState>
    {
        public CSendStateChangeEventArgs(eCSendExecutorState currState, eCSendExecutorState prevState) : base(currState, prevState) { }
    }

    public class CSendAttachmentEventArgs: ResultEventArgs<iAttachmentUpload>
    {
        public CSendAttachmentEventArgs(iAttachmentUpload attachment) : base(attachment) { }
        public iAttachmentUpload Attachment => Value;
    }
} // namespace xClientInterfaces
