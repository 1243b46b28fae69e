/*
 * Drives the sending of one composed email through a crypto mail sender executor, as a state
 * machine whose current step is held in State. RequestSend snapshots the UI data from Mail and
 * checks the SMTP sender connection, logging in if needed; SMTP connection events then move the
 * flow to OnEmailSenderConnected, which creates the executor and waits for it to reach EDIT. The
 * executor's address events resolve each recipient. External recipients that need a phone number
 * park the control in WAIT_SET_EXTERNAL_PHONE_NUMBER until SetPhoneNumbers is called. Once every
 * recipient is VALID, the subject, content, restrictions, recall time and attachments are loaded
 * and Send is invoked, and executor state events carry it through uploading, sending, sent or
 * failure. SetEmptyState resets all of this shared state back to EDIT and releases the executor,
 * and every retry starts from there.
 */
using DesktopApp.Enums;
using DesktopApp.Interfaces;
using DesktopApp.Model;
using DesktopApp.Structs;
using DesktopApp.ViewControls.MailViewControlBase;
using DesktopApp.ViewModels.EmailComposing;
using System;
using System.Collections.Generic;
using System.Linq;
using xClientInterfaces;
using System.Threading;
using System.Windows.Threading;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using DesktopApp.Properties;
using System.Security.RightsManagement;
using System.ComponentModel.Design;

namespace DesktopApp.ViewControls.ComposeControl
{
    internal class eEmailComposeControl : eMailViewControlBase
    {
        /// <summary>
        /// Backing field for CompleteRate. Because it is internal, a direct write from elsewhere
        /// bypasses the change check and does not raise OnCompleteRateChanged.
        /// </summary>
        internal float completeRate;

        private eComposeControlLoadingStage loadingState;

        /// <summary>
        /// Re-entry guards. Each one is true only while its synchronous executor call (AddressAdd,
        /// AddressPhoneSetup, AttachmentAdd) runs. Address and attachment events raised during that
        /// call are dropped by the handlers, and AddAddressee and SetPhoneNumber refuse to start a
        /// nested call.
        /// </summary>
        private bool isInvokingSenderAddressAdd;

        private bool isInvokingSenderPhoneSetup;

        private bool isInvokingSenderAttachmentAdd;

        /// <summary>
        /// Holds the reason for the most recent failure. It is reset to NONE by
        /// ClearLoadingStateAndFailReason and is read together with a fail State, for example by
        /// IsFailResolveRecipiens.
        /// </summary>
        internal eComposeSendFail LoadDataFailReason { get; private set; }

        /// <summary>
        /// Raises OnCompleteRateChanged only when the value really changes. The only writer in this
        /// class is Sender_UploadRateUpdate, and only while State is LOADING_CRYPTO_DATA.
        /// </summary>
        internal float CompleteRate
        {
            get { return completeRate; }
            private set
            {
                if (value != completeRate)
                {
                    completeRate = value;
                    OnCompleteRateChanged?.Invoke(value);
                }
            }
        }

        /// <summary>
        /// The upload sub-stage, shown alongside State. It normally moves NONE, then
        /// PREPARE_UPLOADING, then ATTACHMENTS or CONTENT, then back to NONE on sending or failure.
        /// Each real change is logged and raised through OnLoadingStageChanged.
        /// </summary>
        internal eComposeControlLoadingStage LoadingState
        {
            get { return loadingState; }
            private set
            {
                if (loadingState != value)
                {
                    loadingState = value;
                    Logger.Info($"LoadingState/{value}");
                    OnLoadingStageChanged?.Invoke(value);
                }
            }
        }

        private bool IsSenderConnected
        {
            get
            {
                return emailAccount.SenderState == eEmailConnectionState.CONNECTED;
            }
        }

        private bool IsSenderConnecting
        {
            get
            {
                return emailAccount.SenderState == eEmailConnectionState.CONNECTING;
            }
        }

        private bool IsCompletingFail
        {
            get
            {
                return State == eComposeControlState.COMPLETING_FAIL;
            }
        }

        private bool IsSenderStateEdit
        {
            get
            {
                return Sender.State == eCSendExecutorState.EDIT;
            }
        }

        private bool IsLoadDataToExecutorFail
        {
            get
            {
                return State == eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL;
            }
        }

        /// <summary>
        /// True only for a load failure whose reason is FAIL_RESOLVE_RECIPIENTS. It is set by
        /// OnExecutorStateEdit, or by OnAllCryptoMailAddressProcessed when a recipient never became
        /// VALID.
        /// </summary>
        private bool IsFailResolveRecipiens
        {
            get
            {
                return IsLoadDataToExecutorFail && LoadDataFailReason == eComposeSendFail.FAIL_RESOLVE_RECIPIENTS;
            }
        }

        private bool IsFailUploadData
        {
            get
            {
                return IsLoadDataToExecutorFail && LoadDataFailReason == eComposeSendFail.FAIL_LOADING_DATA;
            }
        }

        private bool IsCreatingExecutorFail
        {
            get
            {
                return State == eComposeControlState.CREATING_EXECUTOR_FAIL;
            }
        }

        private bool IsFailUploadDataOrFailResolveRecipients
        {
            get
            {
                return IsFailResolveRecipiens || IsFailUploadData;
            }
        }

        /// <summary>
        /// Returns true when the send was accepted: either it is waiting on the SMTP connection or
        /// token, or the executor path has started. Returns false when the current State forbids
        /// sending or an immediate failure occurred. The final outcome is reported only through
        /// State changes.
        /// </summary>
        internal bool RequestSend()
        {
            return SendInternal();
        }

        private bool SendInternal()
        {
            // A send can start only from EDIT or from one of the three fail states, so a send
            // already in progress is never restarted by a second request.
            if (!IsStateEdit && !IsStateFail)
            {
                return false;
            }

            // Releases any previous executor and clears recipient and attachment tracking, so a
            // retry after a failure starts from a fresh executor with State set to EDIT.
            SetEmptyState();

            // uiDataContainer becomes the snapshot that every later step reads: recipients,
            // subject, body, restrictions, recall time and attachments.
            if (!TryLoadUIData(out uiDataContainer))
            {
                LoadDataFailReason = eComposeSendFail.FAIL_LOADING_DATA;
                State = eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL;
                return false;
            }

            // The waiting states only set State and return. EA_SMTPConnectionStateChange continues
            // the flow when the connection moves on. CONNECTED proceeds at once, and true is
            // returned even if OnEmailSenderConnected then sets a fail State.
            switch (emailAccount.SenderState)
            {
                case eEmailConnectionState.CONNECTING:
                    State = eComposeControlState.WAIT_SMTP_CONNECTION;
                    return true;
                case eEmailConnectionState.WAIT_FOR_REDIRECT_URL_WITH_TOKEN:
                    State = eComposeControlState.WAIT_SENDER_AUTH_TOKEN;
                    return true;
                case eEmailConnectionState.CHECKING_REDIRECT_URL_WITH_TOKEN:
                    State = eComposeControlState.SETTING_SENDER_AUTH_TOKEN;
                    return true;
                case eEmailConnectionState.CONNECTED:
                    OnEmailSenderConnected();
                    return true;
                case eEmailConnectionState.OFF:
                case eEmailConnectionState.DISCONNECTED:
                case eEmailConnectionState.CONNECT_FAIL:
                    // A successful SMTPLogIn only means the login started. The connection result
                    // arrives later through SmtpConnectionStateChange while State is
                    // WAIT_SMTP_CONNECTION.
                    if (!SMTPLogIn())
                    {
                        LoadDataFailReason = eComposeSendFail.EMAIL_SENDER_CONNECT_FAIL;
                        State = eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL;
                        return false;
                    }

                    State = eComposeControlState.WAIT_SMTP_CONNECTION;
                    return true;
            }

            // Any sender state not listed above refuses the send and leaves State at EDIT, as set
            // by SetEmptyState.
            return false;
        }

