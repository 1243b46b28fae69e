/*
 * Holds one attachment upload's state (id, name, type, size, rate, state and failure reason) and
 * exposes it read-only through iAttachmentUpload. Equality compares these values one by one. A
 * per-instance logger, created on first use, records disposal.
 */
namespace xClientWithEmailAPI
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using xClientInterfaces;

    internal partial class eAttachmentUpload : iAttachmentUpload
    {
        /// <summary>Attachment ID per conversation (from A_RESOURCE.id_).</summary>
        private int id_;

        /// <summary> Displayed resource name (from A_RESOURCE.name). </summary>
        private string displayName_;

        /// <summary> Resource type flags. </summary>
        private eAttachmentType type_;

        /// <summary> Byte size of resource (from A_RESOURCE.size). </summary>
        private ulong size_;

        /// <summary> (Estimated) bytes per second. </summary>
        private float processingRate_;

        /// <summary> Current attachment state. </summary>
        private eAttachmentUploadState state_;

        /// <summary> The reason, when a start upload request fails. </summary>
        private eResourceUploadStartResult failReason_;

        /// <summary>
        /// Created lazily by the Logger property, and stays null until something logs.
        /// </summary>
        private iLogger logger;

        /// <summary>
        /// Called from Dispose, so a logger is created at disposal even if nothing was logged
        /// before.
        /// </summary>
        private void LogDtor()
        {
            Logger.Debug(".dtor");
        }

        public override string ToString()
        {
            return $"{{id:{Id}, DisplayName:{DisplayName}, Type:{Type}, Size:{Size}, State:{State}, "
                         + $"ProcessingRate:{ProcessingRate}, FailReason:{FailReason}}}";
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Casting to the interface lets any iAttachmentUpload implementation compare equal
            // when all its values match, not only eAttachmentUpload.
            iAttachmentUpload other = obj as iAttachmentUpload;
            if (other != null)
            {
                if (other.Id == Id)
                {
                    string displayName = DisplayName;
                    if (other.DisplayName == displayName)
                    {
                        if ((other.Type == Type)
                                && (other.Size == Size))
                        {
                            double processingRate = ProcessingRate;
                            // The float rate is widened to double on both sides and compared
                            // exactly, so 1.5 and 1.5000001 count as different.
                            if (other.ProcessingRate == processingRate)
                            {
                                if ((other.State == State)
                                        && (other.FailReason == FailReason))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            // Null, an object that is not an upload, or any differing value ends here.
            return false;
        }

        public virtual int Id { get { return id_; } }

        public virtual string DisplayName { get { return displayName_; } }

        public virtual eAttachmentType Type { get { return type_; } }

        public virtual ulong Size { get { return size_; } }

        public virtual float ProcessingRate { get { return processingRate_; } }

        public virtual eAttachmentUploadState State { get { return state_; } }

        public virtual eResourceUploadStartResult FailReason { get { return failReason_; } }

        private iLogger Logger {
            get {
                // Each instance takes the next value of the shared counter as its logger id: with
                // the counter at 3, this logger gets 3 and the counter becomes 4.
                if (logger == null)
                {
                    logger = eClientManager.GetLogManager().GetLogger(
                                 eLogTypes.eLogAttachUpload, 
                                 eClientManager.logInstanceCounter++);
                }

                return logger;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            // Logs on every call, whether bDisposing is true or false, and releases nothing else.
            LogDtor();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
