/*
 * Receives send callbacks from the native mail component, logs each one and re-raises it as a .NET
 * event with this executor as sender. Attachment callbacks pass through a cache keyed by
 * attachment id, so an unchanged attachment is neither logged nor raised again. A logger is
 * created on first use, numbered from a shared counter. Dispose unwires and then releases the two
 * native helpers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using xClientInterfaces;

namespace xClientWithEmailAPI
{
	internal partial class eSendExecutor : iCryptomailSender, iSendEventsListener
	{
		/// <summary>
		/// Backing delegates for the public events. Each add and remove runs under a lock on this
		/// instance through MethodImplOptions.Synchronized. Each raise method reads its field once
		/// through ?.Invoke, so an unsubscribe on another thread cannot null it between the check
		/// and the call.
		/// </summary>
		private EventHandler<CSendStateChangeEventArgs> stateChange;

		private EventHandler uploadRateUpdate;

		private EventHandler<CSendAddressStateChangeEventArgs> addressStateChange;

		private EventHandler<CSendAttachmentEventArgs> attachmentEmbeddedNew;

		private EventHandler<CSendAttachmentEventArgs> attachmentUpdate;

		private EventHandler<CSendAttachmentEventArgs> attachmentUploadRateUpdate;

		private EventHandler<CSendLinkObtainedEventArgs> linkObtained;

		private unsafe xClientWithEmail.iCryptomail* cryptomail;

		private eRDAccount rdAccount;

		private readonly MspHandler mspHandler;

		private readonly MspExecutor mspExecutor;

		private iLogger logger;

		private float uploadRate;

		/// <summary>
		/// Last record seen for each attachment id, used to skip repeated identical updates.
		/// </summary>
		private Dictionary<int, iAttachmentUpload> attachments;

		public virtual event EventHandler<CSendStateChangeEventArgs> StateChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				stateChange = (EventHandler<CSendStateChangeEventArgs>)Delegate.Combine(stateChange, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				stateChange = (EventHandler<CSendStateChangeEventArgs>)Delegate.Remove(stateChange, value);
			}
		}

		[SpecialName]
		protected virtual void raise_StateChange(object value0, CSendStateChangeEventArgs value1)
		{
			this.stateChange?.Invoke(value0, value1);
		}

		public virtual event EventHandler UploadRateUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				uploadRateUpdate = (EventHandler)Delegate.Combine(uploadRateUpdate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				uploadRateUpdate = (EventHandler)Delegate.Remove(uploadRateUpdate, value);
			}
		}

		[SpecialName]
		protected virtual void raise_UploadRateUpdate(object value0, EventArgs value1)
		{
			this.uploadRateUpdate?.Invoke(value0, value1);
		}

		public virtual event EventHandler<CSendAddressStateChangeEventArgs> AddressStateChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				addressStateChange = (EventHandler<CSendAddressStateChangeEventArgs>)Delegate.Combine(addressStateChange, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				addressStateChange = (EventHandler<CSendAddressStateChangeEventArgs>)Delegate.Remove(addressStateChange, value);
			}
		}

		[SpecialName]
		protected virtual void raise_AddressStateChange(object value0, CSendAddressStateChangeEventArgs value1)
		{
			this.addressStateChange?.Invoke(value0, value1);
		}

		public virtual event EventHandler<CSendAttachmentEventArgs> AttachmentEmbeddedNew
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				attachmentEmbeddedNew = (EventHandler<CSendAttachmentEventArgs>)Delegate.Combine(attachmentEmbeddedNew, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				attachmentEmbeddedNew = (EventHandler<CSendAttachmentEventArgs>)Delegate.Remove(attachmentEmbeddedNew, value);
			}
		}

		[SpecialName]
		protected virtual void raise_AttachmentEmbeddedNew(object value0, CSendAttachmentEventArgs value1)
		{
			this.attachmentEmbeddedNew?.Invoke(value0, value1);
		}

		public virtual event EventHandler<CSendAttachmentEventArgs> AttachmentUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				attachmentUpdate = (EventHandler<CSendAttachmentEventArgs>)Delegate.Combine(attachmentUpdate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				attachmentUpdate = (EventHandler<CSendAttachmentEventArgs>)Delegate.Remove(attachmentUpdate, value);
			}
		}

		[SpecialName]
		protected virtual void raise_AttachmentUpdate(object value0, CSendAttachmentEventArgs value1)
		{
			this.attachmentUpdate?.Invoke(value0, value1);
		}

		public virtual event EventHandler<CSendAttachmentEventArgs> AttachmentUploadRateUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				attachmentUploadRateUpdate = (EventHandler<CSendAttachmentEventArgs>)Delegate.Combine(attachmentUploadRateUpdate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				attachmentUploadRateUpdate = (EventHandler<CSendAttachmentEventArgs>)Delegate.Remove(attachmentUploadRateUpdate, value);
			}
		}

		[SpecialName]
		protected virtual void raise_AttachmentUploadRateUpdate(object value0, CSendAttachmentEventArgs value1)
		{
			this.attachmentUploadRateUpdate?.Invoke(value0, value1);
		}

		public virtual event EventHandler<CSendLinkObtainedEventArgs> LinkObtained
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				linkObtained = (EventHandler<CSendLinkObtainedEventArgs>)Delegate.Combine(linkObtained, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				linkObtained = (EventHandler<CSendLinkObtainedEventArgs>)Delegate.Remove(linkObtained, value);
			}
		}

		[SpecialName]
		protected virtual void raise_LinkObtained(object value0, CSendLinkObtainedEventArgs value1)
		{
			this.linkObtained?.Invoke(value0, value1);
		}

		public virtual iRDAccount RDAccount => rdAccount;

		public virtual float UploadRate => uploadRate;

		/// <summary>
		/// Created lazily, so the shared CryptomailApiModule.LoggerCounter advances only for
		/// executors that actually log: if the counter is 4, this logger gets 4 and the counter
		/// becomes 5.
		/// </summary>
		private iLogger Logger
		{
			get
			{
				if (logger == null)
				{
					iLogManager logManager = eClientManager.GetLogManager();
					int num = CryptomailApiModule.LoggerCounter;
					CryptomailApiModule.LoggerCounter = num + 1;
					logger = logManager.GetLogger(eLogTypes.eLogCryptomailSender, num);
				}
				return logger;
			}
		}

		public virtual void RaiseEvent(CSendLinkObtainedEventArgs args)
		{
			Logger.Info(" + LinkObtained(id:'{0}', link:{1})", args.Id, args.Link);
			this.raise_LinkObtained(this, args);
		}

		public virtual void RaiseEvent(CSendStateChangeEventArgs args)
		{
			// {0,-33} left-aligns the current state in a 33-character field so successive log
			// lines line up.
			Logger.Info(" + StateChange(curr:{0,-33}, prev:{1})", args.CurrState, args.PrevState);
			this.raise_StateChange(this, args);
		}

		public void RaiseNewEmbeddedAttachment(CSendAttachmentEventArgs args)
		{
			Logger.Info(" + NewEmbeddedAttachment(id:{0},'{1}', type:{2})", args.Attachment.Id, args.Attachment.DisplayName, args.Attachment.Type);
			this.raise_AttachmentEmbeddedNew(this, args);
		}

		public void RaiseAttachmentUpdate(CSendAttachmentEventArgs args)
		{
			int id = args.Attachment.Id;
			// Logged and raised only when the id is new or the incoming record differs by Equals
			// from the cached one; a repeat of the same record is dropped silently.
			if (!attachments.ContainsKey(id) || !args.Attachment.Equals(attachments[id]))
			{
				if (!attachments.ContainsKey(id))
				{
					// Adding first means a first sighting logs its own state as the previous one:
					// a new id 7 arriving in state X logs prev as X as well.
					attachments.Add(id, args.Attachment);
				}
				eAttachmentUploadState state = attachments[id].State;
				// The cache is updated before raising, so an update that a handler triggers again
				// is compared against the new record.
				attachments[id] = args.Attachment;
				Logger.Info(" + AttachmentUpdate(id:{0},'{1}' state:{2}, rate:{3}, prev:{4})", args.Attachment.Id, args.Attachment.DisplayName, args.Attachment.State, args.Attachment.ProcessingRate, state);
				this.raise_AttachmentUpdate(this, args);
			}
		}

		public void RaiseAttachmentUploadRateUpdate(CSendAttachmentEventArgs args)
		{
			int id = args.Attachment.Id;
			// Shares the cache with RaiseAttachmentUpdate, so a rate update that stores a record
			// suppresses an identical following state update, and the reverse.
			if (!attachments.ContainsKey(id) || !args.Attachment.Equals(attachments[id]))
			{
				if (!attachments.ContainsKey(id))
				{
					attachments.Add(id, args.Attachment);
				}
				// For a new id the Add already stored the record, so this assignment matters only
				// for a known id whose record changed.
				attachments[id] = args.Attachment;
				Logger.Info(" + AttachmentUploadRateUpdate(id:{0},'{1}' rate:{2})", args.Attachment.Id, args.Attachment.DisplayName, args.Attachment.ProcessingRate);
				this.raise_AttachmentUploadRateUpdate(this, args);
			}
		}

		public void RaiseAddressStateChange(CSendAddressStateChangeEventArgs args)
		{
			Logger.Info(" + AddressStateChange(email:'{0}', state:{1}, prev:{2})", args.Address.Email, args.Address.State, args.PrevState);
			this.raise_AddressStateChange(this, args);
		}

		/// <summary>
		/// Plain assignment with no event wiring: RDAccount returns whatever was last set here,
		/// including null.
		/// </summary>
		public void SetAccount(eRDAccount account)
		{
			rdAccount = account;
		}

		/// <summary>
		/// The attribute opts this method into handling corrupted-state exceptions, such as access
		/// violations, which the .NET Framework otherwise keeps from managed handlers.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only Dispose(true) releases anything; the false path does nothing.
			if (!disposing)
			{
				return;
			}
			// Nested finally blocks make sure mspExecutor and then mspHandler are disposed even if
			// Unwire or the executor's Dispose throws.
			try
			{
				Unwire();
			}
			finally
			{
				try
				{
					((IDisposable)mspExecutor).Dispose();
				}
				finally
				{
					((IDisposable)mspHandler).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