        /// <summary>
        /// Releasing the executor comes last. This lets the clearing steps raise their state events
        /// while the old Sender is still attached.
        /// </summary>
        private void ClearSenderDataAndRelease()
        {
            ClearSenderData();
            ClearLoadingStateAndFailReason();
            ReleaseExecutor();
        }

        /// <summary>
        /// Reached from OnAllRecipientsSuccessfullyResolved once every tracked recipient is VALID.
        /// It loads the content into the executor and then starts the send, turning a setup failure
        /// into LOAD_DATA_TO_EXECUTOR_FAIL.
        /// </summary>
        private void SetupEmailContentToExecutorAndSend()
        {
            eSetupEmailContentToCryptoExecutorResult setupEmailContentToCryptoExecutorResult = SetupEmailContentToExecutor();

            switch (setupEmailContentToCryptoExecutorResult)
            {
                case eSetupEmailContentToCryptoExecutorResult.SUCCESS:
                    // PREPARE_UPLOADING is set only from NONE, so an ATTACHMENTS or CONTENT stage
                    // that the executor has already reported is not overwritten.
                    if (LoadingState == eComposeControlLoadingStage.NONE)
                    {
                        LoadingState = eComposeControlLoadingStage.PREPARE_UPLOADING;
                    }

                    // State is set before Send is called because the executor state, attachment
                    // and rate handlers act only while State is LOADING_CRYPTO_DATA.
                    State = eComposeControlState.LOADING_CRYPTO_DATA;

                    // The return value can be ignored here, because InvokeSendOnExecutor sets the
                    // fail reason and fail State itself.
                    InvokeSendOnExecutor();
                    break;
                case eSetupEmailContentToCryptoExecutorResult.FAIL_SETUP_RECALL_DT:
                    LoadDataFailReason = eComposeSendFail.FAIL_BY_SET_DELAY_RECALL;
                    State = eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL;
                    break;
                default:
                    LoadDataFailReason = eComposeSendFail.FAIL_LOADING_DATA;
                    State = eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL;
                    break;
            }
        }

        /// <summary>
        /// Loads the email in this order: scheduled recall (only when enabled), restrictions,
        /// subject, HTML body, then each attachment. It stops at the first failing step. Only a
        /// recall failure has its own result; every other failure maps to FAIL.
        /// </summary>
        private eSetupEmailContentToCryptoExecutorResult SetupEmailContentToExecutor()
        {
            if (uiDataContainer.UseScheduledRecallTime)
            {
                if (!SetupScheduledRecall(uiDataContainer.ScheduledRecallTime))
                    return eSetupEmailContentToCryptoExecutorResult.FAIL_SETUP_RECALL_DT;
            }

            if (!SetupRestrictions(uiDataContainer.Restrictions))
            {
                return eSetupEmailContentToCryptoExecutorResult.FAIL;
            }

            if (!SetupSubjectInternal(uiDataContainer.Subject))
            {
                return eSetupEmailContentToCryptoExecutorResult.FAIL;
            }

            if (!SetupContentInternal(uiDataContainer.HTMLBody))
            {
                return eSetupEmailContentToCryptoExecutorResult.FAIL;
            }

            // Attachments added before a failing one stay in Attachments. They are cleared by
            // SetEmptyState on the next send or cancel.
            foreach (eComposeAttachmentVM attach in uiDataContainer.Attachments)
            {
                if (!AddAttachmentInternal(attach))
                {
                    return eSetupEmailContentToCryptoExecutorResult.FAIL;
                }
            }

            return eSetupEmailContentToCryptoExecutorResult.SUCCESS;
        }

        /// <summary>
        /// Asks the email account to start its SMTP sender login and logs any non-SUCCESS result.
        /// </summary>
        private bool SMTPLogIn()
        {
            eEALoginStartResult result = emailAccount.SenderLogin();
            bool success = result == eEALoginStartResult.SUCCESS;

            if (!success)
            {
                Logger.Error($"SMTPLogIn result/{result}");
            }

            return success;
        }

        /// <summary>
        /// Events are detached before Cancel, so callbacks raised while cancelling do not reach
        /// this control's handlers. Assigning null goes through the Sender setter, which disposes
        /// the executor.
        /// </summary>
        private void ReleaseExecutor()
        {
            if (Sender == null)
            {
                return;
            }

            UnSubscribeSenderEvents();

            if (Sender.CheckBusy())
            {
                Sender.Cancel();
            }

            Sender = null;
        }

        /// <summary>
        /// Mail must be set before a send, because the whole UI snapshot comes from it.
        /// </summary>
        private bool TryLoadUIData(out eMailItem _item)
        {
            return Mail.TryGetData(out _item);
        }

        /// <summary>
        /// Each connection change is acted on only when State is in a matching wait step, so
        /// connection changes during editing or uploading are ignored. Example path:
        /// WAIT_SMTP_CONNECTION, then a token wait gives WAIT_SENDER_AUTH_TOKEN, token checking
        /// gives SETTING_SENDER_AUTH_TOKEN, and CONNECTED calls OnEmailSenderConnected.
        /// </summary>
        private void EA_SMTPConnectionStateChange(object sender, EAConnectionStateChangeEventArgs e)
        {
            Logger.Info($"SMTPConnectionStateChange CurrState/{e.CurrState}, PrevState/{e.PrevState}, Error/{e.Error}");

            switch (e.CurrState)
            {
                case eEmailConnectionState.CHECKING_REDIRECT_URL_WITH_TOKEN:
                    if (State != eComposeControlState.WAIT_SENDER_AUTH_TOKEN)
                    {
                        break;
                    }

                    State = eComposeControlState.SETTING_SENDER_AUTH_TOKEN;
                    break;
                case eEmailConnectionState.WAIT_FOR_REDIRECT_URL_WITH_TOKEN:
                    if ((State != eComposeControlState.WAIT_SMTP_CONNECTION) &&
                        (State != eComposeControlState.SETTING_SENDER_AUTH_TOKEN))
                    {
                        break;
                    }

                    State = eComposeControlState.WAIT_SENDER_AUTH_TOKEN;
                    break;
                case eEmailConnectionState.CONNECTED:
                    if ((State != eComposeControlState.WAIT_SMTP_CONNECTION) &&
                        (State != eComposeControlState.SETTING_SENDER_AUTH_TOKEN))
                    {
                        break;
                    }

                    OnEmailSenderConnected();
                    break;
                // A connect failure counts only while waiting for the connection or while setting
                // the token. It then becomes EMAIL_SENDER_CONNECT_FAIL, a fail State from which
                // RequestSend can retry.
                case eEmailConnectionState.CONNECT_FAIL:
                    if ((State == eComposeControlState.WAIT_SMTP_CONNECTION) ||
                        (State == eComposeControlState.SETTING_SENDER_AUTH_TOKEN))
                    {
                        LoadDataFailReason = eComposeSendFail.EMAIL_SENDER_CONNECT_FAIL;
                        State = eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL;
                    }

                    break;
            }
        }

