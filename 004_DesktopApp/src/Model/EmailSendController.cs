/*
 * Drives one encrypted send through a chain of asynchronous steps. The caller supplies the
 * account, service, recipients, subject and body, then StartSend validates them, makes sure the
 * account's outgoing connection is up, gets a sender for the named service, adds the addresses and
 * content, and waits for every address to settle before sending. Each step either continues
 * directly or returns and is resumed later by an account or sender event handler. Every ending
 * goes through Complete, which invokes the callback with this controller and then disposes it, so
 * the caller must read SendState, FailedRecipients, ObtainedLink and SentDate inside that
 * callback.
 */
using DesktopApp.Extensions;
using DesktopApp.Interfaces;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using xClientInterfaces;
using old = global::xClientInterfaces;

namespace DesktopApp.Model
{
    internal class EmailSendController : IEmailSender, IProcess, IDisposable
    {
        /// <summary>
        /// Shared across instances so each controller gets its own logger name, for example
        /// SendControl_0, then SendControl_1. The logger is created on first read, which is in the
        /// constructor, so the numbers follow construction order.
        /// </summary>
        static int counter;
        Logger Logger { get { return _logger ?? (_logger = NLog.LogManager.GetLogger(string.Format("SendControl_{0}", counter++))); } }
        Logger _logger;

        string IProcess.Email { get { return emailAdress; } }
        string IProcess.Service { get { return serviceName; } }
        bool IProcess.Result { get { return isComplete; } }

        string emailAdress;
        string serviceName;
        string[] toRecipients, ccRecipients, bccRecipients;
        string body;
        Action<Object> onComplete;

        iEmailAccount emailAccount;
        iCryptomailSender mailSender;
        eCryptomailSendStartResult sendStartResult;
        /// <summary>
        /// Lets the account handler react only to connection changes that follow this controller's
        /// own SenderLogin call.
        /// </summary>
        bool isSmtpConnecting;
        /// <summary>
        /// Keeps sender_StateChanged from starting ContinueMailSetup a second time once setup has
        /// begun.
        /// </summary>
        bool isSetuping;
        /// <summary>
        /// Set on every ending, whether it succeeded or failed, and exposed as IProcess.Result.
        /// </summary>
        bool isComplete;

        public iStealthLink ObtainedLink { get; private set; }
        public string Subject { get; private set; }
        public DateTime SentDate { get; private set; }
        public IEnumerable<iCryptomailAddress> FailedRecipients { get; private set; }
        public SendStateEnum SendState { get; private set; }

        public EmailSendController()
        {
            Logger.Debug(".ctor");
        }

        /// <summary>
        /// Unsubscribes every handler before dropping the references, so later events from the
        /// account or sender cannot re-enter this controller. A busy sender is cancelled before it
        /// is disposed. This runs both at the start of StartSend and from Dispose, and the null
        /// checks make a second call a no-op.
        /// </summary>
        void ReleaseObjects()
        {
            if (emailAccount != null)
            {
                emailAccount.SmtpConnectionStateChange -= new EventHandler<EAConnectionStateChangeEventArgs>(emailAccount_SmtpConnectionStateChange);
                emailAccount = null;
            }

            if (mailSender != null)
            {
                mailSender.StateChange -= new EventHandler<CSendStateChangeEventArgs>(sender_StateChanged);
                mailSender.AddressStateChange -= new EventHandler<CSendAddressStateChangeEventArgs>(sender_AddressStateChange);
                mailSender.AttachmentUpdate -= new EventHandler<CSendAttachmentEventArgs>(sender_AttachmentUpdate);
                mailSender.AttachmentUploadRateUpdate -= new EventHandler<CSendAttachmentEventArgs>(sender_AttachmentUploadRateUpdate);
                mailSender.UploadRateUpdate -= new EventHandler(sender_UploadRateUpdate);
                mailSender.LinkObtained -= new EventHandler<CSendLinkObtainedEventArgs>(sender_LinkObtained);

                if (mailSender.CheckBusy())
                    mailSender.Cancel();
                mailSender.Dispose();
                mailSender = null;
            }
        }

