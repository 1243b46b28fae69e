/*
 * Wraps a native attachment download object behind a pointer and exposes that pointer through
 * Attachment. It formats the attachment's state as text for logs, and on disposal releases the
 * read handler it holds.
 */
namespace xClientWithEmailAPI
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using xClientInterfaces;
    using xClientWithEmail;

    internal partial class eAttachment : iAttachment
    {
        /// <summary> Internal reference </summary>
        private unsafe iAttachmentDownload* attachment_;

        private readonly MspSetReadHandler mspHandlerSetRead_;

        public override string ToString()
        {
            // Doubled braces emit literal braces, so the result reads like {id:3,
            // DisplayName:a.pdf, ...}.
            return $"{{id:{Id}, DisplayName:{DisplayName}, Type:{Type}, Size:{Size}, State:{State}, FailReason:{FailReason}, "
                         + $"DownloadRate:{DownloadRate}}}";
        }

        public unsafe iAttachmentDownload* Attachment { get { return attachment_; } }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                // The release runs in finally, which a thread abort cannot interrupt on .NET
                // Framework.
                try
                {
                }
                finally
                {
                    mspHandlerSetRead_.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