        /// <summary>
        /// Requires the RD account bound by InitClient to be AUTHORIZED. An executor is created
        /// only when none exists, and SendInternal's reset normally guarantees that. When Sender is
        /// already set, nothing happens here.
        /// </summary>
        private void OnEmailSenderConnected()
        {
            if (RdAccount.State != eRDState.AUTHORIZED)
            {
                LoadDataFailReason = eComposeSendFail.CLIENT_NOT_AUTHORIZED;
                State = eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL;

                return;
            }

            if (Sender == null)
            {
                bool initCryptoMailExecutorResult = InitCryptoMailExecutor();

                if (initCryptoMailExecutorResult)
                {
                    State = eComposeControlState.WAIT_EXECUTOR_LOADING;
                    // If the new executor already reports EDIT, OnExecutorStateEdit runs at once
                    // instead of waiting for a StateChange event to reach EDIT.
                    if (IsSenderStateEdit)
                    {
                        OnExecutorStateEdit();
                    }
                }
                else
                {
                    LoadDataFailReason = eComposeSendFail.CREATING_EXECUTOR_FAIL;
                    State = eComposeControlState.CREATING_EXECUTOR_FAIL;
                }
            }
        }

        /// <summary>
        /// Starts the upload and send on the executor. A recall time in the past is reported as
        /// FAIL_BY_SET_DELAY_RECALL, and every other non-SUCCESS result as FAIL_LOADING_DATA. Both
        /// end in LOAD_DATA_TO_EXECUTOR_FAIL.
        /// </summary>
        private bool InvokeSendOnExecutor()
        {
            eCryptomailSendStartResult sendStartResult = Sender.Send();
            switch (sendStartResult)
            {
                case eCryptomailSendStartResult.FAIL_DELAY_RECALL_DT_IN_PAST:
                    LoadDataFailReason = eComposeSendFail.FAIL_BY_SET_DELAY_RECALL;
                    break;
                case eCryptomailSendStartResult.SUCCESS:
                    return true;
                default:
                    LoadDataFailReason = eComposeSendFail.FAIL_LOADING_DATA;
                    break;
            }

            State = eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL;

            return false;
        }

        /// <summary>
        /// Gets the executor for RdAccount from the client singleton. Assigning it to Sender
        /// subscribes its events before its state is inspected by OnEmailSenderConnected.
        /// </summary>
        private bool InitCryptoMailExecutor()
        {
            eClientCryptomailSendStartResult startSenderResult;

            Sender = eClientManager.Instance().Client.Cryptomail.GetSender(RdAccount, out startSenderResult);

            if (!IsSuccess(startSenderResult))
            {
                return false;
            }

            State = eComposeControlState.WAIT_EXECUTOR_LOADING;
            return true;
        }

        private bool SetupContentInternal(string _content)
        {
            eCryptomailExecutorSenderSetupResult result = Sender.SetupContent(_content);

            return IsSuccess(result);
        }

        private bool SetupScheduledRecall(DateTime _time)
        {
            eCryptomailExecutorSenderSetupResult result = Sender.SetupRecallDelayed(_time);

            return IsSuccess(result);
        }

        /// <summary>
        /// The restrictions enum is passed to the executor as its raw uint value.
        /// </summary>
        private bool SetupRestrictions(eRestrictions _restrictions)
        {
            eCryptomailExecutorSenderSetupResult result = Sender.SetupRestrictions((uint)_restrictions);

            return IsSuccess(result);
        }

        /// <summary>
        /// The subject is trimmed before setup. A null subject is passed on as null.
        /// </summary>
        private bool SetupSubjectInternal(string _subject)
        {
            eCryptomailExecutorSenderSetupResult result = Sender.SetupSubject(_subject?.Trim());

            return IsSuccess(result);
        }

        /// <summary>
        /// Overloads that reduce each executor result enum to a bool by comparing it with its
        /// SUCCESS member.
        /// </summary>
        private static bool IsSuccess(eClientCryptomailSendStartResult _result)
        {
            return _result == eClientCryptomailSendStartResult.SUCCESS;
        }

        private static bool IsSuccess(eCryptomailExecutorSenderSetupResult _result)
        {
            return _result == eCryptomailExecutorSenderSetupResult.SUCCESS;
        }

        private static bool IsSuccess(eCryptomailSendStartResult _result)
        {
            return _result == eCryptomailSendStartResult.SUCCESS;
        }

        /// <summary>
        /// Stops rate polling and resets to EDIT. Through ReleaseExecutor, a busy executor is
        /// cancelled and then disposed.
        /// </summary>
        internal void CancelCompleting()
        {
            StopRateRefreshTimer();
            SetEmptyState();
        }

        /// <summary>
        /// The view models come from uiDataContainer and can outlive this list, so each one's
        /// upload state is reset to UNKNOWN before the list is cleared.
        /// </summary>
        private void ClearAttachmentsStates()
        {
            foreach (eComposeAttachmentVM attVM in Attachments)
            {
                attVM.State = eAttachmentUploadState.UNKNOWN;
            }
        }

        /// <summary>
        /// Repeated calls are ignored once DISCARDED. The upload is cancelled before the state
        /// change and before disposal.
        /// </summary>
        internal void Discard()
        {
            if (State == eComposeControlState.DISCARDED)
            {
                return;
            }

            CancelCompleting();

            State = eComposeControlState.DISCARDED;
            Dispose();
        }

        /// <summary>
        /// Detaching first means that calling this twice does not attach each handler twice.
        /// </summary>
        private void SubscribeSenderEvents()
        {
            if (Sender == null)
            {
                return;
            }

            UnSubscribeSenderEvents();

            Sender.StateChange += OnSenderStateChanged;
            Sender.AddressStateChange += Sender_AddressStateChange;
            Sender.AttachmentUpdate += Sender_AttachmentUpdate;
            Sender.AttachmentUploadRateUpdate += Sender_AttachmentUploadRateUpdate;
            Sender.UploadRateUpdate += Sender_UploadRateUpdate;
            Sender.LinkObtained += Sender_LinkObtained;
        }

        private void UnSubscribeSenderEvents()
        {
            if (Sender == null)
            {
                return;
            }

            Sender.StateChange -= OnSenderStateChanged;
            Sender.AddressStateChange -= Sender_AddressStateChange;
            Sender.AttachmentUpdate -= Sender_AttachmentUpdate;
            Sender.AttachmentUploadRateUpdate -= Sender_AttachmentUploadRateUpdate;
            Sender.UploadRateUpdate -= Sender_UploadRateUpdate;
            Sender.LinkObtained -= Sender_LinkObtained;
        }

        /// <summary>
        /// Copies the executor's overall upload rate into CompleteRate, but only while crypto data
        /// is loading.
        /// </summary>
        private void Sender_UploadRateUpdate(object sender, EventArgs e)
        {
            if (State != eComposeControlState.LOADING_CRYPTO_DATA)
            {
                return;
            }

            CompleteRate = Sender.UploadRate;
        }

        /// <summary>
        /// The ObtainedLink setter ignores null and equal links, so OnLinkObtained fires only for a
        /// new link.
        /// </summary>
        private void Sender_LinkObtained(object sender, CSendLinkObtainedEventArgs e)
        {
            ObtainedLink = e.Link;
        }