        /// <summary>
        /// Only the disposing path releases the account and sender. The finalizer path only logs.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                ReleaseObjects();
            }
            Logger.Debug(string.Format(".dtor({0})", disposing));
        }

        ~EmailSendController()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Checks only the address format and that the service name is non-empty. Whether a
        /// matching account and service exist is found out later in CheckSmtpState and
        /// CreateSender.
        /// </summary>
        public void InitAccount(string emailAdress, string serviceName)
        {
            if (!emailAdress.IsValidAddress())
                throw new ArgumentException("emailAdress '" + emailAdress + "' - is invalid");
            if (string.IsNullOrEmpty(serviceName))
                throw new ArgumentException("serviceName is empty");

            Logger.Info("Init(account:" + emailAdress + ", service:" + serviceName + ")");
            this.emailAdress = emailAdress;
            this.serviceName = serviceName;
        }

        internal void SetToRecipients(string[] toRecipients)
        {
            Logger.Info("set To:" + toRecipients.AsString(";"));
            this.toRecipients = toRecipients;
        }
        internal void SetCcRecipients(string[] ccRecipients)
        {
            Logger.Info("set Cc:" + ccRecipients.AsString(";"));
            this.ccRecipients = ccRecipients;
        }
        internal void SetBccRecipients(string[] bccRecipients)
        {
            Logger.Info("set Bcc:" + bccRecipients.AsString(";"));
            this.bccRecipients = bccRecipients;
        }
        internal void SetSubject(string subject)
        {
            // Logs the length rather than the text. A null subject throws here.
            Logger.Info(string.Format("set Subject[{0}]", subject.Length));
            this.Subject = subject;
        }
        internal void SetBody(string body)
        {
            Logger.Info(string.Format("set Body[{0}]", body.Length));
            this.body = body;
        }

        /// <summary>
        /// Sets InProcess first, so any failure reason set by ValidateData replaces it before the
        /// callback runs. ReleaseObjects runs before the new lookup so subscriptions from an
        /// earlier run on this instance are not doubled. When a login has to be started, StartSend
        /// returns and the flow resumes in emailAccount_SmtpConnectionStateChange.
        /// </summary>
        internal void StartSend(Action<object> onComplete)
        {
            Logger.Info("StartSend");
            SendState = SendStateEnum.InProcess;
            this.onComplete = onComplete;

            if (!ValidateData())
            {
                // On invalid data the callback fires synchronously, before StartSend returns.
                Complete();
                return;
            }

            ReleaseObjects();
            if (!CheckSmtpState())
                return;

            ContinueCreateSender();
        }

        bool ValidateData()
        {
            if (string.IsNullOrEmpty(emailAdress))
            {
                SendState = SendStateEnum.AccountEmpty;
                return false;
            }
            if (!emailAdress.IsValidAddress())
            {
                SendState = SendStateEnum.AccountFailed;
                return false;
            }

            // A separator is only appended after non-empty text, so the result is empty only when
            // all three lists render as empty text. Example: To empty, Cc "a@x", Bcc empty gives
            // "", then "a@x", then "a@x;", which is non-empty and passes.
            var recs = new StringBuilder();
            recs.Append(toRecipients.AsString(";"));
            if (recs.Length > 0) recs.Append(';');
            recs.Append(ccRecipients.AsString(";"));
            if (recs.Length > 0) recs.Append(';');
            recs.Append(bccRecipients.AsString(";"));
            if (string.IsNullOrEmpty(recs.ToString()))
            {
                SendState = SendStateEnum.RecipientsEmpty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Subscribes before SenderLogin is called so the resulting state change reaches the
        /// handler. Returning true lets StartSend go on at once; returning false leaves the rest to
        /// the handler, or, when no account matches, follows a run already completed as AccountFailed.
        /// </summary>
        bool CheckSmtpState()
        {
            emailAccount = eClientManager.Instance().Client.EmailAccounts.Find(this.emailAdress);
            if (emailAccount == null)
            {
                SendState = SendStateEnum.AccountFailed;
                Complete();
                return false;
            }
            emailAccount.SmtpConnectionStateChange += new EventHandler<EAConnectionStateChangeEventArgs>(emailAccount_SmtpConnectionStateChange);

            if (emailAccount.SenderState == eEmailConnectionState.CONNECTED)
                return true;

            isSmtpConnecting = true;
            emailAccount.SenderLogin();
            return false;
        }

        /// <summary>
        /// If the sender is still in state None, nothing more happens here, and sender_StateChanged
        /// calls ContinueMailSetup once the sender moves past None. If no sender can be made, the
        /// run completes with SendState still InProcess.
        /// </summary>
        void ContinueCreateSender()
        {
            if (!CreateSender())
            {
                Complete();
                return;
            }

            if (mailSender.State > eCSendExecutorState.START)
            {
                ContinueMailSetup();
            }
        }

        bool CreateSender()
        {
            // The service is matched by name among the account's RDAccounts, and only one in the
            // Connected state yields a sender.
            var rdAccount = emailAccount.RDAccounts.Find(this.serviceName);

            if (rdAccount?.State != eRDState.AUTHORIZED)
                return false;

            eClientCryptomailSendStartResult sendStart;
            mailSender = eClientManager.Instance().Client.Cryptomail.GetSender(rdAccount, out sendStart);
            mailSender.StateChange += new EventHandler<CSendStateChangeEventArgs>(sender_StateChanged);
            mailSender.AddressStateChange += new EventHandler<CSendAddressStateChangeEventArgs>(sender_AddressStateChange);
            mailSender.AttachmentUpdate += new EventHandler<CSendAttachmentEventArgs>(sender_AttachmentUpdate);
            mailSender.AttachmentUploadRateUpdate += new EventHandler<CSendAttachmentEventArgs>(sender_AttachmentUploadRateUpdate);
            mailSender.UploadRateUpdate += new EventHandler(sender_UploadRateUpdate);
            mailSender.LinkObtained += new EventHandler<CSendLinkObtainedEventArgs>(sender_LinkObtained);

            return true;
        }

        /// <summary>
        /// isSetuping is set first so that sender state changes raised during setup do not start a
        /// second setup. Addresses are deduplicated across To, Cc and Bcc in that order, so an
        /// address listed in both To and Cc is added only as To. While any address is still
        /// UNDEFINED, this returns and address state events drive ContinueSend.
        /// </summary>
        void ContinueMailSetup()
        {
            isSetuping = true;
            var recipients = new HashSet<string>();
            try
            {
                AddUniqueRecipients(eCryptomailAddressType.TO, toRecipients, ref recipients);
                AddUniqueRecipients(eCryptomailAddressType.CC, ccRecipients, ref recipients);
                AddUniqueRecipients(eCryptomailAddressType.BCC, bccRecipients, ref recipients);
            }
            catch (Exception e)
            {
                // A rejected address ends the run like a sender failure, with SendState still InProcess.
                Logger.Warn(e.Message);
                Complete();
                return;
            }

            mailSender.SetupSubject(this.Subject);
            mailSender.SetupContent(this.body);

            if (mailSender.AddressesUnique.Any(a => a.State == eCryptomailAddressState.UNDEFINED))
            {
                return;
            }

            ContinueSend();
        }

        void ContinueSend()
        {
            // Runs on every address state change and does nothing until no address is below VALID
            // in the enum order, except those waiting for a phone number (NEED_PHONE_NUMBER comes
            // before VALID). Failed states are checked before need-phone states, so a mix of
            // both reports only the failed addresses.
            var unready = mailSender.AddressesUnique.Any(a => a.State < eCryptomailAddressState.VALID && a.State != eCryptomailAddressState.NEED_PHONE_NUMBER);
            if (unready)
            {
                return;
            }

            var failed = mailSender.AddressesUnique.Where(a => a.State.IsFailed()).ToList();
            if (failed != null && failed.Any())
            {
                FailedRecipients = failed;
                SendState = SendStateEnum.RecipientsFailed;

                Complete();
                return;
            }

            var phoned = mailSender.AddressesUnique
                .Where(a => a.State.IsNeedPhone()).ToList();
            if (phoned.Any())
            {
                FailedRecipients = phoned;
                SendState = SendStateEnum.RecipientsPhonesRequired;

                Complete();
                return;
            }

            var allReady = mailSender.AddressesUnique.All(a => a.State == eCryptomailAddressState.VALID);
            if (allReady)
            {
                // Success is reported later, through the sender's EMAIL_SENT state. A start result
                // other than SUCCESS completes immediately with SendState still InProcess.
                sendStartResult = mailSender.Send();

                if (sendStartResult != eCryptomailSendStartResult.SUCCESS)
                {
                    Complete();
                }
            }
            else
            {
                // Reached when every address is at or past VALID and none is failed or needs a
                // phone, yet some are not exactly VALID. Those addresses are reported as failed.
                FailedRecipients = mailSender.AddressesUnique
                    .Where(a => a.State != eCryptomailAddressState.VALID);
                SendState = SendStateEnum.RecipientsFailed;

                Complete();
            }
        }

        void AddUniqueRecipients(eCryptomailAddressType type, string[] recipientsArray, ref HashSet<string> recipients)
        {
            if (recipientsArray == null || !recipientsArray.Any())
                return;

            foreach (var item in recipientsArray)
            {
                var email = item.Trim().ToLower();

                if (!string.IsNullOrEmpty(email) && !recipients.Contains(email))
                {
                    recipients.Add(email);

                    var res = mailSender.AddressAdd(type, email);
                    if (res != eCryptomailExecutorSenderAddressAddResult.SUCCESS)
                    {
                        throw new Exception($"AddressAdd(type:{type}, address:{email}): FAIL({res})");
                    }
                }
            }
        }

        /// <summary>
        /// isComplete is set before the callback, so IProcess.Result is already true inside it.
        /// Disposing afterwards cancels a still-busy sender and removes all handlers, so later
        /// events cannot run the flow again.
        /// </summary>
        void Complete()
        {
            isComplete = true;
            onComplete.Invoke(this);
            Dispose();
        }

        void emailAccount_SmtpConnectionStateChange(object sender, EAConnectionStateChangeEventArgs e)
        {
            Logger.Debug(string.Format("emailAccount_SmtpConnectionStateChange(state: {0})", e.CurrState));

            // Changes that arrive while no login of ours is pending are only logged. Intermediate
            // states fall through the switch, and the handler waits for the next change.
            if (isSmtpConnecting)
            {
                switch (e.CurrState)
                {
                    case eEmailConnectionState.CONNECTED:
                        {
                            isSmtpConnecting = false;
                            ContinueCreateSender();
                            break;
                        }
                    case eEmailConnectionState.CONNECT_FAIL:
                    case eEmailConnectionState.DISCONNECTED:
                        {
                            Complete();
                            break;
                        }
                }
            }
        }

        private void sender_StateChanged(object sender, CSendStateChangeEventArgs e)
        {
            Logger.Debug(string.Format("sender_StateChanged(state: {0})", e.CurrState));

            if (e.CurrState == eCSendExecutorState.EMAIL_SENT)
            {
                // Local time at the moment the sender reports EMAIL_SENT.
                this.SentDate = DateTime.Now;

                SendState = SendStateEnum.Success;
                Complete();
            }
            else if (!isSetuping && mailSender.State > eCSendExecutorState.START)
            {
                ContinueMailSetup();
            }
        }

        private void sender_AddressStateChange(object sender, CSendAddressStateChangeEventArgs e)
        {
            Logger.Debug(string.Format("sender_AddressStateChange('{0}', state: {1})", e.Address.Email, e.Address.State));

            ContinueSend();
        }

        private void sender_LinkObtained(object sender, CSendLinkObtainedEventArgs e)
        {
            Logger.Debug(string.Format("sender_LinkObtained(Id:{0}, Link:{1})", e.Id, e.Link));

            // The link is only stored. It is visible to the callback only if it arrives before
            // EMAIL_SENT, because Complete unsubscribes this handler.
            this.ObtainedLink = e.Link;
        }

        /// <summary>
        /// This handler and the two attachment handlers below only log progress; they never change
        /// the flow.
        /// </summary>
        private void sender_UploadRateUpdate(object sender, EventArgs e)
        {
            Logger.Debug(string.Format("sender_UploadRateUpdate({0})", mailSender.UploadRate));
        }

        private void sender_AttachmentUploadRateUpdate(object sender, CSendAttachmentEventArgs e)
        {
            Logger.Debug(string.Format("sender_AttachmentUploadRateUpdate(name:'{0}', rate:{1})", e.Attachment.DisplayName, e.Attachment.ProcessingRate));
        }

        private void sender_AttachmentUpdate(object sender, CSendAttachmentEventArgs e)
        {
            Logger.Debug("sender_AttachmentUpdate(name:'" + e.Attachment.DisplayName + ")");
        }
    }
}
