/*
 * The half of eSendExecutor over the core sender: the setup of the mail (addresses, subject, content,
 * restrictions, delayed recall, attachments), Send, and the core's notices passed on through the
 * RaiseEvent / Raise* methods of the other half.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using xClientInterfaces;
using xClientWithEmail;
using iCryptomailAddress = xClientInterfaces.iCryptomailAddress;

namespace xClientWithEmailAPI
{
	internal partial class eSendExecutor
	{
		public unsafe eSendExecutor(xClientWithEmail.iCryptomail* cryptomail)
		{
			this.cryptomail = cryptomail;
			attachments = new Dictionary<int, iAttachmentUpload>();
			CoreSendExecutor core = Native.Get<CoreCryptomail>(cryptomail).NewSender();
			mspExecutor = new MspExecutor(core);
			Subscription[] subscriptions =
			{
				core.StateListeners.Add(RaiseEvent),
				core.LinkListeners.Add(link => RaiseEvent(new CSendLinkObtainedEventArgs(0, new eStealthLink(link)))),
				core.AddressListeners.Add(e => RaiseAddressStateChange(new CSendAddressStateChangeEventArgs(new eCryptomailAddress(e.Address), e.Prev))),
				core.AttachmentListeners.Add(a => RaiseAttachmentUpdate(new CSendAttachmentEventArgs(new eAttachmentUpload(a)))),
				core.AttachmentRateListeners.Add(a => RaiseAttachmentUploadRateUpdate(new CSendAttachmentEventArgs(new eAttachmentUpload(a)))),
				core.EmbeddedListeners.Add(a => RaiseNewEmbeddedAttachment(new CSendAttachmentEventArgs(new eAttachmentUpload(a)))),
				core.RateListeners.Add(OnUploadRate),
			};
			mspHandler = new MspHandler(new Subscription(() => Array.ForEach(subscriptions, s => s.Dispose())));
		}

		private CoreSendExecutor Core => mspExecutor.Target<CoreSendExecutor>();

		/// <summary>Starts the sender for the account that SetAccount gave.</summary>
		internal eClientCryptomailSendStartResult Init()
		{
			Logger.Info("> Init(account:{0})", rdAccount);
			return Core.Start(rdAccount?.Core);
		}

		private void Unwire()
		{
			mspHandler.reset();
		}

		private void OnUploadRate(float rate)
		{
			uploadRate = rate;
			this.raise_UploadRateUpdate(this, EventArgs.Empty);
		}

		private static IEnumerable<iCryptomailAddress> Wrap(IEnumerable<CoreSendAddress> addresses)
			=> addresses.Select(a => (iCryptomailAddress)new eCryptomailAddress(a)).ToList();

		private static IEnumerable<iAttachmentUpload> Wrap(IEnumerable<CoreSendAttachment> uploads)
			=> uploads.Select(a => (iAttachmentUpload)new eAttachmentUpload(a)).ToList();

		public virtual eCSendExecutorState State => Core.State;

		public virtual eCSendExecutorFailReason FailReason => Core.FailReason;

		public virtual eResourceUploadStartResult FailReasonService => Core.FailReasonService;

		public virtual string Subject => Core.Subject;

		public virtual uint Restrictions => Core.Restrictions;

		/// <summary>Seconds since 1970-01-01 UTC; 0 when no delayed recall is set.</summary>
		public virtual ulong RecallDelayedDateTime => Core.RecallDelayed == default(DateTime) ? 0
			: (ulong)(Core.RecallDelayed - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;

		public virtual IEnumerable<iCryptomailAddress> AddressesTo => Wrap(Core.Addresses(eCryptomailAddressType.TO));

		public virtual IEnumerable<iCryptomailAddress> AddressesCC => Wrap(Core.Addresses(eCryptomailAddressType.CC));

		public virtual IEnumerable<iCryptomailAddress> AddressesBCC => Wrap(Core.Addresses(eCryptomailAddressType.BCC));

		public virtual IEnumerable<iCryptomailAddress> AddressesUnique => Wrap(Core.AddressesUnique);

		public virtual IEnumerable<iAttachmentUpload> Attachments => Wrap(Core.Attachments);

		public virtual IEnumerable<iAttachmentUpload> Embedded => Wrap(Core.Embedded);

		public virtual bool CheckBusy() => Core.IsBusy;

		public virtual void Cancel()
		{
			Logger.Info("> Cancel()");
			Core.Cancel();
		}

		public virtual void RefreshSendRate() => Core.RefreshSendRate();

		public virtual eCryptomailExecutorSenderAddressAddResult AddressAdd(eCryptomailAddressType type, string email)
		{
			Logger.Info("> AddressAdd({0}, '{1}')", type, email);
			return Core.AddressAdd(type, email);
		}

		public virtual eCryptomailExecutorSenderAddressDelResult AddressDelete(eCryptomailAddressType type, string email)
		{
			Logger.Info("> AddressDelete({0}, '{1}')", type, email);
			return Core.AddressDelete(type, email);
		}

		public virtual eCryptomailExecutorSenderAddressPhoneSetResult AddressPhoneSetup(string email, string phoneNumber)
		{
			Logger.Info("> AddressPhoneSetup('{0}')", email);
			return Core.AddressPhoneSetup(email, phoneNumber);
		}

		public virtual eCryptomailExecutorSenderSetupResult SetupSubject(string subject)
		{
			Logger.Info("> SetupSubject('{0}')", subject);
			return Core.SetupSubject(subject);
		}

		public virtual eCryptomailExecutorSenderSetupResult SetupContent(string content)
		{
			Logger.Info("> SetupContent(length:{0})", content?.Length ?? 0);
			return Core.SetupContent(content);
		}

		public virtual eCryptomailExecutorSenderSetupResult SetupRestrictions(uint restrictions)
		{
			Logger.Info("> SetupRestrictions({0})", restrictions);
			return Core.SetupRestrictions(restrictions);
		}

		public virtual eCryptomailExecutorSenderSetupResult SetupRecallDelayed(DateTime dateTime)
		{
			Logger.Info("> SetupRecallDelayed({0:u})", dateTime);
			return Core.SetupRecallDelayed(dateTime);
		}

		/// <summary>The size the caller gives is not taken: the file's own length is.</summary>
		public virtual eCryptomailExecutorSenderAttachmentAddResult AttachmentAdd(string name, string filePathName, ulong size, out iAttachmentUpload attachment)
		{
			Logger.Info("> AttachmentAdd('{0}', '{1}', size:{2})", name, filePathName, size);
			eCryptomailExecutorSenderAttachmentAddResult result = Core.AttachmentAdd(name, filePathName, out CoreSendAttachment core);
			attachment = core == null ? null : new eAttachmentUpload(core);
			return result;
		}

		public virtual eCryptomailExecutorSenderAttachmentAddResult AttachmentAdd(string name, byte[] buffer, uint bufferSize, out iAttachmentUpload attachment)
		{
			Logger.Info("> AttachmentAdd('{0}', size:{1})", name, bufferSize);
			eCryptomailExecutorSenderAttachmentAddResult result = Core.AttachmentAdd(name, buffer, bufferSize, out CoreSendAttachment core);
			attachment = core == null ? null : new eAttachmentUpload(core);
			return result;
		}

		public virtual eCryptomailSendStartResult Send()
		{
			Logger.Info("> Send()");
			return Core.Send();
		}
	}
}