        /// <summary>
        /// Updates the upload percentage of one tracked attachment during loading. Events for
        /// attachments that are not in Attachments, and events raised during AttachmentAdd, are
        /// dropped.
        /// </summary>
        private void Sender_AttachmentUploadRateUpdate(object sender, CSendAttachmentEventArgs e)
        {
            if (isInvokingSenderAttachmentAdd)
            {
                return;
            }

            if (State != eComposeControlState.LOADING_CRYPTO_DATA)
            {
                return;
            }

            eComposeAttachmentVM attVM = GetAttachment(e.Attachment.Id);

            if (attVM == null)
            {
                return;
            }

            InvalidateAttachRate(e.Attachment, attVM);

            OnAttachmentStateUpdate?.Invoke(attVM);
        }

        private void Sender_AttachmentUpdate(object sender, CSendAttachmentEventArgs e)
        {
            if (isInvokingSenderAttachmentAdd)
            {
                return;
            }

            // Updates are also accepted in COMPLETING_FAIL, so attachment states reported after
            // the send has failed still reach the view models.
            if ((State != eComposeControlState.LOADING_CRYPTO_DATA) && (State != eComposeControlState.COMPLETING_FAIL))
            {
                return;
            }

            // Embedded attachments are skipped, so only regular attachments update their view
            // models here.
            if (e.Attachment.Type == eAttachmentType.EMBEDDED)
            {
                return;
            }

            eComposeAttachmentVM attVM = GetAttachment(e.Attachment.Id);

            if (attVM == null)
            {
                return;
            }

            Logger.Info($"AttachmentUpdate DisplayName/{e.Attachment.DisplayName}, Id/{e.Attachment.Id}, Value/{e.Attachment.State}");

            attVM.State = e.Attachment.State;

            InvalidateAttachRate(e.Attachment, attVM);

            OnAttachmentStateUpdate?.Invoke(attVM);
        }

        private void OnSenderStateChanged(object sender, CSendStateChangeEventArgs e)
        {
            OnSenderStateChanged(e.CurrState);
        }

        /// <summary>
        /// Maps each executor state to its handler. Each handler checks State itself, so a stale or
        /// out-of-order executor event changes nothing.
        /// </summary>
        private void OnSenderStateChanged(eCSendExecutorState _state)
        {
            switch (_state)
            {
                case eCSendExecutorState.EDIT:
                    OnExecutorStateEdit();
                    break;
                case eCSendExecutorState.UPLOADING_ATTACHMENTS:
                    OnExecutorStateUploadingAttachments();
                    break;
                case eCSendExecutorState.UPLOADING_CONTENT:
                    OnExecutorStateUploadingContent();
                    break;
                case eCSendExecutorState.EMAIL_SENDING:
                    OnExecutorStateSendingEmail();
                    break;
                case eCSendExecutorState.EMAIL_SENT:
                    OnExecutorStateEmailSent();
                    break;
                case eCSendExecutorState.FAIL:
                    OnExecutorStateCompleteFail();
                    break;
                case eCSendExecutorState.DELAY_RECALL_SETUP:
                    OnExecutorStateDelayRecallSetup();
                    break;
            }
        }

        private void OnExecutorStateDelayRecallSetup()
        {
            if (State != eComposeControlState.LOADING_CRYPTO_DATA)
            {
                return;
            }
        }

        /// <summary>
        /// A failure is accepted only while loading or sending. Polling stops and the executor's
        /// reason is mapped to a compose reason; an unlisted reason keeps the previous
        /// LoadDataFailReason. COMPLETING_FAIL counts as a fail State, so RequestSend can retry.
        /// </summary>
        private void OnExecutorStateCompleteFail()
        {
            if ((State != eComposeControlState.LOADING_CRYPTO_DATA) && (State != eComposeControlState.EMAIL_SENDING))
            {
                return;
            }

            StopRateRefreshTimer();

            LoadingState = eComposeControlLoadingStage.NONE;

            Logger.Error($"OnExecutorStateCompleteFail FailReason/{Sender.FailReason}, FailReasonService/{Sender.FailReasonService}");

            switch (Sender.FailReason)
            {
                case eCSendExecutorFailReason.FAIL_BY_SERVICE:
                    LoadDataFailReason = Sender.FailReasonService.ToComposeSendFail();
                    break;
                case eCSendExecutorFailReason.FAIL_BY_SENDER_INSUFFICIENT_PERMISION:
                    LoadDataFailReason = eComposeSendFail.EMAIL_SENDER_FAIL_BY_PERMISSION;
                    break;
                case eCSendExecutorFailReason.FAIL_BY_SENDER:
                case eCSendExecutorFailReason.FAIL_BY_SENDER_TIMEOUT:
                case eCSendExecutorFailReason.FAIL_BY_SENDER_UNAUTHORIZED:
                    LoadDataFailReason = eComposeSendFail.EMAIL_SENDER_DISCONNECTED;
                    break;
                case eCSendExecutorFailReason.FAIL_BY_ATTACHMENTS:
                    LoadDataFailReason = eComposeSendFail.FAIL_LOADING_DATA;
                    break;
                case eCSendExecutorFailReason.FAIL_BY_SET_DELAY_RECALL:
                    LoadDataFailReason = eComposeSendFail.FAIL_BY_SET_DELAY_RECALL;
                    break;
            }

            State = eComposeControlState.COMPLETING_FAIL;
        }

        /// <summary>
        /// Accepted only after EMAIL_SENDING. SentDate records local time, EMAIL_SENT is raised,
        /// and then the control disposes itself.
        /// </summary>
        private void OnExecutorStateEmailSent()
        {
            if (State != eComposeControlState.EMAIL_SENDING)
            {
                return;
            }

            SentDate = DateTime.Now;

            State = eComposeControlState.EMAIL_SENT;
            Dispose();
        }

        /// <summary>
        /// Runs only from WAIT_EXECUTOR_LOADING, so an executor returning to EDIT later does not
        /// restart recipient loading. Addressees are added, and their results arrive through
        /// AddressStateChange while State is LOADING_RECIPIENTS.
        /// </summary>
        private void OnExecutorStateEdit()
        {
            if (State != eComposeControlState.WAIT_EXECUTOR_LOADING)
            {
                return;
            }

            ClearSenderData();
            ClearLoadingStateAndFailReason();

            bool loadAddresseesSuccess = LoadAddresseesToExecutor();

            if (!loadAddresseesSuccess)
            {
                LoadDataFailReason = eComposeSendFail.FAIL_RESOLVE_RECIPIENTS;
                State = eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL;
                return;
            }

            State = eComposeControlState.LOADING_RECIPIENTS;
        }

        /// <summary>
        /// Polling starts when uploading begins, so upload rates refresh every
        /// RATE_REFRESH_INTERVAL_MS while attachments or content upload.
        /// </summary>
        private void OnExecutorStateUploadingAttachments()
        {
            if (State != eComposeControlState.LOADING_CRYPTO_DATA)
            {
                return;
            }

            StartRateRefreshTimer();
            LoadingState = eComposeControlLoadingStage.ATTACHMENTS;
        }

        private void OnExecutorStateUploadingContent()
        {
            if (State != eComposeControlState.LOADING_CRYPTO_DATA)
            {
                return;
            }

            StartRateRefreshTimer();
            LoadingState = eComposeControlLoadingStage.CONTENT;
        }

