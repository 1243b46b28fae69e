/*
 * Wraps a native loader and turns its callbacks into .NET events. Each of the nine events has
 * three parts: a private delegate field, add and remove accessors that change that field under a
 * lock on the instance, and a raise_ method that invokes a snapshot of the field. The public
 * RaiseEvent overloads write one log line through a logger created on first use, then call the
 * matching raise_ method with this executor as sender. CheckBusy combines the executor state with
 * the states of the regular and embedded attachments. Dispose releases unmanaged state first and
 * then the six Msp objects in a fixed order.
 */
namespace xClientWithEmailAPI
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    using xClientWithEmail;
    using xClientInterfaces;
    using iRDAccount = xClientInterfaces.iRDAccount;

    internal partial class eLoadExecutor : iCryptomailLoader, iLoadEventsListener, 
        iListener<CCryptoRecallEventArgs>, iListener<CCryptoDeliveryInfosGetEventArgs>, iListener<CCryptoAttachmentDeliveryInfosGetEventArgs>
    {
        /// <summary>
        /// Backing delegate for StateChange. It is null while nobody is subscribed, and
        /// raise_StateChange tolerates that.
        /// </summary>
        private EventHandler<CLoadStateChangeEventArgs> StateChange_event_;

        public virtual event EventHandler<CLoadStateChangeEventArgs> StateChange
        {
            // Synchronized on an instance accessor locks this object, so two threads subscribing
            // at once cannot lose an update to the combined delegate. The same holds for every add
            // and remove accessor below.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine builds a new immutable delegate, so a handler added twice is
                // invoked twice per raise.
                this.StateChange_event_ = 
                    (EventHandler<CLoadStateChangeEventArgs>)Delegate.Combine((Delegate)this.StateChange_event_, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove drops the last occurrence of value and leaves the field
                // unchanged if value was never added. Removing the only handler sets the field
                // back to null.
                this.StateChange_event_ = 
                    (EventHandler<CLoadStateChangeEventArgs>)Delegate.Remove((Delegate)this.StateChange_event_, (Delegate)value);
            }
        }

        [SpecialName]
        protected virtual void raise_StateChange(object value0, CLoadStateChangeEventArgs value1)
        {
            // Copying the field into a local first means an unsubscribe on another thread between
            // the null check and the call cannot cause a NullReferenceException. A handler removed
            // after the copy may still run once.
            EventHandler<CLoadStateChangeEventArgs> stateChange_event_ = this.StateChange_event_;
            // Handlers run on the calling thread without the accessor lock held. An exception from
            // one handler stops the remaining handlers and propagates to the RaiseEvent caller.
            stateChange_event_?.Invoke(value0, value1);
        }

        private EventHandler<CLoadAttachmentUpdateEventArgs> AttachmentUpdate_event_;
        public virtual event EventHandler<CLoadAttachmentUpdateEventArgs> AttachmentUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.AttachmentUpdate_event_ =
                    (EventHandler<CLoadAttachmentUpdateEventArgs>)Delegate.Combine((Delegate)this.AttachmentUpdate_event_, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.AttachmentUpdate_event_ =
                    (EventHandler<CLoadAttachmentUpdateEventArgs>)Delegate.Remove((Delegate)this.AttachmentUpdate_event_, (Delegate)value);
            }
        }

        [SpecialName]
        protected virtual void raise_AttachmentUpdate(object value0, CLoadAttachmentUpdateEventArgs value1)
        {
            EventHandler<CLoadAttachmentUpdateEventArgs> attachmentUpdate_event_ = this.AttachmentUpdate_event_;
            attachmentUpdate_event_?.Invoke(value0, value1);
        }

        /// <summary>
        /// This event carries no rate of its own. The RaiseEvent overload that raises it logs the
        /// DownloadRate property instead.
        /// </summary>
        private EventHandler DownloadRateUpdate_event_;
        public virtual event EventHandler DownloadRateUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.DownloadRateUpdate_event_ =
                    (EventHandler)Delegate.Combine((Delegate)this.DownloadRateUpdate_event_, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.DownloadRateUpdate_event_ =
                    (EventHandler)Delegate.Remove((Delegate)this.DownloadRateUpdate_event_, (Delegate)value);
            }
        }

        [SpecialName]
        protected virtual void raise_DownloadRateUpdate(object value0, EventArgs value1)
        {
            EventHandler downloadRateUpdate_event_ = this.DownloadRateUpdate_event_;
            downloadRateUpdate_event_?.Invoke(value0, value1);
        }

        private EventHandler<CCryptoRecallEventArgs> RecallComplete_event_;
        public virtual event EventHandler<CCryptoRecallEventArgs> RecallComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.RecallComplete_event_ =
                    (EventHandler<CCryptoRecallEventArgs>)Delegate.Combine((Delegate)this.RecallComplete_event_, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.RecallComplete_event_ =
                    (EventHandler<CCryptoRecallEventArgs>)Delegate.Remove((Delegate)this.RecallComplete_event_, (Delegate)value);
            }
        }

        [SpecialName]
        protected virtual void raise_RecallComplete(object value0, CCryptoRecallEventArgs value1)
        {
            EventHandler<CCryptoRecallEventArgs> recallComplete_event_ = this.RecallComplete_event_;
            recallComplete_event_?.Invoke(value0, value1);
        }

        /// <summary>
        /// Kept apart from RecallComplete. RaiseEvent sends CCryptoOnRecallEventArgs here and
        /// CCryptoRecallEventArgs there, choosing by the argument's static type.
        /// </summary>
        private EventHandler<CCryptoOnRecallEventArgs> OnRecalled_event_;
        public virtual event EventHandler<CCryptoOnRecallEventArgs> OnRecalled
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnRecalled_event_ =
                    (EventHandler<CCryptoOnRecallEventArgs>)Delegate.Combine((Delegate)this.OnRecalled_event_, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnRecalled_event_ =
                    (EventHandler<CCryptoOnRecallEventArgs>)Delegate.Remove((Delegate)this.OnRecalled_event_, (Delegate)value);
            }
        }

        [SpecialName]
        protected virtual void raise_OnRecalled(object value0, CCryptoOnRecallEventArgs value1)
        {
            EventHandler<CCryptoOnRecallEventArgs> onRecalled_event_ = this.OnRecalled_event_;
            onRecalled_event_?.Invoke(value0, value1);
        }

        private EventHandler<CCryptoDeliveryInfosGetEventArgs> DeliveryInfosGetComplete_event_;
        public virtual event EventHandler<CCryptoDeliveryInfosGetEventArgs> DeliveryInfosGetComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.DeliveryInfosGetComplete_event_ =
                    (EventHandler<CCryptoDeliveryInfosGetEventArgs>)Delegate.Combine((Delegate)this.DeliveryInfosGetComplete_event_, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.DeliveryInfosGetComplete_event_ =
                    (EventHandler<CCryptoDeliveryInfosGetEventArgs>)Delegate.Remove((Delegate)this.DeliveryInfosGetComplete_event_, (Delegate)value);
            }
        }

        [SpecialName]
        protected virtual void raise_DeliveryInfosGetComplete(object value0, CCryptoDeliveryInfosGetEventArgs value1)
        {
            EventHandler<CCryptoDeliveryInfosGetEventArgs> deliveryInfosGetComplete_event_ = this.DeliveryInfosGetComplete_event_;
            deliveryInfosGetComplete_event_?.Invoke(value0, value1);
        }

        private EventHandler<CCryptoOnDeliveryInfosChangedEventArgs> OnDeliveryInfosChanged_event_;
        public virtual event EventHandler<CCryptoOnDeliveryInfosChangedEventArgs> OnDeliveryInfosChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnDeliveryInfosChanged_event_ =
                    (EventHandler<CCryptoOnDeliveryInfosChangedEventArgs>)Delegate.Combine((Delegate)this.OnDeliveryInfosChanged_event_, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnDeliveryInfosChanged_event_ =
                    (EventHandler<CCryptoOnDeliveryInfosChangedEventArgs>)Delegate.Remove((Delegate)this.OnDeliveryInfosChanged_event_, (Delegate)value);
            }
        }

        [SpecialName]
        protected virtual void raise_OnDeliveryInfosChanged(object value0, CCryptoOnDeliveryInfosChangedEventArgs value1)
        {
            EventHandler<CCryptoOnDeliveryInfosChangedEventArgs> onDeliveryInfosChanged_event_ = this.OnDeliveryInfosChanged_event_;
            onDeliveryInfosChanged_event_?.Invoke(value0, value1);
        }

        private EventHandler<CCryptoAttachmentDeliveryInfosGetEventArgs> AttachmentDeliveryInfosGetComplete_event_;
        public virtual event EventHandler<CCryptoAttachmentDeliveryInfosGetEventArgs> AttachmentDeliveryInfosGetComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.AttachmentDeliveryInfosGetComplete_event_ =
                    (EventHandler<CCryptoAttachmentDeliveryInfosGetEventArgs>)Delegate.Combine((Delegate)this.AttachmentDeliveryInfosGetComplete_event_, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.AttachmentDeliveryInfosGetComplete_event_ =
                    (EventHandler<CCryptoAttachmentDeliveryInfosGetEventArgs>)Delegate.Remove((Delegate)this.AttachmentDeliveryInfosGetComplete_event_, (Delegate)value);
            }
        }

        [SpecialName]
        protected virtual void raise_AttachmentDeliveryInfosGetComplete(object value0, CCryptoAttachmentDeliveryInfosGetEventArgs value1)
        {
            EventHandler<CCryptoAttachmentDeliveryInfosGetEventArgs> attachmentDeliveryInfosGetComplete_event_ = this.AttachmentDeliveryInfosGetComplete_event_;
            attachmentDeliveryInfosGetComplete_event_?.Invoke(value0, value1);
        }

        private EventHandler<CCryptoOnAttacmentDeliveryInfosChangedEventArgs> OnAttachmentDeliveryInfosChanged_event_;
        public virtual event EventHandler<CCryptoOnAttacmentDeliveryInfosChangedEventArgs> OnAttachmentDeliveryInfosChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnAttachmentDeliveryInfosChanged_event_ =
                    (EventHandler<CCryptoOnAttacmentDeliveryInfosChangedEventArgs>)Delegate.Combine((Delegate)this.OnAttachmentDeliveryInfosChanged_event_, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnAttachmentDeliveryInfosChanged_event_ =
                    (EventHandler<CCryptoOnAttacmentDeliveryInfosChangedEventArgs>)Delegate.Remove((Delegate)this.OnAttachmentDeliveryInfosChanged_event_, (Delegate)value);
            }
        }

        [SpecialName]
        protected virtual void raise_OnAttachmentDeliveryInfosChanged(object value0, CCryptoOnAttacmentDeliveryInfosChangedEventArgs value1)
        {
            EventHandler<CCryptoOnAttacmentDeliveryInfosChangedEventArgs> onAttachmentDeliveryInfosChanged_event_ = this.OnAttachmentDeliveryInfosChanged_event_;
            onAttachmentDeliveryInfosChanged_event_?.Invoke(value0, value1);
        }

        /// <summary>
        /// Raw native pointer. The garbage collector neither tracks nor frees what it points to.
        /// </summary>
        private unsafe xClientWithEmail.iCryptomail* cryptomail;
        /// <summary>
        /// Assigned by SetAccount and exposed through RDAccount as iRDAccount. It is null until
        /// assigned.
        /// </summary>
        private eRDAccount rdAccount;
        private iStealthLink link;
        /// <summary>
        /// Dispose(bool) disposes the six readonly Msp fields in the reverse of their declaration
        /// order. It ends with mspExecutor, whose native pointer the Executor property returns.
        /// </summary>
        private readonly MspExecutor3 mspExecutor;
        private readonly MspHandler3 mspHandler;
        private readonly MspSetReadHandler mspHandlerSetRead;
        private readonly MspRecallHandler mspHandlerRecall;
        private readonly MspDeliveryInfosHandler mspHandlerDeliveryInfos;
        private readonly MspAttachDeliveryInfoHandler mspHandlerAttachDeliveryInfo_;
        /// <summary>
        /// Backing field for the Logger property, filled on first access.
        /// </summary>
        private iLogger logger;


        /// <summary>
        /// Delegates to the two-argument overload, passing an empty string as the second argument.
        /// </summary>
        public virtual eCryptoAttachmentLoadStartResult LoadAttachment(iAttachment attachment) => this.LoadAttachment(attachment, "");

        /// <summary>
        /// MarshalAs U1 makes the bool cross to native code as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CheckBusy()
        {
            // When State is none of NOT_STARTED, EXTRACTED, RECALLED_BY_OWNER, CANCELLED or FAIL,
            // the loading itself is going on and the method returns true at once without looking at
            // attachments. With State EXTRACTED, for example, it goes on to the attachment scan. The
            // non-short-circuit | reads State five times.
            if (!((this.State == eCLoadExecutorState.NOT_STARTED) | (this.State == eCLoadExecutorState.EXTRACTED) | (this.State == eCLoadExecutorState.RECALLED_BY_OWNER) | (this.State == eCLoadExecutorState.CANCELLED) | (this.State == eCLoadExecutorState.FAIL)))
                return true;

            // Regular and embedded attachments are merged into one list so a single scan covers
            // both. Either collection may be null and is then skipped.
            var allAttachments = new System.Collections.Generic.List<iAttachment>();

            if (this.Attachments != null)
            {
                allAttachments.AddRange(this.Attachments);
            }
            if (this.Embedded != null)
            {
                allAttachments.AddRange(this.Embedded);
            }

            // The scan stops at the first attachment in an unsettled state. For example, with one
            // EXTRACTED item and one DOWNLOADING item, the first continues and the second returns
            // true. With only EXTRACTED and FAIL items, the loop ends and the method returns
            // false.
            foreach (var attachment in allAttachments)
            {
                switch (attachment.State)
                {
                    // Settled states: nothing more is pending for this attachment, so the scan
                    // moves on to the next one.
                    case eAttachmentState.NOT_DOWNLOADED:
                    case eAttachmentState.EXTRACTED:
                    case eAttachmentState.FAIL:
                    case eAttachmentState.CANCELLED:
                    case eAttachmentState.RECALLED_BY_OWNER:
                        continue;

                    case eAttachmentState.DOWNLOADING:
                    case eAttachmentState.EXTRACTING:
                    case eAttachmentState.CACHED:
                    case eAttachmentState.CANCELLING:
                        return true;

                    // Any state value not listed above also counts as busy.
                    default:
                        return true;
                }
            }

            // Reached only when State is one of the five settled states and every attachment is
            // settled, including when there are no attachments at all.
            return false;
        }

        public virtual iStealthLink Link => this.link;

        public virtual iRDAccount RDAccount => this.rdAccount;

        /// <summary>
        /// Returns the pointer from mspExecutor.getref(). The raw pointer does not keep this
        /// executor alive.
        /// </summary>
        public unsafe NativeExecutor* Executor => this.mspExecutor.getref();

        /// <summary>
        /// Each RaiseEvent overload logs the key fields of its argument and then raises the
        /// matching event with this executor as sender. Overload resolution picks the event from
        /// the argument's compile-time type.
        /// </summary>
        public virtual void RaiseEvent(CCryptoAttachmentDeliveryInfosGetEventArgs e)
        {
            // The ValueType casts box Id and Result so they fit the object arguments of the format
            // call.
            Logger.Info("+ RaiseAttachDeliveryInfosOnComplete(id:{0}, result:{1})", (ValueType)e.Id, (ValueType)e.Result);
            raise_AttachmentDeliveryInfosGetComplete(this, e);
        }

        public virtual void RaiseEvent(CCryptoDeliveryInfosGetEventArgs e)
        {
            Logger.Info(" + RaiseDeliveryInfosOnComplete");
            raise_DeliveryInfosGetComplete(this, e);
        }

        public virtual void RaiseEvent(CCryptoRecallEventArgs e)
        {
            Logger.Info(" + RecallComplete");
            raise_RecallComplete(this, e);
        }

        public virtual void RaiseEvent(CCryptoOnAttacmentDeliveryInfosChangedEventArgs e)
        {
            Logger.Info("+ RaiseOnAttachDeliveryInfosChangedNotify(id:{0}, link:{1})", (ValueType)e.Id, e.Link);
            raise_OnAttachmentDeliveryInfosChanged(this, e);
        }

        public virtual void RaiseEvent(CCryptoOnDeliveryInfosChangedEventArgs e)
        {
            Logger.Info(" + RaiseOnDeliveryInfosChangedNotify(link:{0})", e.Link);
            raise_OnDeliveryInfosChanged(this, e);
        }

        public virtual void RaiseEvent(CCryptoOnRecallEventArgs e)
        {
            Logger.Info(" + RaiseOnRecalledNotify");
            raise_OnRecalled(this, e);
        }

        /// <summary>
        /// Chosen for any argument whose static type is plain EventArgs rather than one of the more
        /// specific types here. It raises DownloadRateUpdate and logs the current DownloadRate
        /// property, not a value taken from e.
        /// </summary>
        public virtual void RaiseEvent(EventArgs e)
        {
            Logger.Info(" + Downloading(rate:{0})", (ValueType)this.DownloadRate);
            raise_DownloadRateUpdate(this, e);
        }

        public virtual void RaiseEvent(CLoadAttachmentUpdateEventArgs e)
        {
            // Reads e.Attachment for the log line, so an argument with a null Attachment throws
            // here before any handler runs.
            Logger.Info(" + UpdateAttachment(id:{0,2}: {1}, state:{2}, rate:{3})", (ValueType)e.Attachment.Id, e.Attachment.DisplayName, (ValueType)e.Attachment.State, (ValueType)e.Attachment.DownloadRate);
            raise_AttachmentUpdate(this, e);
        }

        public virtual void RaiseEvent(CLoadStateChangeEventArgs e)
        {
            // The format {0,-33} left-aligns the current state in a 33-character field, so the
            // previous state lines up across log lines.
            Logger.Info(" + StateChange(curr:{0,-33}, prev:{1})", (ValueType)e.CurrState, (ValueType)e.PrevState);
            raise_StateChange(this, e);
        }

        /// <summary>
        /// Replaces any earlier account. Passing null clears what RDAccount returns.
        /// </summary>
        public void SetAccount(eRDAccount account) => this.rdAccount = account;
        
        /// <summary>
        /// Created on first access from the log manager with type C_EXECUTOR.
        /// Module1.loggerInstanceCounter is post-incremented, so each logger created this way takes
        /// the current value and the next one gets one more. For example, a counter at 5 gives this
        /// logger 5 and leaves 6 for the next.
        /// </summary>
        private iLogger Logger => logger
            ?? (logger = eClientManager.GetLogManager().GetLogger(eLogTypes.eLogCryptomailLoader, Module1.loggerInstanceCounter++));

        /// <summary>
        /// Does nothing when disposing is false, so the finalizer path releases neither the
        /// unmanaged state nor the Msp objects.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            // The nested try/finally blocks make sure each later object is still disposed when an
            // earlier Dispose throws. If several of them throw, only the last exception escapes.
            try
            {
                // Unmanaged state is released before any Msp object, while all of them are still
                // alive.
                this.Dispose_unmanaged();
            }
            finally
            {
                try
                {
                    this.mspHandlerAttachDeliveryInfo_.Dispose();
                }
                finally
                {
                    try
                    {
                        this.mspHandlerDeliveryInfos.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            this.mspHandlerRecall.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                this.mspHandlerSetRead.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    this.mspHandler.Dispose();
                                }
                                finally
                                {
                                    // mspExecutor is disposed last, after every handler.
                                    this.mspExecutor.Dispose();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SuppressFinalize stops the runtime from calling a finalizer once disposal has run. It is
        /// skipped if Dispose(true) throws.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }

    }
}
