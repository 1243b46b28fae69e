/*
 * Runs one email compose session: it gathers subject, recipients, attachments, restrictions and
 * recall time into an eMailItem, requests the body HTML from the editor browser, then hands off to
 * an eEmailComposeControl that sends and reports back through events. Those events are mapped onto
 * this class's State, which gates user actions and picks the progress text, while
 * CompleteFailReason picks the localized error text. Sending runs OnRequestSend, then
 * Browser_OnInputedBodyContentGot, then OnSuccessfullyGotInputedBodyContentBeforeSend, which calls
 * RequestSend so the control pulls the mail through the IMail getters. The constructor fills the
 * property grid before recipients and sets CurrentService last, since its setter initializes the
 * control's client.
 */
using DesktopApp.CEF.Compose;
using DesktopApp.Commands;
using DesktopApp.Enums;
using DesktopApp.Extensions;
using DesktopApp.Interfaces;
using DesktopApp.Navigation;
using DesktopApp.Properties;
using DesktopApp.Services.Singleton;
using DesktopApp.Services.Transient;
using DesktopApp.Structs;
using DesktopApp.UI.Localization;
using DesktopApp.Utils;
using DesktopApp.Utils.DI;
using DesktopApp.ViewControls.ComposeControl;
using DesktopApp.ViewModels.EmailComposing.Tabs;
using DesktopApp.ViewModels.RD.Authorization;
using DesktopApp.Views;
using DesktopApp.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using xClientInterfaces;
using DesktopApp.Constants;
namespace DesktopApp.ViewModels.EmailComposing
{
    internal class eComposeEmailVM : eSecureMailVMBase, IMail, IDisposable, IComposeDraggable, IEmailSender, IProcess
    {
        #region private Properties/Services/Fields
        public ObservableCollection<eComposeEmailErrorVM> CompleteErrors { get; } = new ObservableCollection<eComposeEmailErrorVM>();
        /// <summary>
        /// Snapshot of the mail being sent. InflateUIDataContainerExceptBody replaces it with a new
        /// instance on every send attempt, its HTMLBody is filled only later, once the browser has
        /// returned the body, and the compose control reads this same instance through TryGetData.
        /// </summary>
        private eMailItem controlUIDataContainer = new eMailItem();
        private ILocalizationService localizator;
        private const long ATTACHMENT_SIZE_MIN = 1;
        /// <summary>
        /// The bounds are inclusive and in bytes: 104857600 is 100 × 1024 × 1024, and the minimum
        /// of 1 turns away empty files.
        /// </summary>
        private const long ATTACHMENT_SIZE_MAX = 104857600;
        /// <summary>
        /// OnRequestDragDrop searches this list after appending one more ";", so every entry, the
        /// last one included, ends in a semicolon and can be matched as a whole pattern such as
        /// "*.PNG;".
        /// </summary>
        private const string SUPPORTED_EMBEDDED_IMAGES = "*.BMP; *.DIB; *.JPG; *.JPEG; *.JFIF; *.JXR; *.HDP; *.WDP; *.GIF; *.TIF; *.TIFF; *.PNG; *.ICO";
        private ComposeEmailPopOutWindow popOutWindow;
        /// <summary>
        /// Ring of inputs for Tab navigation, filled as To, Subject, then the browser once one
        /// exists; OnUserTabAction walks it and wraps around at both ends.
        /// </summary>
        private LinkedList<IFocusable> focusablesInputs;
        protected eMailItemInfo mailInfo;
        private eAppLockedVM lockedVM;
        /// <summary>
        /// Last HTML the browser reported while editing. It seeds a browser passed to SetBrowser,
        /// is returned by TryGetHTMLBody and is cleared during cleanup.
        /// </summary>
        private string body;
        /// <summary>
        /// Service that was current before the last CurrentService assignment;
        /// OnAuthorizationCanceled switches back to it when authorizing the newly chosen service
        /// fails.
        /// </summary>
        private eSelectableEmailServiceVM previousService;
        /// <summary>
        /// Set by Discard and after a successful send. OnControlDiscarded only closes the page when
        /// it is set, and GoBackExecute then skips the draft-removal prompt.
        /// </summary>
        private bool isRequestDiscarding;
        /// <summary>
        /// Scope of the OAuth sign-in in progress. Keeping it in a field lets cancelling the send,
        /// a failed sign-in and cleanup dispose it while the awaited call is still pending.
        /// </summary>
        private IDisposable oauthAuthScope;
        #endregion