        /// <summary>
        /// Leaves the loading phase. EMAIL_SENDING is the only State from which
        /// OnExecutorStateEmailSent accepts completion.
        /// </summary>
        private void OnExecutorStateSendingEmail()
        {
            if (State != eComposeControlState.LOADING_CRYPTO_DATA)
            {
                return;
            }

            LoadingState = eComposeControlLoadingStage.NONE;
            StopRateRefreshTimer();
            State = eComposeControlState.EMAIL_SENDING;
        }

        internal bool IsWaitSettingPhoneNumbers
        {
            get
            {
                return State == eComposeControlState.WAIT_SET_EXTERNAL_PHONE_NUMBER;
            }
        }

        private bool IsCurrentUserExternal
        {
            get
            {
                return RdAccount.UserType == eUserType.EXTERNAL;
            }
        }

        private bool IsLoadingRecipients
        {
            get
            {
                return State == eComposeControlState.LOADING_RECIPIENTS;
            }
        }

        private bool IsSettingPhoneNumbers
        {
            get
            {
                return State == eComposeControlState.SETTING_PHONE_NUMBERS;
            }
        }

        /// <summary>
        /// One entry per unique recipient email. Each entry holds its latest address state and its
        /// failure details, for the UI.
        /// </summary>
        internal List<eRecipientData> Recipiens { get; } = new List<eRecipientData>();

        /// <summary>
        /// Emails still waiting for a final address state while LOADING_RECIPIENTS. When this set
        /// becomes empty, OnAllCryptoMailAddressProcessed runs.
        /// </summary>
        private HashSet<string> ProcessingResolvingRecipiens { get; } = new HashSet<string>();

        /// <summary>
        /// Emails whose phone setup was accepted by the executor and whose outcome has not yet
        /// arrived.
        /// </summary>
        private HashSet<string> ProcessingSettingPhoneRecipiens { get; } = new HashSet<string>();

        /// <summary>
        /// Emails reported as NEED_PHONE_NUMBER that do not yet have a successfully set phone.
        /// While it is non-empty, the control returns to WAIT_SET_EXTERNAL_PHONE_NUMBER.
        /// </summary>
        internal HashSet<string> ExternalRecipiens { get; } = new HashSet<string>();

        /// <summary>
        /// Leaving the phone number wait resets the whole send to EDIT and releases the executor.
        /// It returns false in any other State.
        /// </summary>
        internal bool CancelWaitingSetPhoneNumbers()
        {
            if (IsWaitSettingPhoneNumbers)
            {
                SetEmptyState();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Item1 is the recipient email and Item2 the phone number. Requests that SetPhoneNumber
        /// rejects are skipped silently. Example: three requests with one accepted switch to
        /// SETTING_PHONE_NUMBERS, and only that email is tracked. With none accepted, State stays
        /// WAIT_SET_EXTERNAL_PHONE_NUMBER and the method returns false.
        /// </summary>
        internal bool SetPhoneNumbers(List<Tuple<string, string>> _phoneNumbersRequests)
        {
            if (State != eComposeControlState.WAIT_SET_EXTERNAL_PHONE_NUMBER ||
                _phoneNumbersRequests == null ||
                !_phoneNumbersRequests.Any())
            {
                return false;
            }

            bool anySetted = false;

            foreach (Tuple<string, string> phoneNumberRequest in _phoneNumbersRequests)
            {
                bool setPhoneNumberInvoked = SetPhoneNumber(phoneNumberRequest.Item1, phoneNumberRequest.Item2);
                if (setPhoneNumberInvoked)
                {
                    anySetted = true;
                }
            }

            if (anySetted)
            {
                State = eComposeControlState.SETTING_PHONE_NUMBERS;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Filters address events by phase. VALID counts in both phases. Check results count only
        /// while loading recipients. Phone setup results count only while setting phone numbers.
        /// </summary>
        private bool NeedHandleAddressStateChange(eCryptomailAddressState _currState)
        {
            switch (_currState)
            {
                case eCryptomailAddressState.VALID:
                    return IsLoadingRecipients || IsSettingPhoneNumbers;
                case eCryptomailAddressState.CHECKING_PHONE_NUMBER:
                case eCryptomailAddressState.NEED_PHONE_NUMBER:
                case eCryptomailAddressState.INVALID_EMAIL:
                case eCryptomailAddressState.FAIL_CHECK:
                case eCryptomailAddressState.INVALID_UNKNOWN_INTERNAL_USER:
                    return IsLoadingRecipients;
                case eCryptomailAddressState.PHONE_SETUPING:
                case eCryptomailAddressState.INVALID_PHONE_NUMBER:
                case eCryptomailAddressState.FAIL_SETUP:
                    return IsSettingPhoneNumbers;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Records the executor's verdict on one recipient and updates the pending sets. When the
        /// pending set of the current phase empties, the next step is decided.
        /// </summary>
        private void Sender_AddressStateChange(object sender, CSendAddressStateChangeEventArgs e)
        {
            if (isInvokingSenderAddressAdd || isInvokingSenderPhoneSetup)
            {
                return;
            }

            if (!NeedHandleAddressStateChange(e.Address.State))
            {
                return;
            }

            eRecipientData recipient = GetRecipient(e.Address.Email);

            if (recipient == null)
            {
                return;
            }

            Logger.Info($"AddressStateChange Email/{e.Address}, Value/{e.Address.State}, SetPhoneNumberResult/{e.Address.SetPhoneNumberResult}, CheckResult/{e.Address.CheckResult}");

            recipient.State = e.Address.State;

            // Fail details are stored for the UI. CHECKING_PHONE_NUMBER and PHONE_SETUPING are
            // intermediate, so the email stays in its pending set and no completion check runs.
            switch (e.Address.State)
            {
                case eCryptomailAddressState.INVALID_PHONE_NUMBER:
                    recipient.SetPhoneNumberFailReason = eSetPhoneNumberFailReason.FAIL_BY_SERVICE_PHONE_NUMBER_INVALID;
                    break;
                case eCryptomailAddressState.FAIL_SETUP:
                    recipient.SetPhoneNumberFailReason = e.Address.SetPhoneNumberResult.ToSetPhoneNumberFailReason();
                    break;
                case eCryptomailAddressState.CHECKING_PHONE_NUMBER:
                case eCryptomailAddressState.PHONE_SETUPING:
                    return;
                case eCryptomailAddressState.NEED_PHONE_NUMBER:
                    // An external current user may not send to a recipient who needs a phone, so
                    // that recipient is marked disallowed and never becomes VALID. Otherwise the
                    // email waits in ExternalRecipiens for a phone number.
                    if (IsCurrentUserExternal)
                    {
                        recipient.UserCheckResult = eUIRecipientCheckFailReason.DISSALOW_AS_EXTERNAL_USER;
                    }
                    else
                    {
                        ExternalRecipiens.Add(recipient.Email);
                    }

                    break;
                case eCryptomailAddressState.INVALID_EMAIL:
                case eCryptomailAddressState.FAIL_CHECK:
                case eCryptomailAddressState.INVALID_UNKNOWN_INTERNAL_USER:
                    recipient.UserCheckResult = e.Address.CheckResult.ToUserCheckResult();
                    break;
            }

            // Example: recipients a and b are pending. A VALID for a removes a. A
            // NEED_PHONE_NUMBER for b removes b and adds it to ExternalRecipiens. The set is now
            // empty, so the control moves to WAIT_SET_EXTERNAL_PHONE_NUMBER.
            if (State == eComposeControlState.LOADING_RECIPIENTS)
            {
                OnResolvingRecipientEnd(recipient.Email);

                if (!ProcessingResolvingRecipiens.Any())
                {
                    OnAllCryptoMailAddressProcessed();
                }
            }
            else if (State == eComposeControlState.SETTING_PHONE_NUMBERS)
            {
                OnProcessRecipientSetPhoneNumerEnd(recipient.Email,
                    e.Address.State == eCryptomailAddressState.VALID);

                if (!ProcessingSettingPhoneRecipiens.Any())
                {
                    OnSettingPhoneNumberComplete();
                }
            }
        }

        private void OnSettingPhoneNumberComplete()
        {
            OnAllCryptoMailAddressProcessed();
        }

        /// <summary>
        /// Exact, case-sensitive string match on the email. Returns null when no recipient matches.
        /// </summary>
        internal eRecipientData GetRecipient(string _recipient)
        {
            return Recipiens.FirstOrDefault(i => i.Email == _recipient);
        }

        /// <summary>
        /// Finds the executor's own address entry for an email. AddAddressee uses it to copy the
        /// initial state right after a successful AddressAdd.
        /// </summary>
        private iCryptomailAddress GetRecipientFromSender(string _recipient)
        {
            return Sender.AddressesUnique.FirstOrDefault(i => i.Email == _recipient);
        }

        /// <summary>
        /// Adds To, then BCC, then CC addressees. Any blank entry or executor rejection stops the
        /// load and fails the whole recipient step.
        /// </summary>
        private bool LoadAddresseesToExecutor()
        {
            foreach (string sTo in uiDataContainer.Recipients.To)
            {
                if (!AddAddressee(sTo, eAddresseeType.TO))
                {
                    return false;
                }
            }

            foreach (string sBcc in uiDataContainer.Recipients.BCC)
            {
                if (!AddAddressee(sBcc, eAddresseeType.BCC))
                {
                    return false;
                }
            }

            foreach (string sCC in uiDataContainer.Recipients.CC)
            {
                if (!AddAddressee(sCC, eAddresseeType.CC))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A blank name fails. When the same email appears twice, for example in To and CC, the
        /// executor call is still made but only one tracking entry is created.
        /// </summary>
        private bool AddAddressee(string _name, eAddresseeType _type)
        {
            if (isInvokingSenderAddressAdd)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(_name))
            {
                return false;
            }

            isInvokingSenderAddressAdd = true;
            eCryptomailExecutorSenderAddressAddResult result;
            try
            {
                result = Sender.AddressAdd(_type.ToCryptoMailAddresseType(), _name);
            }
            finally
            {
                isInvokingSenderAddressAdd = false;
            }

            bool success = IsSuccess(result);

            if (success)
            {
                if (GetRecipient(_name) == null)
                {
                    var newRec = new eRecipientData(_name)
                    {
                        State = GetRecipientFromSender(_name).State
                    };

                    ProcessingResolvingRecipiens.Add(_name);
                    Recipiens.Add(newRec);
                }
            }
            else
            {
                Logger.Error($"AddAddressee result/{result}");
            }

            return success;
        }

        /// <summary>
        /// Accepts only a tracked recipient in NEED_PHONE_NUMBER, FAIL_SETUP, INVALID_PHONE_NUMBER
        /// or FAIL_CHECK whose email is still in ExternalRecipiens. The previous fail reason is
        /// cleared before the external check.
        /// </summary>
        private bool SetPhoneNumber(string _email, string _phone)
        {
            if (isInvokingSenderPhoneSetup)
            {
                return false;
            }

            if (string.IsNullOrEmpty(_email) || string.IsNullOrEmpty(_phone))
            {
                return false;
            }

            eRecipientData recipient = GetRecipient(_email);

            if (recipient == null)
            {
                return false;
            }

            if (recipient.State != eCryptomailAddressState.NEED_PHONE_NUMBER &&
                recipient.State != eCryptomailAddressState.FAIL_SETUP &&
                recipient.State != eCryptomailAddressState.INVALID_PHONE_NUMBER &&
                recipient.State != eCryptomailAddressState.FAIL_CHECK)
            {
                return false;
            }

            recipient.SetPhoneNumberFailReason = eSetPhoneNumberFailReason.NONE;

            if (ExternalRecipiens.FirstOrDefault(i => i == _email) == null)
            {
                return false;
            }

            eCryptomailExecutorSenderAddressPhoneSetResult addressPhoneSetupResult = eCryptomailExecutorSenderAddressPhoneSetResult.SUCCESS;

            try
            {
                isInvokingSenderPhoneSetup = true;
                addressPhoneSetupResult = Sender.AddressPhoneSetup(_email, _phone);
            }
            finally
            {
                isInvokingSenderPhoneSetup = false;
            }

            bool setPhoneSuccess = IsSuccess(addressPhoneSetupResult);

            if (setPhoneSuccess)
            {
                // From here the email counts as pending. The AddressStateChange handler removes it
                // when VALID, INVALID_PHONE_NUMBER or FAIL_SETUP arrives.
                ProcessingSettingPhoneRecipiens.Add(_email);
            }
            else
            {
                Logger.Error($"SetPhoneNumber email/{_email}, addressPhoneSetupResult/{addressPhoneSetupResult}");
            }

            return setPhoneSuccess;
        }

        private void OnResolvingRecipientEnd(string _email)
        {
            ProcessingResolvingRecipiens.Remove(_email);
        }

        /// <summary>
        /// Only a successful setup removes the email from ExternalRecipiens. A failed one stays
        /// there, so the control asks for phone numbers again.
        /// </summary>
        private void OnProcessRecipientSetPhoneNumerEnd(string _email, bool _success)
        {
            ProcessingSettingPhoneRecipiens.Remove(_email);

            if (_success)
            {
                ExternalRecipiens.Remove(_email);
            }
        }

        /// <summary>
        /// Pending external recipients take priority. Otherwise every tracked recipient must be
        /// VALID. Example: one INVALID_EMAIL and no external recipients gives
        /// FAIL_RESOLVE_RECIPIENTS. A phone that fails again leaves ExternalRecipiens non-empty and
        /// returns to WAIT_SET_EXTERNAL_PHONE_NUMBER.
        /// </summary>
        private void OnAllCryptoMailAddressProcessed()
        {
            if (ExternalRecipiens.Any())
            {
                State = eComposeControlState.WAIT_SET_EXTERNAL_PHONE_NUMBER;
            }
            else
            {
                if (Recipiens.All(i => i.State == eCryptomailAddressState.VALID))
                {
                    OnAllRecipientsSuccessfullyResolved();
                }
                else
                {
                    LoadDataFailReason = eComposeSendFail.FAIL_RESOLVE_RECIPIENTS;
                    State = eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL;
                }
            }
        }

        private void OnAllRecipientsSuccessfullyResolved()
        {
            SetupEmailContentToExecutorAndSend();
        }

        private static bool IsSuccess(eCryptomailExecutorSenderAddressPhoneSetResult _result)
        {
            return _result == eCryptomailExecutorSenderAddressPhoneSetResult.SUCCESS;
        }

        private static bool IsSuccess(eCryptomailExecutorSenderAttachmentAddResult _result)
        {
            return _result == eCryptomailExecutorSenderAttachmentAddResult.SUCCESS;
        }

        private static bool IsSuccess(eCryptomailExecutorSenderAddressAddResult _result)
        {
            return _result == eCryptomailExecutorSenderAddressAddResult.SUCCESS;
        }

        /// <summary>
        /// Looks up a view model by the executor-assigned attachment id. Returns null if no match.
        /// </summary>
        private eComposeAttachmentVM GetAttachment(int _id)
        {
            return Attachments.FirstOrDefault(i => i.Id == _id);
        }

        /// <summary>
        /// Only view models the executor accepted. Their Id and State are copied from the
        /// executor's upload object.
        /// </summary>
        private List<eComposeAttachmentVM> Attachments { get; } = new List<eComposeAttachmentVM>();

        /// <summary>
        /// On success, the executor's id and initial state are copied into the view model and it
        /// becomes tracked. On failure, the view model is marked FAIL and loading stops.
        /// </summary>
        private bool AddAttachmentInternal(eComposeAttachmentVM _attach)
        {
            if (_attach == null)
            {
                return false;
            }

            eCryptomailExecutorSenderAttachmentAddResult result;

            iAttachmentUpload attachment = null;

            isInvokingSenderAttachmentAdd = true;
            try
            {
                result = Sender.AttachmentAdd(_attach.DisplayName, _attach.PathName, (ulong)_attach.Size, out attachment);
            }
            finally
            {
                isInvokingSenderAttachmentAdd = false;
            }

            bool success = IsSuccess(result);

            if (success)
            {
                _attach.Id = attachment.Id;
                _attach.State = attachment.State;
                Attachments.Add(_attach);
            }
            else
            {
                _attach.State = eAttachmentUploadState.FAIL;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaced by TryLoadUIData on every send. It holds the snapshot in use until the next
        /// send.
        /// </summary>
        private eMailItem uiDataContainer = new eMailItem();

        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the thread that owns the message loop. It
        /// fires every RATE_REFRESH_INTERVAL_MS, which is 50 ms.
        /// </summary>
        private System.Windows.Forms.Timer uploadRateRefreshTimer = new System.Windows.Forms.Timer();

        private const int RATE_REFRESH_INTERVAL_MS = 50;

        /// <summary>
        /// Called once from the constructor, so Tick has one subscription for the timer's lifetime.
        /// </summary>
        private void InitResourceUploadRateRefreshTimer()
        {
            if (uploadRateRefreshTimer != null)
            {
                uploadRateRefreshTimer.Interval = RATE_REFRESH_INTERVAL_MS;
                uploadRateRefreshTimer.Tick += UploadRateRefreshTimer_Tick;
            }
        }

        private void UploadRateRefreshTimer_Tick(object sender, EventArgs e)
        {
            RefreshProcessingRate();
        }

        /// <summary>
        /// The rate is scaled by 100 and then truncated toward zero by the uint cast. Example:
        /// 0.375 gives 37.5, which becomes 37.
        /// </summary>
        private static void InvalidateAttachRate(iAttachmentUpload _attach,
            eComposeAttachmentVM _attachVM)
        {
            _attachVM.UploadRate = (uint)(_attach.ProcessingRate * 100);
        }

        /// <summary>
        /// Only asks the executor to refresh its send rate. CompleteRate and the attachment rates
        /// change only in the rate event handlers.
        /// </summary>
        private void RefreshProcessingRate()
        {
            if (RdAccount == null)
            {
                return;
            }

            if (Sender == null)
            {
                return;
            }

            Sender.RefreshSendRate();
        }

        private void StartRateRefreshTimer()
        {
            uploadRateRefreshTimer?.Start();
        }

        private void StopRateRefreshTimer()
        {
            uploadRateRefreshTimer?.Stop();
        }

        /// <summary>
        /// Setting the field to null turns later StartRateRefreshTimer and StopRateRefreshTimer
        /// calls into no-ops through their null-conditional calls.
        /// </summary>
        private void DisposeResourceTimer()
        {
            if (uploadRateRefreshTimer != null)
            {
                uploadRateRefreshTimer.Tick -= UploadRateRefreshTimer_Tick;
                uploadRateRefreshTimer.Stop();
                uploadRateRefreshTimer = null;
            }
        }

        private iLogger logger;

        /// <summary>
        /// Created on first use, so logging works in every setter from the constructor onward.
        /// </summary>
        private iLogger Logger
        {
            get
            {
                return logger ?? (logger = LogManager.GetLogger(eUILogType.EMAIL_COMPOSE_CONTROL));
            }
        }

        private iCryptomailSender sender;

        /// <summary>
        /// The control owns the executor. Replacing it or setting it to null detaches events from
        /// the old one and disposes it, and a new non-null executor gets all handlers attached.
        /// </summary>
        private iCryptomailSender Sender
        {
            get
            {
                return sender;
            }
            set
            {
                if ((value != sender))
                {
                    if (sender != null)
                    {
                        UnSubscribeSenderEvents();
                        sender.Dispose();
                        sender = null;
                    }

                    sender = value;

                    if (value != null)
                    {
                        SubscribeSenderEvents();
                    }
                }
            }
        }

        private iEmailAccount emailAccount;

        /// <summary>
        /// Moves the SMTP state subscription from the old account to the new one. Set in the
        /// constructor and cleared on cleanup.
        /// </summary>
        internal iEmailAccount EmailAccount
        {
            get
            {
                return emailAccount;
            }
            private set
            {
                if (value != emailAccount)
                {
                    if (emailAccount != null)
                    {
                        UnSubscribeSMTPStateChange();
                    }

                    emailAccount = value;

                    if (emailAccount != null)
                    {
                        SubscribeSMTPStateChange();
                    }
                }
            }
        }

        private iRDAccount rdAccount;

        /// <summary>
        /// UnSubscribeRDAccountStateChange runs before the field is reassigned, so it detaches from
        /// the old account. Lock events are attached only when the new account has an ExtraLock.
        /// </summary>
        internal iRDAccount RdAccount
        {
            get
            {
                return rdAccount;
            }
            private set
            {
                if (value != rdAccount)
                {
                    if (rdAccount != null)
                    {
                        UnSubscribeRDAccountStateChange();
                    }

                    rdAccount = value;

                    if (rdAccount != null)
                    {
                        rdAccount.StateChanged += RdAccount_StateChanged;

                        if (rdAccount.ExtraLock != null)
                        {
                            rdAccount.ExtraLock.IsLockedChange += ExtraLock_IsLockedChange;
                        }
                    }
                }
            }
        }

        private eComposeControlState state;

        /// <summary>
        /// Every real change is logged and raised with the old and new values, which lets listeners
        /// react to specific transitions.
        /// </summary>
        internal eComposeControlState State
        {
            get
            {
                return state;
            }
            private set
            {
                if (state != value)
                {
                    eComposeControlState oldState = state;
                    state = value;

                    Logger.Info($"State/{State}");

                    OnStateChanged?.Invoke(oldState, state);
                }
            }
        }

        internal bool IsStateEdit
        {
            get
            {
                return State == eComposeControlState.EDIT;
            }
        }

        /// <summary>
        /// Together with EDIT, these are the states from which SendInternal accepts a new send.
        /// </summary>
        internal bool IsStateFail
        {
            get
            {
                return IsCompletingFail || IsLoadDataToExecutorFail || IsCreatingExecutorFail;
            }
        }

        private IMail mail;

        internal IMail Mail
        {
            get
            {
                return mail;
            }
            set
            {
                if (value != mail)
                {
                    mail = value;
                }
            }
        }

        /// <summary>
        /// Binds the RD account for a provider after resetting to EDIT. The same provider succeeds
        /// at once without raising events. For a non-new bundle, a different already-bound provider
        /// is refused. Otherwise the account is looked up, and lock or auth-drop events tell the UI
        /// its current condition.
        /// </summary>
        internal eComposeControlInitClientResult InitClient(string _provider)
        {
            SetEmptyState();

            if (RdAccount != null &&
                RdAccount.ClientId.ServiceId == _provider)
            {
                return eComposeControlInitClientResult.SUCCESS;
            }

            if (!MailItemInfo.BundleTypeIsNew &&
                RdAccount != null &&
                RdAccount.ClientId.ServiceId != null &&
                RdAccount.ClientId.ServiceId != _provider)
            {
                return eComposeControlInitClientResult.FAIl_BY_INVALID_ACCOUNT_ON_REPLY;
            }

            RdAccount = EmailAccount.RDAccounts.Find(_provider);

            if (RdAccount == null)
            {
                return eComposeControlInitClientResult.FAIL_ACCOUNT_NOT_FOUND;
            }

            if (RdAccount.State == eRDState.AUTHORIZED)
            {
                if (RdAccount.ExtraLock.IsLocked)
                {
                    OnRdClientLocked?.Invoke(this, EventArgs.Empty);
                }
            }
            else
            {
                OnRdClientAuthDrop?.Invoke(this, EventArgs.Empty);
            }

            return eComposeControlInitClientResult.SUCCESS;
        }

        /// <summary>
        /// Forwards lock changes of the bound account's extra lock as locked or unlocked events.
        /// </summary>
        private void ExtraLock_IsLockedChange(object sender, RDExtraLockChangeEventArgs e)
        {
            if (RdAccount.ExtraLock.IsLocked)
            {
                OnRdClientLocked?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnRdClientUnLocked?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// An auth drop is reported only when leaving AUTHORIZED, so logging out from any other
        /// state raises nothing.
        /// </summary>
        private void RdAccount_StateChanged(object sender, RDStateChangeEventArgs e)
        {
            switch (e.CurrState)
            {
                case eRDState.AUTHORIZED:
                    OnRdClientAuthComplete?.Invoke(this, EventArgs.Empty);
                    break;
                case eRDState.LOGGED_OUT:
                case eRDState.LOGGING_OUT:
                    if (e.PrevState == eRDState.AUTHORIZED)
                    {
                        OnLostAuth();
                    }

                    break;
            }
        }

        /// <summary>
        /// Only the phone number steps are reset on lost authorization. Other stages keep running
        /// and are only announced through OnRdClientAuthDrop.
        /// </summary>
        private void OnLostAuth()
        {
            if (IsSettingPhoneNumbers || IsWaitSettingPhoneNumbers)
            {
                SetEmptyState();
            }

            OnRdClientAuthDrop?.Invoke(this, EventArgs.Empty);
        }

        private void SubscribeSMTPStateChange()
        {
            if (EmailAccount == null)
            {
                return;
            }

            EmailAccount.SmtpConnectionStateChange += EA_SMTPConnectionStateChange;
        }

        private void UnSubscribeSMTPStateChange()
        {
            if (EmailAccount != null)
            {
                EmailAccount.SmtpConnectionStateChange -= EA_SMTPConnectionStateChange;
            }
        }

        /// <summary>
        /// Raised from the State setter with the previous and new state.
        /// </summary>
        public event StateChangedHandler OnStateChanged;

        public event LoadingStageChangedHandler OnLoadingStageChanged;

        public event eCompleteUploadRateChangedHandle OnCompleteRateChanged;

        /// <summary>
        /// Raised after an attachment view model's state or upload rate was updated from executor
        /// events.
        /// </summary>
        public event Action<eComposeAttachmentVM> OnAttachmentStateUpdate;
        public event EventHandler OnRdClientAuthComplete;

        public event EventHandler OnRdClientAuthDrop;

        public event EventHandler OnRdClientLocked;

        public event EventHandler OnRdClientUnLocked;

        public event EventHandler OnLinkObtained;

        /// <summary>
        /// Set to local time only when the email reaches EMAIL_SENT. It keeps its default value
        /// before that.
        /// </summary>
        internal DateTime SentDate { get; private set; }


        private iStealthLink obtainedLink;

        internal iStealthLink ObtainedLink
        {
            get
            {
                return obtainedLink;
            }
            private set
            {
                if (value != null && !value.Equals(obtainedLink))
                {
                    obtainedLink = value;
                    Logger.Info($"ObtainedLink:{obtainedLink}");
                    OnLinkObtained?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The email account is found by the mail's account address, and assigning it subscribes to
        /// SMTP state. RdAccount stays null until InitClient is called.
        /// </summary>
        internal eEmailComposeControl(eMailItemInfo _mailItemInfo) : base(_mailItemInfo)
        {
            EmailAccount = eClientManager.Instance().Client.EmailAccounts.Find(MailItemInfo.AccountAddress);

            InitResourceUploadRateRefreshTimer();
        }

        /// <summary>
        /// First resets and releases the executor. Then it unregisters from the manager and
        /// detaches both accounts and the timer before base cleanup.
        /// </summary>
        protected override void CleanUpManagedResources()
        {
            SetEmptyState();

            eEmailComposeControlManager.GetInstance().RemoveControl(this);
            DiposeRdAccount();
            DiposeEmailAccount();
            DisposeResourceTimer();

            base.CleanUpManagedResources();
        }

        /// <summary>
        /// The common reset used before a send, on cancel and on cleanup. It clears sender data,
        /// releases the executor and sets State to EDIT.
        /// </summary>
        private void SetEmptyState()
        {
            ClearSenderDataAndRelease();
            State = eComposeControlState.EDIT;
        }

        /// <summary>
        /// Empties all recipient and attachment tracking. Attachment view models are reset first
        /// because they are still referenced by uiDataContainer.
        /// </summary>
        private void ClearSenderData()
        {
            ClearAttachmentsStates();

            Attachments.Clear();
            Recipiens.Clear();

            ProcessingResolvingRecipiens.Clear();
            ProcessingSettingPhoneRecipiens.Clear();
            ExternalRecipiens.Clear();
        }

        private void ClearLoadingStateAndFailReason()
        {
            LoadingState = eComposeControlLoadingStage.NONE;
            LoadDataFailReason = eComposeSendFail.NONE;
        }

        private void DiposeRdAccount()
        {
            if (RdAccount == null)
            {
                return;
            }

            UnSubscribeRDAccountStateChange();

            RdAccount = null;
        }

        /// <summary>
        /// An account waiting for or checking a redirect URL token is logged out. Other connection
        /// states are left as they are before the reference is dropped.
        /// </summary>
        private void DiposeEmailAccount()
        {
            if (EmailAccount == null)
            {
                return;
            }

            UnSubscribeSMTPStateChange();

            switch (emailAccount.SenderState)
            {
                case eEmailConnectionState.WAIT_FOR_REDIRECT_URL_WITH_TOKEN:
                case eEmailConnectionState.CHECKING_REDIRECT_URL_WITH_TOKEN:
                    emailAccount.SenderLogout();
                    break;
            }


            EmailAccount = null;
        }

        /// <summary>
        /// Requires RdAccount to be non-null. Both callers check this first.
        /// </summary>
        private void UnSubscribeRDAccountStateChange()
        {
            RdAccount.StateChanged -= RdAccount_StateChanged;
            if (RdAccount.ExtraLock != null)
            {
                RdAccount.ExtraLock.IsLockedChange -= ExtraLock_IsLockedChange;
            }
        }
    }
}