		#region Request event execute
		/// <summary>
		/// First step of sending, allowed only from EDIT or COMPLETING_FAIL so a retry after a
		/// failure works but a second click during sending does nothing. The body is not read here:
		/// the method ends by asking the browser for it, and the reply arrives asynchronously in
		/// Browser_OnInputedBodyContentGot.
		/// </summary>
		private void OnRequestSend()
        {
            if (State != eComposeVMState.EDIT && State != eComposeVMState.COMPLETING_FAIL)
                return;
            ClearUIFails();

            // Returning to EDIT before validating means a failed check leaves the page editable
            // with just a fail reason shown, and OnStateChanged hides any progress from the
            // previous attempt.
            State = eComposeVMState.EDIT;
            if (!ValidateRecallDateSet())
                return;
            InflateUIDataContainerExceptBody();
            if (!ValidateUIDataExceptBody())
                return;

            // The state has to be set before the request, because Browser_OnInputedBodyContentGot
            // drops any reply that arrives in another state; through OnStateChanged it also shows
            // the preparing progress.
            State = eComposeVMState.WATING_BROWSER_DATA_BEFORE_COMPLETE;
            Browser.TryGetInputedBodyContent();
        }
        /// <summary>
        /// Checks anything only when scheduled recall is switched on. InvalidateRecallTime is
        /// called before IsSet is read, and a recall with no time set stops the send with
        /// FAIL_RECALL_DATETIME_NOT_SET.
        /// </summary>
        private bool ValidateRecallDateSet()
        {
            if (RecallPage.UseScheduledRecall)
            {
                RecallPage.InvalidateRecallTime();
                if (!RecallPage.IsSet)
                {
                    CompleteFailReason = eUIComposeCompleteFailReason.FAIL_RECALL_DATETIME_NOT_SET;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Compares the character count of the wrapped body, so the 39 characters added by
        /// FormatSendableBody count against eConstants.CRYPTO_SENDER_HTML_LIMIT_MAX as well.
        /// </summary>
        private bool IsUIDataContainerBodyAllowSizeLimit()
        {
            return controlUIDataContainer.HTMLBody.Length <= eConstants.CRYPTO_SENDER_HTML_LIMIT_MAX;
        }
        /// <summary>
        /// Resets every resolved recipient's check mark to NONE and clears the fail reason; the
        /// CompleteFailReason setter clears the displayed text along with it.
        /// </summary>
        private void ClearUIFails()
        {
            InvalidateRecipientsFailsReasons(true);
            CompleteFailReason = eUIComposeCompleteFailReason.NONE;
        }
        /// <summary>
        /// Runs after InflateUIDataContainerExceptBody, whose TryGetRecipients has already called
        /// ResolveRecipients on each field, so text still left in any To, BCC or CC input did not
        /// become a resolved recipient and blocks the send. The empty check then reads the freshly
        /// built container rather than the fields.
        /// </summary>
        private bool ValidateUIDataExceptBody()
        {
            if (!string.IsNullOrEmpty(ToProperty.InputText) ||
                !string.IsNullOrEmpty(BCCProperty.InputText) ||
                !string.IsNullOrEmpty(CCProperty.InputText))
            {
                CompleteFailReason = eUIComposeCompleteFailReason.FAIL_RETRIEVE_RECIPIENTS__EXISTING_NOT_RESOLVED;
                return false;
            }
            if (controlUIDataContainer.Recipients.IsEmpty())
            {
                CompleteFailReason = eUIComposeCompleteFailReason.EMPTY_RECIPIENTS;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a new container each time, so a body or recall time from an earlier attempt is
        /// not carried over. The recall fields are copied only when recall is both switched on and
        /// set; the three getters it calls return true in every path here.
        /// </summary>
        private bool InflateUIDataContainerExceptBody()
        {
            if (!TryGetSubject(out string subject))
                return false;
            if (!TryGetAttachments(out List<eComposeAttachmentVM> attachments))
                return false;
            if (!TryGetRecipients(out eRecipientContainer recipients))
                return false;

            controlUIDataContainer = new eMailItem()
            {
                Recipients = recipients,
                Subject = subject,
                Restrictions = RestrictionsPage.GetRestrictions(),
                Attachments = attachments
            };

            if (RecallPage.UseScheduledRecall && RecallPage.IsSet)
            {
                controlUIDataContainer.UseScheduledRecallTime = RecallPage.UseScheduledRecall;
                controlUIDataContainer.ScheduledRecallTime = RecallPage.GetRecallTime();
            }
            return true;
        }

        /// <summary>
        /// Wraps the editor fragment in a full document, for example "&lt;p&gt;Hi&lt;/p&gt;"
        /// becomes
        /// "&lt;html&gt;&lt;head&gt;&lt;/head&gt;&lt;body&gt;&lt;p&gt;Hi&lt;/p&gt;&lt;/body&gt;&lt;/html&gt;",
        /// which adds 25 characters in front and 14 behind.
        /// </summary>
        private static string FormatSendableBody(string _body)
        {
            return string.Format("<html><head></head><body>{0}</body></html>", _body);
        }
        #endregion
        #region Navigator

        /// <summary>
        /// Decides by numeric range, so this depends on the declaration order of eComposeVMState:
        /// states from WATING_BROWSER_DATA_BEFORE_COMPLETE to COMPLETING and from
        /// SETTING_SENDER_AUTH_TOKEN to WAIT_SENDER_AUTH_TOKEN, bounds included, show progress, and
        /// every other state hides it. Reordering the enum changes which states show progress.
        /// </summary>
        private void OnStateChanged(eComposeVMState _oldState, eComposeVMState _newState)
        {
            if ((_newState >= eComposeVMState.WATING_BROWSER_DATA_BEFORE_COMPLETE && _newState <= eComposeVMState.COMPLETING) ||
                _newState >= eComposeVMState.SETTING_SENDER_AUTH_TOKEN && _newState <= eComposeVMState.WAIT_SENDER_AUTH_TOKEN)
            {
                ShowProgress();
                return;
            }
            UnsetProgressValue();
        }
        #endregion
        #region #1 composing request from control

        /// <summary>
        /// ToList copies the collection, so attachments added or removed after this call do not
        /// change the returned list, though the attachment view models themselves are shared.
        /// </summary>
        public bool TryGetAttachments(out List<eComposeAttachmentVM> _attachments)
        {
            _attachments = Attachments.ToList();
            return true;
        }
        /// <summary>
        /// Hands out the live container rather than a copy; its HTMLBody is only filled once
        /// OnSuccessfullyGotInputedBodyContentBeforeSend has run.
        /// </summary>
        public bool TryGetData(out eMailItem _mailItem)
        {
            _mailItem = controlUIDataContainer;
            return true;
        }
        /// <summary>
        /// Returns the raw cached editor HTML, not the wrapped HTMLBody from the container.
        /// </summary>
        public bool TryGetHTMLBody(out string _body)
        {
            _body = body;
            return true;
        }
        /// <summary>
        /// Calls ResolveRecipients on To, BCC and CC in that order, then keeps only the items that
        /// are resolved addresses, each tagged with its field's AddresseeType; unresolved entries
        /// are left out of the result.
        /// </summary>
        public bool TryGetRecipients(out eRecipientContainer _recipients)
        {
            _recipients = new eRecipientContainer();

            List<eComposeMailPropertyAddresseVM> items = new List<eComposeMailPropertyAddresseVM>()
            {
                ToProperty,BCCProperty,CCProperty
            };
            foreach (eComposeMailPropertyAddresseVM item in items)
            {
                item.ResolveRecipients();
                foreach (eComposeMailPropertyAddresseItemVMBase address in item.RecipientsItems)
                {
                    if (address is eComposeMailPropertyResolvedAddresseItemVM r)
                    {
                        _recipients.Add(r.Email, item.AddresseeType);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// New mails get the lock emoji in front of the subject once: "Report" becomes "🔐Report",
        /// while "🔐Report" and a null subject pass through unchanged, so repeated send attempts do
        /// not stack prefixes. IEmailSender.Subject reads the subject through this method as well.
        /// </summary>
        public bool TryGetSubject(out string subject)
        {
            subject = SubjectProperty.SubjectText;
            if (mailInfo.BundleTypeIsNew && subject != null && !subject.StartsWith("🔐"))
            {
                subject = "🔐" + subject;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Makes this view model the IMail source from which the compose control pulls subject,
        /// recipients, attachments, body and the mail item.
        /// </summary>
        private void SetControlMailIterface()
        {
            ComposeControl.Mail = this;
        }

        #region Attach handling

        /// <summary>
        /// Attachments are added only while editing or after a failed send, and never while the
        /// copy restriction is set, which is reported as the fail reason.
        /// </summary>
        private bool CanAddAttachments()
        {
            if (State != eComposeVMState.EDIT && State != eComposeVMState.COMPLETING_FAIL)
                return false;
            if (RestrictionsPage.IsCopyDeny)
            {
                // RestrictionsPage_OnSetRestriction clears this particular reason again once
                // CAN_COPY is set.
                CompleteFailReason = eUIComposeCompleteFailReason.FAIL_ADD_ATTACH_WITHOUT_COPY_RESTRICTION;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses the WinForms file dialog with multiple selection; files are passed on only when the
        /// dialog returns OK.
        /// </summary>
        private void OnRequestAttachFile()
        {
            if (!CanAddAttachments())
                return;
            var openFileDialog = new System.Windows.Forms.OpenFileDialog()
            {
                Multiselect = true
            };
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                OnRequestAddAttachments(openFileDialog.FileNames);
            }
        }
        /// <summary>
        /// Handles each path on its own: a path that cannot be turned into a FileInfo, does not
        /// exist, is out of the size range or is restricted is skipped, and the rest are appended.
        /// Only one message box is shown after the loop, however many files were skipped. Nothing
        /// here looks for a file that is already attached.
        /// </summary>
        private void OnRequestAddAttachments(string[] _filepathes)
        {
            bool hasInvalid = false;
            foreach (var path in _filepathes)
            {
                FileInfo fileInfo = null;
                try
                {
                    fileInfo = new FileInfo(path);
                }
                catch (Exception) 
                {
                    hasInvalid = true;
                    continue; 
                }
                if (!fileInfo.Exists)
                {
                    hasInvalid = true;
                    continue;
                }
                // The attachment is built before validation because the restriction check reads
                // its PathName.
                eComposeAttachmentVM addedAttachment = new eComposeAttachmentVM(path, Path.GetFileName(path), (ulong)fileInfo.Length);
                if (!IsAllowAttachmentSizeLimit(fileInfo.Length) || !IsAllowFileExtLimit(addedAttachment.PathName))
                {
                    hasInvalid = true;
                    continue;
                }
                Attachments.Add(addedAttachment);
            }
            if (hasInvalid)
            {
                eMessageBoxes.ShowInvalidAttachmentsMessage();
            }
        }
        /// <summary>
        /// Inclusive range: 0 bytes is rejected, 104857600 is accepted and 104857601 is rejected.
        /// </summary>
        private static bool IsAllowAttachmentSizeLimit(long _size)
        {
            return ATTACHMENT_SIZE_MIN <= _size && _size <= ATTACHMENT_SIZE_MAX;
        }
        /// <summary>
        /// Receives the attachment's PathName and leaves the decision to FilesHelper.IsRestricted,
        /// allowing the file when that returns false.
        /// </summary>
        private static bool IsAllowFileExtLimit(string _ext)
        {
            return !FilesHelper.IsRestricted(_ext);
        }
        #endregion

        /// <summary>
        /// The order matters: InflateTabLinkedList and the later steps reach ToProperty and
        /// SubjectProperty through GetProperty, which finds nothing until InflatePropertyGrid has
        /// filled the grid. The subject comes from mailInfo after InitMailItemInfo may have
        /// replaced it with the parent's subject. The culture subscription is removed in
        /// CleanUpManagedResources.
        /// </summary>
        private void InitUI()
        {
            InflatePropertyGrid();
            InflateTabLinkedList();
            InitCommands();
            InitMailOptionsPages();
            TextFormatDataContext = new eComposeMailTextFormattingVM(OnRequestAddTagOutsideSelection, OnRequestChangeFontSize, OnRequestAddImage);
            SubjectProperty.SubjectText = mailInfo.Subject;
            IsInline = true;
            localizator = App.GetService<ILocalizationService>();
            localizator.CultureChanged += Instance_CultureChanged;
        }
        /// <summary>
        /// RecallPage and RestrictionsPage are looked up by type in EmailOptionsTabPages, so they
        /// return null until these pages are added. The access page is added first and is therefore
        /// the tab selected at start.
        /// </summary>
        private void InitMailOptionsPages()
        {
            AddEmailOptionsPage(new ComposeAccessPageVM());
            AddEmailOptionsPage(new ComposeRecallPageVM());
            RestrictionsPage.OnSetRestriction += RestrictionsPage_OnSetRestriction;
            RestrictionsPage.OnBeforeUnSetRestriction += RestrictionsPage_OnBeforeUnSetRestriction;
            SelectedEmailOptionsTabPage = EmailOptionsTabPages.First<eMailOptionAbstractPage>();
        }
        /// <summary>
        /// Veto hook: when CAN_COPY is about to be unset while any attachment exists, a message is
        /// shown and Cancel is set, so the change does not happen. It pairs with CanAddAttachments,
        /// which refuses new attachments while IsCopyDeny holds.
        /// </summary>
        private void RestrictionsPage_OnBeforeUnSetRestriction(eRestrictions _restrictions, ref bool Cancel)
        {
            if (_restrictions == eRestrictions.CAN_COPY && Attachments.Any())
            {
                eMessageBoxes.ShowUnableSetAllowCopyDueToAttachmentsWindow();
                Cancel = true;
            }
        }
        /// <summary>
        /// Clears only the fail reason about adding attachments, since setting CAN_COPY resolves
        /// that one; any other fail reason stays on screen.
        /// </summary>
        private void RestrictionsPage_OnSetRestriction(eRestrictions _value)
        {
            if (_value == eRestrictions.CAN_COPY && CompleteFailReason == eUIComposeCompleteFailReason.FAIL_ADD_ATTACH_WITHOUT_COPY_RESTRICTION)
            {
                CompleteFailReason = eUIComposeCompleteFailReason.NONE;
            }
        }

        /// <summary>
        /// Runs ShowProgress again, which reads the resource strings anew, so a progress message
        /// already on screen is refreshed after the culture changes.
        /// </summary>
        private void Instance_CultureChanged(object sender, EventArgs e)
        {
            if (IsCompleteProgressing)
            {
                ShowProgress();
            }
        }

        /// <summary>
        /// The window reference is not cleared, so a later call can reach an already closed window.
        /// </summary>
        internal void ClosePopOutWindow()
        {
            popOutWindow?.Close();
        }
        #region Browser

        /// <summary>
        /// Replaces the editor browser: the previous one is taken out of the Tab ring, unsubscribed
        /// and disposed. The new one gets the cached body and the four event handlers only when
        /// body is not null. CleanUpManagedResources sets body to null before calling this with
        /// null, so that block is skipped and no call is made on a null browser.
        /// </summary>
        internal void SetBrowser(IEditableBrowser _browser)
        {
            if (Browser != null)
            {
                focusablesInputs.Remove(Browser);
                UnSubscribeBrowser();
                Browser.Dispose();
            }
            Browser = _browser;
            if (body != null)
            {
                Browser.SetHTML(body);
                Browser.OnContentChanged += Browser_OnContentChanged;
                Browser.OnPasteLTMaxSize += Browser_OnPasteLTMaxSize;
                Browser.OnInputedBodyContentGot += Browser_OnInputedBodyContentGot;
                Browser.OnFormatFontSizeUpdated += Browser_OnFormatFontSizeUpdated;
            }
            focusablesInputs.AddLast(Browser);
        }
        /// <summary>
        /// Removing a handler that is not attached does nothing, so this can run both on its own in
        /// cleanup and again inside SetBrowser.
        /// </summary>
        private void UnSubscribeBrowser()
        {
            if (Browser != null)
            {
                Browser.OnContentChanged -= Browser_OnContentChanged;
                Browser.OnPasteLTMaxSize -= Browser_OnPasteLTMaxSize;
                Browser.OnInputedBodyContentGot -= Browser_OnInputedBodyContentGot;
                Browser.OnFormatFontSizeUpdated -= Browser_OnFormatFontSizeUpdated;
            }
        }
        /// <summary>
        /// Converts the browser's font size with eFontUtils.FromFontSize and selects the matching
        /// entry; when no entry matches, FirstOrDefault yields null and the selection is cleared.
        /// </summary>
        private void Browser_OnFormatFontSizeUpdated(int _value)
        {
            eComposeMailTextFormattingSizeVM fontSizeVM = TextFormatDataContext.TextFontSizes.FirstOrDefault(i => i.Size == eFontUtils.FromFontSize(_value));
            TextFormatDataContext.SelectedTextFontSize = fontSizeVM;
        }
        /// <summary>
        /// Replies are ignored unless the VM is waiting for them, so a reply that arrives after
        /// OnRequestCancelSending has returned to EDIT is dropped. HUGE_IMAGE and
        /// TOTAL_SIZE_EXCESSED both map to FAIL_TOO_BIG_HTML, and a fail value not listed here
        /// leaves State unchanged.
        /// </summary>
        private void Browser_OnInputedBodyContentGot(object sender, eGetInputedBodyContentArgs e)
        {
            if (State != eComposeVMState.WATING_BROWSER_DATA_BEFORE_COMPLETE)
                return;

            switch (e.FailReason)
            {
                case eGetInputedBodyContentFail.NONE:
                    OnSuccessfullyGotInputedBodyContentBeforeSend(e.Html);
                    break;
                case eGetInputedBodyContentFail.HUGE_IMAGE:
                    CompleteFailReason = eUIComposeCompleteFailReason.FAIL_TOO_BIG_HTML;
                    State = eComposeVMState.COMPLETING_FAIL;
                    break;
                case eGetInputedBodyContentFail.IMAGE_DOWNLOADING:
                    CompleteFailReason = eUIComposeCompleteFailReason.FAIL_BY_PROCESSING_DOWNLOADING_IMAGE;
                    State = eComposeVMState.COMPLETING_FAIL;
                    break;
                case eGetInputedBodyContentFail.TIMEOUT:
                    CompleteFailReason = eUIComposeCompleteFailReason.FAIL_LOADING_DATA;
                    State = eComposeVMState.COMPLETING_FAIL;
                    break;
                case eGetInputedBodyContentFail.TOTAL_SIZE_EXCESSED:
                    CompleteFailReason = eUIComposeCompleteFailReason.FAIL_TOO_BIG_HTML;
                    State = eComposeVMState.COMPLETING_FAIL;
                    break;
            }
        }
        /// <summary>
        /// State returns to EDIT before the size check, so a body that is too large only shows
        /// FAIL_TOO_BIG_HTML and the page stays editable rather than entering COMPLETING_FAIL. Past
        /// the check, RequestSend hands over to the control, whose progress comes back through
        /// ComposeControl_OnStateChanged.
        /// </summary>
        private void OnSuccessfullyGotInputedBodyContentBeforeSend(string _html)
        {
            State = eComposeVMState.EDIT;
            controlUIDataContainer.HTMLBody = FormatSendableBody(_html);
            if (!IsUIDataContainerBodyAllowSizeLimit())
            {
                CompleteFailReason = eUIComposeCompleteFailReason.FAIL_TOO_BIG_HTML;
                return;
            }
            ComposeControl.RequestSend();
        }

        /// <summary>
        /// Shown only while editing, so a paste notice cannot overwrite a fail reason from a send
        /// in progress.
        /// </summary>
        private void Browser_OnPasteLTMaxSize()
        {
            if (State != eComposeVMState.EDIT)
                return;
            CompleteFailReason = eUIComposeCompleteFailReason.FAIL_TOO_BIG_HTML_ON_PASTE;
        }
        /// <summary>
        /// Changes reported in any state other than EDIT are not stored, so body stays as it was
        /// when sending began.
        /// </summary>
        private void Browser_OnContentChanged(string _body)
        {
            if (State != eComposeVMState.EDIT)
                return;
            body = _body;
        }
        #endregion

        /// <summary>
        /// Replies and reply-alls go back to the parent mail's view; every other mail type returns
        /// to the start page.
        /// </summary>
        private void CloseComposingPage()
        {
            if (mailInfo.IsReplyOrReplyAll)
            {
                MainStartWindow.ShowMail(mailInfo.Parent.BundleLink.Value);
                return;
            }
            navigator.ShowPage(new StartPage(), null, true);
        }
        #region inflate props UI 

        /// <summary>
        /// The browser is added only if one is already set; otherwise SetBrowser appends it later,
        /// placing it after Subject either way. Focus starts in the subject field.
        /// </summary>
        private void InflateTabLinkedList()
        {
            focusablesInputs = new LinkedList<IFocusable>();
            focusablesInputs.AddLast(ToProperty);
            focusablesInputs.AddLast(SubjectProperty);
            if (Browser != null)
            {
                focusablesInputs.AddLast(Browser);
            }
            SubjectProperty.IsFocused = true;
        }

        /// <summary>
        /// Send is disabled while IsPasting is true. The casts in RemoveAttach,
        /// ChangeServiceCommand and BrowserTabCommand expect a parameter of that exact type; any
        /// other parameter makes the command throw when it runs.
        /// </summary>
        private void InitCommands()
        {
            SendCommand = new RelayCommand((p) => OnRequestSend(), (p) => !IsPasting);
            DiscardCommand = new RelayCommand((p) => OnRequestDiscard());
            AttachFileCommand = new RelayCommand((p) => OnRequestAttachFile());
            PopOutCommand = new RelayCommand((p) => OnRequestPopOutCommand());
            PopInCommand = new RelayCommand((p) => OnRequestPopInCommand());
            RemoveAttach = new RelayCommand((p) => OnRequestRemoveAttachment((eComposeAttachmentVM)p));
            ChangeServiceCommand = new RelayCommand((p) => OnRequestChangeService((eSelectableEmailServiceVM)p));
            BrowserTabCommand = new RelayCommand((p) => OnBrowserTabDown((bool)p));
            CancelSendingCommand = new RelayCommand((p) => OnRequestCancelSending());
            RemoveErrorCommand = new RelayCommand((p) => OnRequestRemoveError());
        }

        private void OnRequestRemoveError()
        {
            CompleteFailReason = eUIComposeCompleteFailReason.NONE;
        }

        /// <summary>
        /// Does anything only while progress is shown. In the browser wait step only the pending
        /// body request is cancelled, because the control has not started yet; in later steps the
        /// OAuth scope is disposed and the control's completing is cancelled. Both paths end in
        /// EDIT.
        /// </summary>
        private void OnRequestCancelSending()
        {
            if (IsCompleteProgressing)
            {
                if (State == eComposeVMState.WATING_BROWSER_DATA_BEFORE_COMPLETE)
                {
                    Browser.CancelTryGetInputedBodyContent();
                    State = eComposeVMState.EDIT;
                    return;
                }
                DisposeBrowserBasedAuthorizer();
                ComposeControl.CancelCompleting();
                State = eComposeVMState.EDIT;
            }
        }

        /// <summary>
        /// The browser reports Tab presses through this command so that it takes part in the same
        /// focus ring as the other inputs.
        /// </summary>
        private void OnBrowserTabDown(bool _isShift)
        {
            OnUserTabAction(Browser, _isShift);
        }

        /// <summary>
        /// The filter's first entry lists every supported format together, followed by one entry
        /// per format group; PNG is the default extension.
        /// </summary>
        private void OnRequestAddImage(bool _isBrowserFocused)
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog()
            {
                Multiselect = true
            };
            ImageCodecInfo[] infos = ImageCodecInfo.GetImageEncoders();

            string encoderInfo = string.Empty;
            openFileDialog.Filter = "Image files(*.BMP; *.DIB; *.JPG; *.JPEG; *.JFIF; *.JXR; *.HDP; *.WDP; *.GIF; *.TIF; *.TIFF; *.PNG; *.ICO)| *.BMP; *.DIB; *.JPG; *.JPEG; *.JFIF; *.JXR; *.HDP; *.WDP; *.GIF; *.TIF; *.TIFF; *.PNG; *.ICO|BMP Files(*.BMP; *.DIB)| *.BMP; *.DIB|JPEG Files(*.JPG; *.JPEG; *.JFIF)| *.JPG; *.JPEG; *.JFIF|JPEG XR(*.JXR; *.HDP; *.WDP) | *.JXR; *.HDP; *.WDP|GIF Files(*.GIF) | *.GIF|TIFF Files(*.TIF; *.TIFF)| *.TIF; *.TIFF|PNG Files(*.PNG) | *.PNG|ICO Files(*.ICO) | *.ICO";
            openFileDialog.DefaultExt = ".PNG";
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                AddEmbeddedImages(openFileDialog.FileNames, _isBrowserFocused);
            }
        }

        /// <summary>
        /// Stops at the first file that fails, while images already inserted from earlier files
        /// stay in the body. Each file is checked by extension and content through
        /// FilesHelper.IsImageAllow, then by size, optionally converted by eImageUtils.TryProcess,
        /// and inserted as a base64 source. Any exception while reading or inserting is reported as
        /// FAIL_SRC_FILE_INACCESSIBLE.
        /// </summary>
        private void AddEmbeddedImages(string[] _fileNames, bool _isBrowserFocused)
        {
            foreach (var fileName in _fileNames)
            {
                try
                {
                    byte[] data = File.ReadAllBytes(fileName);
                    FileInfo fileInfo = new FileInfo(fileName);
                    string filename = fileInfo.Name;
                    if (!FilesHelper.IsImageAllow(fileInfo.Extension, data))
                    {
                        CompleteFailReason = eUIComposeCompleteFailReason.FAIL_UNSUPPORTED_IMAGE_FORMAT;
                        break;
                    }
                    // The limit is applied to the original file's size on disk, before any
                    // conversion.
                    if (fileInfo.Length > eConstants.CRYPTO_SENDER_IMAGE_MAX_SIZE)
                    {
                        CompleteFailReason = eUIComposeCompleteFailReason.FAIL_TOO_BIG_IMAGE;
                        break;
                    }
                    if (eImageUtils.TryProcess(data, fileInfo.Extension, out byte[] _outData, out string newExtension))
                    {
                        data = _outData;
                        // The name is rebuilt from the base name plus newExtension, so the MIME
                        // type below is looked up for the converted data rather than for the
                        // source file.
                        filename = Path.GetFileNameWithoutExtension(fileName) + newExtension;
                    }
                    Browser.AddEmbeddedeImageFromFile(HTMlUtils.BuildBase64Src(MimeMappingEx.GetMimeMapping(filename), Convert.ToBase64String(data)), _isBrowserFocused);
                    // A successful insert clears an image-size or image-format reason left by an
                    // earlier file, but no other reason.
                    RemoveFailReason(eUIComposeCompleteFailReason.FAIL_TOO_BIG_IMAGE, eUIComposeCompleteFailReason.FAIL_UNSUPPORTED_IMAGE_FORMAT);
                }
                catch (Exception)
                {
                    CompleteFailReason = eUIComposeCompleteFailReason.FAIL_SRC_FILE_INACCESSIBLE;
                    break;
                }
            }
        }
        private void OnRequestChangeFontSize(string _value)
        {
            Browser.ExecCommand("fontSize", true, _value);
        }

        private void OnRequestAddTagOutsideSelection(string _tag)
        {
            Browser.ExecCommand(_tag, true, null);
        }

        /// <summary>
        /// The pop-out window uses this same instance as its DataContext, so the inline view and
        /// the window share one state. Each call creates a new window and overwrites the stored
        /// reference.
        /// </summary>
        private void OnRequestPopOutCommand()
        {
            IsInline = false;
            popOutWindow = new ComposeEmailPopOutWindow()
            {
                DataContext = this
            };
            popOutWindow.Show();
        }

        private void OnRequestPopInCommand()
        {
            ClosePopOutWindow();
            IsInline = true;
        }

        /// <summary>
        /// Shows the CC field and hides the To field's button that would reveal it.
        /// </summary>
        private void ShowCc()
        {
            CCProperty.IsVisible = true;
            ToProperty.IsCCButtonVisible = false;
        }
        private void ShowBcc()
        {
            BCCProperty.IsVisible = true;
            ToProperty.IsBCCButtonVisible = false;
        }
        /// <summary>
        /// Every field is created here, and the To/CC/BCC/Subject accessors find them by Type, so
        /// they return null before this runs. Both flags are false, so CC and BCC start hidden
        /// behind buttons on the To field.
        /// </summary>
        private void InflatePropertyGrid()
        {
            bool isBCCAlwaysShows = false;
            bool isCCAlwaysShows = false;
            ComposeEmailPropertyGrid.Add(new eComposeMailPropertyFromVM());
            ComposeEmailPropertyGrid.Add(new eComposeMailPropertyToVM(ShowCc, ShowBcc, OnRequestGetContacts));
            ComposeEmailPropertyGrid.Add(new eComposeMailPropertyAddresseVM(eComposeMailPropertyType.BCC, OnRequestGetContacts, isBCCAlwaysShows));
            ComposeEmailPropertyGrid.Add(new eComposeMailPropertyAddresseVM(eComposeMailPropertyType.CC, OnRequestGetContacts, isCCAlwaysShows));
            ComposeEmailPropertyGrid.Add(new ComposeMailPropertyVM(eComposeMailPropertyType.SUBJECT, true));
            ToProperty.IsBCCButtonVisible = !isBCCAlwaysShows;
            ToProperty.IsCCButtonVisible = !isCCAlwaysShows;
            ToProperty.OnTabAction = OnUserTabAction;
            SubjectProperty.OnTabAction = OnUserTabAction;

            // For replies or forwards of a parent mail whose restrictions lack CAN_FORWARD, all
            // three recipient fields are locked.
            if (!mailInfo.BundleTypeIsNew && mailInfo.Parent != null && (!mailInfo.Parent.Restrictions.HasFlag(eRestrictions.CAN_FORWARD)))
            {
                ToProperty.IsEditable = false;
                CCProperty.IsEditable = false;
                BCCProperty.IsEditable = false;
            }
        }
        #endregion

        /// <summary>
        /// Moves focus around the ring. With [To, Subject, Browser], Tab from Browser goes to To
        /// and Shift+Tab from To goes to Browser. An input not in the ring is ignored.
        /// </summary>
        private void OnUserTabAction(IFocusable _obj, bool _isShift)
        {
            LinkedListNode<IFocusable> obj = focusablesInputs.Find(_obj);
            if (obj is null)
                return;

            IFocusable deciedFocusProperty = null;
            if (_isShift)
            {
                deciedFocusProperty = obj.Previous?.Value;
                // Reached only at the first node; the fallback wraps around to the last input.
                deciedFocusProperty ??= focusablesInputs.Last.Value;
            }
            else
            {
                deciedFocusProperty = obj.Next?.Value;
                deciedFocusProperty ??= focusablesInputs.First.Value;
            }

            if (deciedFocusProperty != null)
                deciedFocusProperty.Focus();
        }

        /// <summary>
        /// Acts only while waiting for phone numbers: it cancels that wait in the control and
        /// returns to the compose page in EDIT.
        /// </summary>
        private void OnCancelSettingPhoneNumbers()
        {
            if (State != eComposeVMState.WAIT_SET_EXTERNAL_PHONE_NUMBER)
                return;

            ComposeControl.CancelWaitingSetPhoneNumbers();
            State = eComposeVMState.EDIT;
            ShowComposingPage(this);
        }
        /// <summary>
        /// The phone page is switched to PROCESSING only when the control accepts the numbers;
        /// otherwise it stays as it is.
        /// </summary>
        private void OnApplySettingPhoneNumbers(SetPhoneNumberVM _sender,List<eSetPhoneNumberItemVM> _items)
        {
            if(OnRequestSetPhoneNumber(_items))
                _sender.State = eSettingPhoneNumberState.PROCESSING; 
            
        }
        /// <summary>
        /// Needs the control's RdAccount. The external recipients are passed through a HashSet, so
        /// each address appears once on the page.
        /// </summary>
        private void ShowSetExternalUsersPhoneNumberPage()
        {
            if (ComposeControl.RdAccount == null)
                return;
            SetPhoneNumberVM phoneNumbersVM = new SetPhoneNumberVM(OnCancelSettingPhoneNumbers, OnApplySettingPhoneNumbers, ComposeControl.RdAccount.SupportedCountries);
            phoneNumbersVM.InitExternals(new HashSet<string>(ComposeControl.ExternalRecipiens));
            navigator.ShowPage(new SetPhoneNumbersPage(), phoneNumbersVM, false);
        }
        /// <summary>
        /// Pairs each email with the country's PhoneMask followed by the result of
        /// GetNumericSubstring on the entered number, and returns whatever SetPhoneNumbers reports.
        /// </summary>
        private bool OnRequestSetPhoneNumber(List<eSetPhoneNumberItemVM> _items)
        {
            List<Tuple<string, string>> phoneNumbers = new List<Tuple<string, string>>();
            foreach (eSetPhoneNumberItemVM item in _items)
            {
                phoneNumbers.Add(new Tuple<string, string>(item.Email, item.CountryCode.PhoneMask + item.PhoneNumber.GetNumericSubstring()));
            }
            return ComposeControl.SetPhoneNumbers(phoneNumbers);
        }
        /// <summary>
        /// Called by the CompleteFailReason setter on every change and turns the reason into
        /// localized text. FAIL_RESOLVE_RECIPIENTS takes its text from the highest-priority
        /// recipient failure, and reasons without a case here, AN_ERROR_HAS_OCCURED among them, get
        /// the undefined-error text. Some OAuth and sign-in paths write CompleteFailReasonText
        /// directly; that text lasts until the reason changes again.
        /// </summary>
        private void InvalidateFailReason()
        {
            switch (CompleteFailReason)
            {
                case eUIComposeCompleteFailReason.NONE:
                    CompleteFailReasonText = null;
                    break;
                case eUIComposeCompleteFailReason.FAIL_BY_INVALID_ADDRESSEE:
                    CompleteFailReasonText = Resources.ComposeEmailUserCheckFail_EmailInvalid;
                    break;
                case eUIComposeCompleteFailReason.CLIENT_NOT_AUTHORIZED:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_ClientNotAuthorized;
                    break;
                case eUIComposeCompleteFailReason.EMAIL_SENDER_CONNECT_FAIL:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_EMAIL_SENDER_CONNECT_FAIL;
                    break;
                case eUIComposeCompleteFailReason.EMAIL_SENDER_DISCONNECTED:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_EMAIL_SENDER_DISCONNECTED;
                    break;
                case eUIComposeCompleteFailReason.EMAIL_SENDER_FAIL_BY_PERMISSION:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_EMAIL_SENDER_FAIL_BY_PERMISSION;
                    break;
                case eUIComposeCompleteFailReason.FAIL_LOADING_DATA:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FailLoadingData;
                    break;
                case eUIComposeCompleteFailReason.EMPTY_RECIPIENTS:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_EmptyRecipients;
                    break;
                case eUIComposeCompleteFailReason.FAIL_RETRIEVE_RECIPIENTS__EXISTING_NOT_RESOLVED:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FailRetrieveRecipients_Not_Resolved;
                    break;
                case eUIComposeCompleteFailReason.FAIL_RESOLVE_RECIPIENTS:
                    ShowRecipientAddFail();
                    break;
                case eUIComposeCompleteFailReason.FAIL_TOO_BIG_HTML:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_TOO_BIG_HTML;
                    break;
                case eUIComposeCompleteFailReason.FAIL_BY_PROCESSING_DOWNLOADING_IMAGE:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_BY_PROCESSING_DOWNLOADING_IMAGE;
                    break;
                case eUIComposeCompleteFailReason.FAIL_BY_SERVICE_TEMPORARY_INVALID:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_BY_SERVICE_TEMPORARY_INVALID;
                    break;
                case eUIComposeCompleteFailReason.FAIL_BY_SERVICE_RESOURCE_NOT_FOUND:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_BY_SERVICE_RESOURCE_NOT_FOUND;
                    break;
                case eUIComposeCompleteFailReason.FAIL_SRC_FILE_INACCESSIBLE:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_SRC_FILE_INACCESSIBLE;
                    break;
                case eUIComposeCompleteFailReason.FAIL_BY_READ_ONLY_MODE:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_BY_READ_ONLY_MODE;
                    break;
                case eUIComposeCompleteFailReason.FAIL_TO_CREATE_SERVER_RESOURCE:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_TO_CREATE_SERVER_RESOURCE;
                    break;
                case eUIComposeCompleteFailReason.FAIL_TO_CREATE_LOCAL_RESOURCE:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_TO_CREATE_LOCAL_RESOURCE;
                    break;
                case eUIComposeCompleteFailReason.FAIL_TOO_BIG_IMAGE:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_TOO_BIG_IMAGE;
                    break;
                case eUIComposeCompleteFailReason.FAIL_UNSUPPORTED_IMAGE_FORMAT:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_UNSUPPORTED_IMAGE_FORMAT;
                    break;
                case eUIComposeCompleteFailReason.FAIL_RECALL_DATETIME_NOT_SET:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_RECALL_DATETIME_NOT_SET;
                    break;
                case eUIComposeCompleteFailReason.FAIL_ADD_ATTACH_WITHOUT_COPY_RESTRICTION:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_ADD_ATTACH_WITHOUT_COPY_RESTRICTION;
                    break;
                case eUIComposeCompleteFailReason.FAIL_TOO_BIG_HTML_ON_PASTE:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_TOO_BIG_HTML_ON_PASTE;
                    break;
                case eUIComposeCompleteFailReason.FAIL_BY_SET_DELAY_RECALL:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_BY_SET_DELAY_RECALL;
                    break;
                case eUIComposeCompleteFailReason.OAUTH_CANCELED:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_OAUTH_CANCELLED;
                    break;
                case eUIComposeCompleteFailReason.OAUTH_START_FAIL_BY_INVALID_URL:
                    CompleteFailReasonText = Resources.Localization_AnErrorHasOccured;
                    break;
                default:
                    CompleteFailReasonText = Resources.ComposeCompleteFail_FAIL_UndefinedError;
                    break;
            }
        }
        private void ShowRecipientAddFail()
        {
            switch (GetHighestPriorityAddressFail())
            {
                case eUIRecipientCheckFailReason.UNKNOWN_INTERNAL_USER:
                    CompleteFailReasonText = Resources.ComposeEmailUserCheckFail_UnknownInternalUser;
                    break;
                case eUIRecipientCheckFailReason.DISSALOW_AS_EXTERNAL_USER:
                    CompleteFailReasonText = Resources.ComposeEmailUserCheckFail_DissalowAsExternalUser;
                    break;
                case eUIRecipientCheckFailReason.EMAIL_INVALID:
                    CompleteFailReasonText = Resources.ComposeEmailUserCheckFail_EmailInvalid;
                    break;
                case eUIRecipientCheckFailReason.FAIL_BY_SERVICE_TEMPORARY_INVALID:
                    CompleteFailReasonText = Resources.ComposeEmailUserCheckFail_ServiceTemporaryNotValid;
                    break;
                default:
                    CompleteFailReasonText = Resources.ComposeEmailUserCheckFail_AnErrorHasOccured;
                    break;
            }
        }
        /// <summary>
        /// A lower enum value counts as higher priority. The first recipient is always taken, even
        /// with NONE; after that a recipient replaces the current value only when its result is not
        /// NONE and is smaller, or when the current value is NONE. With no recipients the result is
        /// NONE, which falls to the default text.
        /// </summary>
        private eUIRecipientCheckFailReason GetHighestPriorityAddressFail()
        {
            eUIRecipientCheckFailReason highestPriority = eUIRecipientCheckFailReason.NONE;
            foreach (eRecipientData item in ComposeControl.Recipiens)
            {
                if(
                    highestPriority == eUIRecipientCheckFailReason.NONE || 
                    ((item.UserCheckResult != eUIRecipientCheckFailReason.NONE) && 
                    (item.UserCheckResult < highestPriority)))
                    highestPriority = item.UserCheckResult;
            }
            return highestPriority;
        }
        #region Navigator

        /// <summary>
        /// NavigatorPageAware is set before the page is shown, and this instance becomes the page's
        /// DataContext.
        /// </summary>
        private void ShowComposingPage(object a)
        {
            NavigatorPageAware = true;
            navigator.ShowPage(new ComposeEmailPage(), this, true);
        }
        /// <summary>
        /// When there is no earlier service, or it is the one the current account client already
        /// belongs to, there is nothing to fall back to, so the discard prompt is shown. Otherwise
        /// the compose page returns and CurrentService goes back to the earlier service, whose
        /// setter re-initializes the control's client.
        /// </summary>
        private void OnAuthorizationCanceled()
        {
            if (previousService == null || (previousService.Service == ((iClientInfo)ComposeControl.RdAccount).ClientId.ServiceId))
            {
                OnRequestDiscard();
                return;
            }
            ShowComposingPage(this);
            CurrentService = previousService;
        }
        /// <summary>
        /// The callback treats any finish in which the account is not AUTHORIZED as a cancellation.
        /// The last argument passed to ShowPage is true when the active page does not belong to
        /// this VM.
        /// </summary>
        private void ShowAuthorizePage()
        {
            NavigatorPageAware = true;
            RdAccountAuthorizePageEx rdAccAuthPage = new RdAccountAuthorizePageEx();
            eRdAuthorizationExVM rdAuthVM = new eRdAuthorizationExVM(navigator, (p) =>
            {
                if (ComposeControl.RdAccount.State != eRDState.AUTHORIZED)
                    OnAuthorizationCanceled();
            }, ComposeControl.RdAccount);
            navigator.ShowPage(rdAccAuthPage, rdAuthVM, navigator.ActivePage?.DataContext != this);
        }

        #endregion

        /// <summary>
        /// Chooses the progress text for the current State, and for LOADING_DATA by the loading
        /// stage as well. States without a text, WAIT_SET_EXTERNAL_PHONE_NUMBER and unknown loading
        /// stages included, return early and leave the progress text and flag as they were.
        /// </summary>
        private void ShowProgress()
        {
            string resource = null;
            switch (State)
            {
                case eComposeVMState.WAIT_SMTP_CONNECTION:
                    resource = Resources.ComposeProgress_WaitSMTPConnection;
                    break;

                case eComposeVMState.WATING_BROWSER_DATA_BEFORE_COMPLETE:
                case eComposeVMState.PREPARE_UPLOADING:
                    resource = Resources.ComposeProgress_PrepareLoading;
                    break;
                case eComposeVMState.LOADING_RECIPIENTS:
                    resource = Resources.ComposeProgress_ResolvingRecipients;
                    break;
                case eComposeVMState.SETTING_PHONE_NUMBERS:
                    resource = Resources.ComposeProgress_SettingPhoneNumbers;
                    break;
                case eComposeVMState.LOADING_DATA:
                    switch (LoadingDataState)
                    {
                        case eComposeControlLoadingStage.ATTACHMENTS:
                            resource = Resources.ComposeProgress_LoadingAttachments;
                            break;
                        case eComposeControlLoadingStage.CONTENT:
                            resource = Resources.ComposeProgress_LoadingBody;
                            break;
                        case eComposeControlLoadingStage.PREPARE_UPLOADING:
                            resource = Resources.ComposeProgress_PrepareUploading;
                            break;
                        default:
                            return;
                    }
                    break;
                case eComposeVMState.COMPLETING:
                    resource = Resources.ComposeProgress_Comleting;
                    break;
                case eComposeVMState.SETTING_SENDER_AUTH_TOKEN:
                    resource = Resources.Process_CHECKING_USER_AUTH_TOKEN;
                    break;
                case eComposeVMState.WAIT_SENDER_AUTH_TOKEN:
                    resource = Resources.Process_EA_CONNECTING;
                    break;
                case eComposeVMState.WAIT_SET_EXTERNAL_PHONE_NUMBER:
                    return;
                default:
                    return;
            }
            CompleteProgressText = resource;
            IsCompleteProgressing = true;
        }
        /// <summary>
        /// Clears the fail reason only when the current one is among those given: with
        /// FAIL_TOO_BIG_IMAGE current, passing (FAIL_TOO_BIG_IMAGE, FAIL_UNSUPPORTED_IMAGE_FORMAT)
        /// clears it, while EMPTY_RECIPIENTS would stay.
        /// </summary>
        private void RemoveFailReason(params eUIComposeCompleteFailReason[] _reasons)
        {
            foreach (var reason in _reasons)
            {
                if (CompleteFailReason == reason)
                {
                    OnRequestRemoveError();
                    return;
                }
            }
        }
        /// <summary>
        /// When embedded images are wanted, files are split by extension: "a.jpeg" gives "*.JPEG;",
        /// which is found in the list, while "a.jp" gives "*.JP;", which is not, because the
        /// trailing semicolon stops a partial match. A file with no extension gives "*;" and is
        /// attached. Images are inserted whatever the state, whereas attachments must first pass
        /// CanAddAttachments.
        /// </summary>
        public void OnRequestDragDrop(string[] _files,bool _proccessEmbeddeds)
        {
            List<string> files = new List<string>();
            List<string> embeddedFiles = new List<string>();
            string[] embedded = null;
            string[] attached = null;
            if (_proccessEmbeddeds)
            {
                foreach (var file in _files)
                {
                    if ((SUPPORTED_EMBEDDED_IMAGES + ";").IndexOf("*" + Path.GetExtension(file).ToUpper() + ";") != -1)
                    {
                        embeddedFiles.Add(file);
                        continue;
                    }
                    files.Add(file);
                }
                embedded = embeddedFiles.ToArray();
                attached = files.ToArray();
            }
            else
            {
                attached = _files;
            }
            if (embedded != null && embedded.Any())
            {
                AddEmbeddedImages(embedded, true);
            }
            if (attached != null && attached.Any())
            {
                if (!CanAddAttachments())
                    return;
                OnRequestAddAttachments(attached);
            }
        }
        #region OAuth

        /// <summary>
        /// A missing sender login URL cancels the control's completing and reports
        /// OAUTH_START_FAIL_BY_INVALID_URL instead of opening a window.
        /// </summary>
        private void ShowOAuthWindow()
        {
            string loginUrl = ComposeControl.EmailAccount.SenderLoginURL;
            if (string.IsNullOrEmpty(loginUrl))
            {
                ComposeControl.CancelCompleting();
                CompleteFailReason = eUIComposeCompleteFailReason.OAUTH_START_FAIL_BY_INVALID_URL;
                return;
            }
            ShowOAuthWindow(loginUrl);
        }
        /// <summary>
        /// Keeps the scope in oauthAuthScope so that cancelling or cleanup can dispose it while
        /// AuthAsync is pending. ConfigureAwait(true) resumes on the captured UI context. If the VM
        /// was disposed during the wait, the result is not passed on; a null redirect URL is
        /// treated as cancelled or failed.
        /// </summary>
        private async void ShowOAuthWindow(string _url)
        {
            Scoped<IOAuth2Authentificator> scope = App.GetScopedService<IOAuth2Authentificator>();
            oauthAuthScope = scope;
            string redirectUrl = await scope.Value.AuthAsync(_url).ConfigureAwait(true);
            if (!IsDisposedOrDisposing)
            {
                if (redirectUrl != null)
                {
                    ComposeControl.EmailAccount.SenderLoginProcessRedirectURLWithToken(redirectUrl);
                }
                else
                {
                    AuthWebViewCanceledOrFailed();
                    CompleteFailReasonText = Resources.Localization_AnErrorHasOccured;
                }
            }
            scope.Dispose();
        }
        /// <summary>
        /// Ends the sign-in attempt: the OAuth scope is disposed and the control stops completing.
        /// </summary>
        private void AuthWebViewCanceledOrFailed()
        {
            DisposeBrowserBasedAuthorizer();
            ComposeControl.CancelCompleting();
        }
        private void DisposeBrowserBasedAuthorizer()
        {
            // The field is replaced with whatever DisposeSafe returns.
            oauthAuthScope = eDisposeUtils.DisposeSafe(oauthAuthScope);
        }
        #endregion
        /// <summary>
        /// Both pages are found by type on every access, so they are null before
        /// InitMailOptionsPages runs.
        /// </summary>
        internal ComposeRecallPageVM RecallPage => (ComposeRecallPageVM)EmailOptionsTabPages.FirstOrDefault(i => i is ComposeRecallPageVM);
        internal ComposeAccessPageVM RestrictionsPage => (ComposeAccessPageVM)EmailOptionsTabPages.FirstOrDefault(i => i is ComposeAccessPageVM);
        #region ComposeControl 
        /// <summary>
        /// Does nothing when no control is assigned; otherwise it removes the seven handlers that
        /// AttachControlEvents adds.
        /// </summary>
        private void DetachControlEvents()
        {
            if (ComposeControl == null)
                return;

            ComposeControl.OnStateChanged -= ComposeControl_OnStateChanged;
            ComposeControl.OnLoadingStageChanged -= ComposeControl_OnLoadingStateChanged;
            ComposeControl.OnCompleteRateChanged -= ComposeControl_OnCompleteRateChanged;
            ComposeControl.OnRdClientAuthComplete -= ComposeControl_OnRdClientAuthComplete;
            ComposeControl.OnRdClientAuthDrop -= ComposeControl_OnRdClientAuthDrop;
            ComposeControl.OnRdClientLocked -= ComposeControl_OnRdClientLocked;
            ComposeControl.OnRdClientUnLocked -= ComposeControl_OnRdClientUnLocked;
        }

        /// <summary>
        /// Detaching first means a repeated call does not leave each handler subscribed twice.
        /// </summary>
        private void AttachControlEvents()
        {
            if (ComposeControl == null)
                return;

            DetachControlEvents();
            ComposeControl.OnStateChanged += ComposeControl_OnStateChanged;
            ComposeControl.OnLoadingStageChanged += ComposeControl_OnLoadingStateChanged;
            ComposeControl.OnCompleteRateChanged += ComposeControl_OnCompleteRateChanged;
            ComposeControl.OnRdClientAuthComplete += ComposeControl_OnRdClientAuthComplete;
            ComposeControl.OnRdClientAuthDrop += ComposeControl_OnRdClientAuthDrop;
            ComposeControl.OnRdClientLocked += ComposeControl_OnRdClientLocked;
            ComposeControl.OnRdClientUnLocked += ComposeControl_OnRdClientUnLocked;
        }

        private void ComposeControl_OnRdClientUnLocked(object sender, EventArgs e)
        {
            CloseLockedPage();
        }

        private void ComposeControl_OnRdClientLocked(object sender, EventArgs e)
        {
            ComposeControl_OnRdClientLocked();
        }

        private void ComposeControl_OnRdClientAuthDrop(object sender, EventArgs e)
        {
            ShowAuthorizePage();
        }

        /// <summary>
        /// previousService is updated only while editing, so the rollback target in
        /// OnAuthorizationCanceled is the last service that authorized outside a send.
        /// </summary>
        private void ComposeControl_OnRdClientAuthComplete(object sender, EventArgs e)
        {
            ShowComposingPage(this);
            if (State == eComposeVMState.EDIT)
            {
                previousService = CurrentService;
            }
        }
        /// <summary>
        /// Shows the locked overlay on the main navigator and keeps its view model so cleanup can
        /// tell whether the overlay is still open.
        /// </summary>
        private void ComposeControl_OnRdClientLocked()
        {
            lockedVM = new eAppLockedVM(ComposeControl.RdAccount);
            MainStartWindow.Navigator.ShowAdornerPage(new AppLockedPage(), lockedVM);
        }
        private void CloseLockedPage()
        {
            lockedVM = null;
            MainStartWindow.Navigator.ShowAdornerPage(null, null);
        }
        /// <summary>
        /// Scales the control's rate by 100 and truncates it, for example 0.456 becomes 45. Updates
        /// arrive only while progress is shown, and the TotalCompleteRate setter ignores values
        /// that would move the bar back.
        /// </summary>
        private void ComposeControl_OnCompleteRateChanged(float _rate)
        {
            if (!IsCompleteProgressing)
                return;

            TotalCompleteRate = (uint)(_rate * 100.0f);
            ShowProgress();
        }
        /// <summary>
        /// The stage is always stored, but the progress text is refreshed only while the control is
        /// in LOADING_CRYPTO_DATA and the stage is not NONE.
        /// </summary>
        private void ComposeControl_OnLoadingStateChanged(eComposeControlLoadingStage _stage)
        {
            LoadingDataState = _stage;
            if (LoadingDataState != eComposeControlLoadingStage.NONE && ComposeControl.State == eComposeControlState.LOADING_CRYPTO_DATA)
            {
                ShowProgress();
            }
        }

        /// <summary>
        /// Maps control states onto VM reactions; a state without a case here leaves the VM
        /// unchanged.
        /// </summary>
        private void ComposeControl_OnStateChanged(eComposeControlState _oldState, eComposeControlState _newState)
        {
            switch (_newState)
            {
                case eComposeControlState.EDIT:
                    OnControlStateEdit();
                    break;
                case eComposeControlState.LOADING_CRYPTO_DATA:
                    OnControlLoadingData(_oldState);
                    break;
                case eComposeControlState.COMPLETING_FAIL:
                    OnControlCompletingFail();
                    break;
                case eComposeControlState.LOAD_DATA_TO_EXECUTOR_FAIL:
                    OnControlLoadingDataFail();
                    break;
                case eComposeControlState.EMAIL_SENDING:
                    OnControlEmailSending();
                    break;
                case eComposeControlState.EMAIL_SENT:
                    OnControlEmailSent();
                    break;
                case eComposeControlState.DISCARDED:
                    OnControlDiscarded();
                    break;
                case eComposeControlState.WAIT_SET_EXTERNAL_PHONE_NUMBER:
                    OnControlWaitSetExternalPhoneNumber();
                    break;
                case eComposeControlState.SETTING_PHONE_NUMBERS:
                    OnControlSettingPhoneNumbers();
                    break;
                case eComposeControlState.LOADING_RECIPIENTS:
                    OnControlStateLoadingRecipients();
                    break;
                case eComposeControlState.WAIT_SMTP_CONNECTION:
                    OnControlSMTPConnecting();
                    break;
                case eComposeControlState.WAIT_EXECUTOR_LOADING:
                    OnControlWaitExecutorLoading();
                    break;
                case eComposeControlState.CREATING_EXECUTOR_FAIL:
                    OnControlCreatingExecutorFail();
                    break;
                case eComposeControlState.WAIT_SENDER_AUTH_TOKEN:
                    OnControlWaitSenderAuthToken();
                    break;
                case eComposeControlState.SETTING_SENDER_AUTH_TOKEN:
                    OnControlSettingSenderAuthToken();
                    break;
            }
        }

        private void OnControlSettingSenderAuthToken()
        {
            State = eComposeVMState.SETTING_SENDER_AUTH_TOKEN;
        }

        /// <summary>
        /// A wait request that arrives while a token is being set is handled as a failed sign-in:
        /// the account's failure reason is shown after the cannot-send text and completing is
        /// cancelled. Otherwise the OAuth window is opened.
        /// </summary>
        private void OnControlWaitSenderAuthToken()
        {
            if (State == eComposeVMState.SETTING_SENDER_AUTH_TOKEN)
            {
                CompleteFailReasonText = $"{Resources.Err_CannotSendEmail} {ComposeControl.EmailAccount.SenderFailLoginReason.GetResource()}";
                ComposeControl.CancelCompleting();
                return;
            }
            State = eComposeVMState.WAIT_SENDER_AUTH_TOKEN;
            ShowOAuthWindow();
        }

        private void OnControlStateEdit()
        {
        }
        /// <summary>
        /// Handled the same way as a failed data load, so the reason comes from LoadDataFailReason.
        /// </summary>
        private void OnControlCreatingExecutorFail()
        {
            OnControlLoadingDataFail();
        }

        private void OnControlWaitExecutorLoading()
        {
            State = eComposeVMState.PREPARE_UPLOADING;
        }
        private void OnControlSMTPConnecting()
        {
            State = eComposeVMState.WAIT_SMTP_CONNECTION;
        }
        private void OnControlStateLoadingRecipients()
        {
            State = eComposeVMState.LOADING_RECIPIENTS;
        }

        private void OnControlSettingPhoneNumbers()
        {
            State = eComposeVMState.SETTING_PHONE_NUMBERS;
        }
        /// <summary>
        /// Ignored when the VM already waits. Coming from SETTING_PHONE_NUMBERS, the phone page
        /// that is already open is refreshed with the external recipients and their fail reasons
        /// and set back to NONE; otherwise a new page opens. If the active page is not the phone
        /// page, the method returns before State changes, so State stays SETTING_PHONE_NUMBERS.
        /// </summary>
        private void OnControlWaitSetExternalPhoneNumber()
        {
            if (State == eComposeVMState.WAIT_SET_EXTERNAL_PHONE_NUMBER)
                return;
            UnsetProgressValue();
            if (State == eComposeVMState.SETTING_PHONE_NUMBERS)
            {
                if (navigator.ActivePage.DataContext is not SetPhoneNumberVM phoneNumber)
                    return;

                phoneNumber.InitExternals(new HashSet<string>(ComposeControl.ExternalRecipiens));
                phoneNumber.InitFailReasons(ComposeControl.Recipiens);
                phoneNumber.State = eSettingPhoneNumberState.NONE;
            }
            else
            {
                ShowSetExternalUsersPhoneNumberPage();
            }
            State = eComposeVMState.WAIT_SET_EXTERNAL_PHONE_NUMBER;
        }
        private void UnsetProgressValue()
        {
            IsCompleteProgressing = false;
        }
        /// <summary>
        /// Closes only when this VM asked for the discard; a discard that comes from the control
        /// alone leaves the page open.
        /// </summary>
        private void OnControlDiscarded()
        {
            if (isRequestDiscarding)
            {
                CloseComposing();
            }
        }

        /// <summary>
        /// Goes back when navigation allows, which the GoBackExecute override lets through without
        /// a prompt because callers set isRequestDiscarding first; otherwise the VM is disposed in
        /// place.
        /// </summary>
        private void CloseComposing()
        {
            if (CanGoBack)
            {
                GoBackExecute(this);
                return;
            }
            Dispose();
        }

        /// <summary>
        /// Result feeds IEmailSender.SendState. The discard flag is set before closing so that no
        /// draft-removal prompt appears after a successful send.
        /// </summary>
        private void OnControlEmailSent()
        {
            Result = true;
            isRequestDiscarding = true;
            CloseComposing();
        }

        private void OnControlEmailSending()
        {
            State = eComposeVMState.COMPLETING;
        }

        /// <summary>
        /// Connection, authorization, loading and recall failures are translated by eMarshaller,
        /// and any other reason becomes AN_ERROR_HAS_OCCURED. For recipient failures the
        /// per-recipient marks are copied first, so the fields show which addresses failed.
        /// Progress is hidden before State moves to COMPLETING_FAIL.
        /// </summary>
        private void OnControlLoadingDataFail()
        {
            eComposeSendFail reason = ComposeControl.LoadDataFailReason;
            switch (reason)
            {
                case eComposeSendFail.EMAIL_SENDER_CONNECT_FAIL:
                case eComposeSendFail.EMAIL_SENDER_DISCONNECTED:
                case eComposeSendFail.CLIENT_NOT_AUTHORIZED:
                case eComposeSendFail.FAIL_LOADING_DATA:
                case eComposeSendFail.FAIL_BY_SET_DELAY_RECALL:
                    CompleteFailReason = eMarshaller.ToUIComposeCompleteFailReason(ComposeControl.LoadDataFailReason);
                    break;
                case eComposeSendFail.FAIL_RESOLVE_RECIPIENTS:
                    InvalidateRecipientsFailsReasons(false);
                    CompleteFailReason = eUIComposeCompleteFailReason.FAIL_RESOLVE_RECIPIENTS;
                    break;
                default:
                    CompleteFailReason = eUIComposeCompleteFailReason.AN_ERROR_HAS_OCCURED;
                    break;
            }
            UnsetProgressValue();
            State = eComposeVMState.COMPLETING_FAIL;
        }

        /// <summary>
        /// With _setDefault true, every resolved recipient's mark is reset to NONE. With false,
        /// each mark is copied from the control's data for that email, and a recipient the control
        /// does not know keeps its previous mark.
        /// </summary>
        private void InvalidateRecipientsFailsReasons(bool _setDefault)
        {
            List<eComposeMailPropertyAddresseVM> items = new List<eComposeMailPropertyAddresseVM>()
            {
                ToProperty,BCCProperty,CCProperty
            };
            foreach (eComposeMailPropertyAddresseVM item in items)
            {
                foreach (eComposeMailPropertyAddresseItemVMBase address in item.RecipientsItems)
                {
                    if (address is eComposeMailPropertyResolvedAddresseItemVM r)
                    {
                        if (_setDefault)
                        {
                            r.CheckFail = eUIRecipientCheckFailReason.NONE;
                        }
                        else
                        {
                            eRecipientData recipient = ComposeControl.GetRecipient(r.Email);
                            if (recipient != null)
                                r.CheckFail = recipient.UserCheckResult;
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// The reason comes from LoadDataFailReason here too, but every value goes straight through
        /// eMarshaller, with no special case for recipients.
        /// </summary>
        private void OnControlCompletingFail()
        {
            CompleteFailReason = eMarshaller.ToUIComposeCompleteFailReason(ComposeControl.LoadDataFailReason);
            UnsetProgressValue();
            State = eComposeVMState.COMPLETING_FAIL;
        }

        /// <summary>
        /// Reacts only when loading follows phone-number setting or recipient loading. After phone
        /// numbers the compose page is shown again, since the phone page was the active one.
        /// </summary>
        private void OnControlLoadingData(eComposeControlState _oldState)
        {
            if (_oldState != eComposeControlState.SETTING_PHONE_NUMBERS && _oldState != eComposeControlState.LOADING_RECIPIENTS)
                return;
            if (_oldState == eComposeControlState.SETTING_PHONE_NUMBERS)
            {
                ShowComposingPage(this);
            }
            State = eComposeVMState.LOADING_DATA;
        }
        #endregion
        #region Props

        internal eEmailComposeControl ComposeControl { get; private set; }
        #endregion

        internal bool NavigatorPageAware { get; private set; }

        #region IEmailSender
        /// <summary>
        /// Reports Success only after OnControlEmailSent set Result; a failed, cancelled or
        /// discarded compose still reports InProcess.
        /// </summary>
        SendStateEnum IEmailSender.SendState
        { get { return Result ? SendStateEnum.Success : SendStateEnum.InProcess; }}
        iStealthLink IEmailSender.ObtainedLink => ComposeControl.ObtainedLink;
        /// <summary>
        /// ComposeControl.Mail is this VM, set in SetControlMailIterface, so the subject carries
        /// the lock prefix for new mails.
        /// </summary>
        string IEmailSender.Subject { get { 
                ComposeControl.Mail.TryGetSubject(out var s);
                return s; } }
        DateTime IEmailSender.SentDate => ComposeControl.SentDate;

        /// <summary>
        /// Returns null, not an empty sequence, so callers have to handle null.
        /// </summary>
        IEnumerable<iCryptomailAddress> IEmailSender.FailedRecipients => null;
        #endregion

        #region Public commands

        public ObservableCollection<ComposeMailPropertyVM> ComposeEmailPropertyGrid { get; } = new ObservableCollection<ComposeMailPropertyVM>();
        public ObservableCollection<eComposeAttachmentVM> Attachments { get; } = new ObservableCollection<eComposeAttachmentVM>();

        #endregion
        #region .ctor
        /// <summary>
        /// The order matters: InitMailItemInfo fills the account address and provider before
        /// EmailAccount is looked up, and that First throws if no account matches. The control must
        /// exist before InitUI and InitUIMailProperties, which need the grid that InitUI fills, and
        /// CurrentService comes last because its setter calls ComposeControl.InitClient.
        /// </summary>
        public eComposeEmailVM(INavigator _navigator, eMailItemInfo _mailInfo, Action<object> _goBack) :
            base(_navigator, _goBack)
        {
            Logger.Info($".ctor (from:<{_mailInfo.AccountAddress}>, service:<{_mailInfo.Provider}>, subject:'{_mailInfo.Subject}')");
            Type = _mailInfo.BundleType;
            mailInfo = _mailInfo;
            InitMailItemInfo();
            EmailAccount = GetMainVM().EmailAccounts.First(i => i.Email == mailInfo.AccountAddress);
            InitComposeControl();
            InitUI();
            InitUIMailProperties();
            CurrentService = GetService(mailInfo.Provider);
        }

        /// <summary>
        /// First throws when the account has no service with that name.
        /// </summary>
        private eSelectableEmailServiceVM GetService(string _service)
        {
            return EmailAccount.Services.First(i => i.Service == _service);
        }

        /// <summary>
        /// A reply that has no body of its own but whose parent has one passes the parent to
        /// ToComposeHTML. Reply addresses the parent's sender, or the parent's To addresses when we
        /// sent the parent; reply-all adds the sender plus the parent's To and CC. In both cases
        /// our own address is left out. Explicit recipients from mailInfo are added afterwards and
        /// reveal the CC and BCC fields they fill.
        /// </summary>
        private void InitUIMailProperties()
        {
            eMailItemInfo invoker = null;
            if (mailInfo.IsReplyOrReplyAll && mailInfo.Body == null && mailInfo.Parent.Body != null)
            {
                invoker = mailInfo.Parent;
            }
            body = mailInfo.Body.ToComposeHTML(invoker);
            // The browser is usually not set yet at construction; SetBrowser later seeds it from
            // body.
            Browser?.SetHTML(body);
            switch (mailInfo.BundleType)
            {
                case eMailType.REPLY:
                    if (mailInfo.Parent.Sender != EmailAccount.Email)
                    {
                        ToProperty.AddRecipientToResolved(mailInfo.Parent.Sender);
                    }
                    else
                    {
                        foreach (string addr in mailInfo.Parent.Recipients.To.Concat(mailInfo.Parent.Recipients.To))
                        {
                            if (addr != EmailAccount.Email)
                            {
                                ToProperty.AddRecipientToResolved(addr);
                            }
                        }
                    }
                    break;
                case eMailType.REPLY_ALL:
                    if (mailInfo.Parent.Sender != EmailAccount.Email)
                    {
                        ToProperty.AddRecipientToResolved(mailInfo.Parent.Sender);
                    }
                    foreach (string addr in mailInfo.Parent.Recipients.To.Concat(mailInfo.Parent.Recipients.CC))
                    {
                        if (addr != EmailAccount.Email)
                        {
                            ToProperty.AddRecipientToResolved(addr);
                        }
                    }
                    break;
            }
            if (mailInfo.Recipients != null && mailInfo.Recipients.Any())
            {
                AddAdddresses(mailInfo.Recipients.To, ToProperty, () => ToProperty.IsVisible = true);
                AddAdddresses(mailInfo.Recipients.CC, CCProperty, ShowCc);
                AddAdddresses(mailInfo.Recipients.BCC, BCCProperty, ShowBcc);
            }
        }
        /// <summary>
        /// Skips our own address and calls _onAdded after each address added, so a field becomes
        /// visible only when it receives at least one other address; CC = {own address} leaves CC
        /// hidden.
        /// </summary>
        private void AddAdddresses(HashSet<string> _addresses, eComposeMailPropertyAddresseVM _vm, Action _onAdded)
        {
            foreach (string addr in _addresses)
            {
                if (addr != EmailAccount.Email)
                {
                    _vm.AddRecipientToResolved(addr);
                    if (_onAdded != null)
                    {
                        _onAdded();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Asks before leaving unless a discard or send already set isRequestDiscarding; declining
        /// keeps the user on the page.
        /// </summary>
        protected override void GoBackExecute(object sender)
        {
            if (!isRequestDiscarding && !eMessageBoxes.ShowDraftWillBeRemovedMessage())
                return;
            base.GoBackExecute(sender);
        }
        private static MainVM GetMainVM()
        {
            return App.GetService<IWindowService>().MainVM;
        }

        /// <summary>
        /// -1 is treated as no attachment; any other id that matches nothing also yields null.
        /// </summary>
        private eComposeAttachmentVM GetAttachment(int _id)
        {
            if (_id == -1)
                return null;
            return Attachments.FirstOrDefault(i => i.Id == _id);
        }
        /// <summary>
        /// The provider is defaulted only when the account address was missing too. Replies always
        /// take the parent's subject, replacing any subject they were given.
        /// </summary>
        private void InitMailItemInfo()
        {
            if (mailInfo.AccountAddress == null)
            {
                mailInfo.AccountAddress = GetMainVM().CurrentAccount.Email;
                if (mailInfo.Provider == null)
                {
                    mailInfo.Provider = GetMainVM().CurrentAccount.CurrentService.Service;
                }
            }
            if (mailInfo.IsReplyOrReplyAll && mailInfo.Parent != null)
            {
                mailInfo.Subject = mailInfo.Parent.Subject;
            }
        }
        private void InitComposeControl()
        {
            // The control comes from the manager's shared instance and is created for this mail
            // info; assigning it also registers the IMail source and the event handlers.
            ComposeControl = eEmailComposeControlManager.GetInstance().CreateControl(mailInfo);
            OnComposeControlAssigned();
        }

        private void OnComposeControlAssigned()
        {
            SetControlMailIterface();
            AttachControlEvents();
        }
        /// <summary>
        /// Allowed only while editable. The setter runs only for a different service, and it
        /// records previousService and re-initializes the control's client.
        /// </summary>
        private void OnRequestChangeService(eSelectableEmailServiceVM _service)
        {
            if (State != eComposeVMState.EDIT && State != eComposeVMState.COMPLETING_FAIL)
                return;
            if (CurrentService != _service)
            {
                CurrentService = _service;
            }
        }

        /// <summary>
        /// Attachments can be removed only while the page is editable.
        /// </summary>
        private void OnRequestRemoveAttachment(eComposeAttachmentVM _attachment)
        {
            if (State != eComposeVMState.EDIT && State != eComposeVMState.COMPLETING_FAIL)
                return;
            Attachments.Remove(_attachment);
        }
        /// <summary>
        /// Declining the prompt keeps the draft and the page.
        /// </summary>
        internal void OnRequestDiscard()
        {
            if (!eMessageBoxes.ShowDraftWillBeRemovedMessage())
                return;
            Discard();
        }

        internal void Discard()
        {
            // The flag is set before the control discards, so OnControlDiscarded sees it if the
            // control reports DISCARDED.
            isRequestDiscarding = true;
            ComposeControl.Discard();
            Dispose();
        }

        /// <summary>
        /// Copies the account's address cache into a new list for the recipient fields'
        /// suggestions.
        /// </summary>
        private List<string> OnRequestGetContacts()
        {
            return EmailAccount.GetAddressCache().ToList();
        }

        /// <summary>
        /// Returns null when no field of that type exists, which is the case before
        /// InflatePropertyGrid runs.
        /// </summary>
        private ComposeMailPropertyVM GetProperty(eComposeMailPropertyType _type)
        {
            return ComposeEmailPropertyGrid.FirstOrDefault(i => i.Type == _type);
        }

        public RelayCommand SendCommand { get; private set; }
        public ICommand DiscardCommand { get; private set; }
        public ICommand AttachFileCommand { get; private set; }
        public ICommand PopInCommand { get; private set; }
        public ICommand PopOutCommand { get; private set; }
        public ICommand RemoveAttach { get; private set; }
        public ICommand ChangeServiceCommand { get; private set; }
        public ICommand BrowserTabCommand { get; private set; }
        public ICommand CancelSendingCommand { get; private set; }
        public ICommand RemoveErrorCommand { get; private set; }
        public eComposeMailTextFormattingVM TextFormatDataContext { get; private set; }
        public bool IsInline { get => isInline; private set => SetProperty(ref isInline, value); }
        private bool isInline;
        public string EmailTypeUid { get; private set; }
        internal IEditableBrowser Browser { get; private set; }
        public EmailAccountVM EmailAccount { get; private set; }
        internal eComposeMailPropertyToVM ToProperty => (eComposeMailPropertyToVM)GetProperty(eComposeMailPropertyType.TO);
        internal eComposeMailPropertyAddresseVM BCCProperty => (eComposeMailPropertyAddresseVM)GetProperty(eComposeMailPropertyType.BCC);
        internal eComposeMailPropertyAddresseVM CCProperty => (eComposeMailPropertyAddresseVM)GetProperty(eComposeMailPropertyType.CC);
        internal ComposeMailPropertyVM FromProperty => GetProperty(eComposeMailPropertyType.FROM);
        internal ComposeMailPropertyVM SubjectProperty => GetProperty(eComposeMailPropertyType.SUBJECT);
        #region Binding props
        /// <summary>
        /// previousService takes the old value before the comparison, so even assigning the current
        /// service again overwrites it. For example, with A current, choosing B sets
        /// previousService to A and calls InitClient(B); a cancelled authorization then assigns A,
        /// which sets previousService to B and calls InitClient(A).
        /// </summary>
        public eSelectableEmailServiceVM CurrentService
        {
            get
            {
                return currentService;
            }
            private set
            {
                previousService = currentService;
                if (SetProperty(ref currentService, value, nameof(CurrentService)))
                {
                    ComposeControl.InitClient(CurrentService.Service);
                }
            }
        }
        private eSelectableEmailServiceVM currentService;

        private uint totalCompleteRate;
        /// <summary>
        /// Values above 100 are clamped to 100. Within a run the bar only moves forward: from 40, a
        /// value of 35 is ignored, while 0 is accepted as a reset and any value is accepted after
        /// 0.
        /// </summary>
        public uint TotalCompleteRate
        {
            get
            {
                return totalCompleteRate;
            }
            set
            {
                if (totalCompleteRate != value)
                {
                    if (value < 0)
                    {
                        value = 0;
                    }
                    else if (value > 100)
                    {
                        value = 100;
                    }
                    if (totalCompleteRate != 0 && value != 0 && value <= totalCompleteRate)
                        return;

                    totalCompleteRate = value;
                    OnPropertyChanged(nameof(TotalCompleteRate));
                }
            }
        }
        private eComposeVMState state;
        /// <summary>
        /// OnStateChanged runs before the change notification, so the progress flags are already
        /// updated when bindings read the new State; assigning the current value triggers neither.
        /// </summary>
        public eComposeVMState State
        {
            get
            {
                return state;
            }
            set
            {
                if (state != value)
                {
                    eComposeVMState oldValue = state;
                    state = value;
                    OnStateChanged(oldValue, state);
                    OnPropertyChanged(nameof(State));
                }
            }
        }
        #region LoadingDataState
        private eComposeControlLoadingStage loadingDataState;

        public eComposeControlLoadingStage LoadingDataState
        {
            get
            {
                return loadingDataState;
            }
            private set
            {
                SetProperty(ref loadingDataState, value, nameof(LoadingDataState));
            }
        }
        #endregion
        #region CompleteFailReason
        private eUIComposeCompleteFailReason completeFailReason;
        /// <summary>
        /// The text is recomputed only when the reason changes, so setting the same reason again
        /// keeps whatever text is shown. ClearUIFails resets the reason to NONE at the start of
        /// each send, so a repeated failure still gets its text rebuilt.
        /// </summary>
        public eUIComposeCompleteFailReason CompleteFailReason
        {
            get
            {
                return completeFailReason;
            }
            set
            {
                if (SetProperty(ref completeFailReason, value, nameof(CompleteFailReason)))
                {
                    InvalidateFailReason();
                }
            }
        }
        private string completeFailReasonText;
        public string CompleteFailReasonText
        {
            get
            {
                return completeFailReasonText;
            }
            private set
            {
                SetProperty(ref completeFailReasonText, value, nameof(CompleteFailReasonText));
            }
        }
        #endregion
        private bool isPasting;
        public bool IsPasting
        {
            get
            {
                return isPasting;
            }
            private set
            {
                SetProperty(ref isPasting, value, nameof(IsPasting));
            }
        }
        private string completeProgressText;
        public string CompleteProgressText
        {
            get
            {
                return completeProgressText;
            }
            private set
            {
                SetProperty(ref completeProgressText, value, nameof(CompleteProgressText));
            }
        }
        private bool isCompleteProgressing;
        public bool IsCompleteProgressing
        {
            get
            {
                return isCompleteProgressing;
            }
            private set
            {
                SetProperty(ref isCompleteProgressing, value, nameof(IsCompleteProgressing));
            }
        }
        #region Type
        private eMailType type;
        /// <summary>
        /// Maps the type to a localization key; an unlisted type keeps the previous key. The change
        /// notification is raised for Type only, not for EmailTypeUid.
        /// </summary>
        public eMailType Type
        {
            get
            {
                return type;
            }
            private set
            {
                type = value;
                switch (value)
                {
                    case eMailType.NEW:
                        EmailTypeUid = Localization.Keys.ComposeEmail_NewEmail;
                        break;
                    case eMailType.REPLY:
                    case eMailType.REPLY_ALL:
                        EmailTypeUid = Localization.Keys.ComposeEmail_Reply;
                        break;
                    case eMailType.FORWARD:
                        EmailTypeUid = Localization.Keys.ComposeEmail_Forward;
                        break;
                    default:
                        break;
                }
                OnPropertyChanged(nameof(Type));
            }
        }
        #endregion
        #endregion
        #region Cleaning 

        /// <summary>
        /// The control is disposed first and its events detached afterwards. body is cleared before
        /// SetBrowser(null), so no HTML is set on a null browser. Setting State to EDIT hides
        /// progress through OnStateChanged, and the locked overlay is closed only when its view
        /// model is not already disposed. The base cleanup runs last.
        /// </summary>
        protected override void CleanUpManagedResources()
        {
            ComposeControl?.Dispose();
            RestrictionsPage.OnSetRestriction -= RestrictionsPage_OnSetRestriction;
            RestrictionsPage.OnBeforeUnSetRestriction -= RestrictionsPage_OnBeforeUnSetRestriction;
            // Going through the setter also clears the fail text.
            CompleteFailReason = eUIComposeCompleteFailReason.NONE;
            body = null;
            State = eComposeVMState.EDIT;
            LoadingDataState = eComposeControlLoadingStage.NONE;
            DetachControlEvents();
            UnSubscribeBrowser();
            SetBrowser(null);
            // Removes this VM from the manager's list of wrappers so it is no longer reachable
            // from there.
            eComposeEmailVM_Manager.GetInstance().Wrappers.Remove(this);
            if(localizator != null)
            {
                localizator.CultureChanged -= Instance_CultureChanged;
            }
            DisposeBrowserBasedAuthorizer();
            ClosePopOutWindow();
            if(lockedVM?.IsDisposedOrDisposing == false)
            {
                CloseLockedPage();
            }
            base.CleanUpManagedResources();
        }
        #endregion

    }
}
