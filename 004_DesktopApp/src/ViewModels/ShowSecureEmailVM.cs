/*
 * Drives the reading page for one secure email that is identified by a link. The constructor finds
 * the RD account for the link's service and takes a loader from the shared cryptomail client. It
 * subscribes to the loader's events, then either uses data that is already extracted or starts a
 * download. Loader events fill in the headers, body, attachments, embedded images and the option
 * tabs (restrictions, recall, tracking), and report progress through the navigator. RD account
 * events lock or close the email. Delivery tracking loads email-level data first and then
 * per-attachment data. CleanUpManagedResources unsubscribes everything, cancels and disposes the
 * loader, and releases it back to the client.
 */
using DesktopApp.Commands;
using DesktopApp.Enums;
using DesktopApp.Extensions;
using DesktopApp.Interfaces;
using DesktopApp.Model;
using DesktopApp.Navigation;
using DesktopApp.Services.Singleton;
using DesktopApp.Structs;
using DesktopApp.Utils;
using DesktopApp.ViewModels.EmailComposing;
using DesktopApp.ViewModels.EmailComposing.Tabs;
using DesktopApp.ViewModels.EmailReading.EmailOptionsTabs;
using DesktopApp.Views;
using DesktopApp.Windows;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using xClientInterfaces;
using xWinInterop;

namespace DesktopApp.ViewModels
{
    /// <summary>
    /// Vm for secure email show
    /// </summary>
    class ShowSecureEmailVM : eSecureMailVMBase, IDisposable
    {
        /// <summary>
        /// Filled by InitAttachments with one view model per loader attachment, whose events are
        /// hooked there. Items must be removed through ClearAttachments, which unhooks those events
        /// before clearing.
        /// </summary>
        public ObservableCollection<eEmailAttachmentVM> Attachments { get; } = new ObservableCollection<eEmailAttachmentVM>();

        #region Page properties

        /// <summary>
        /// When true, ProcessDeliveryInfosPerAddresse starts each recipient's timeline with a
        /// NONE-status entry per attachment plus one for the body, all stamped with the email
        /// header date.
        /// </summary>
        private bool GENERATE_DELIVERY_SENT_ITEMS = true;
        /// <summary>
        /// When true, OnEmailDeliveryInfosGetComplete removes each recipient's entries from its
        /// working list, and the remaining entries go to ProcessAccessDenyInfo. When false, both of
        /// those steps are skipped.
        /// </summary>
        private bool PROCESS_DELIVERY_ACCESS_DENIED_SEPARATELY = false;

        /// <summary>
        /// Holds one entry per attachment whose delivery-info request started successfully.
        /// LoadDeliveryInfosForAttachments and CloseEmail clear it. Attach_DeliveryInfosGetComplete
        /// ignores completions for attachments that are not listed here as downloading.
        /// </summary>
        private List<eAttachmentDeliveryInfoLoadData> attachsDeliveryInfoReqStates = new List<eAttachmentDeliveryInfoLoadData>();

        /// <summary>
        /// Passed as the delay date to loader.Recall in OnRequestRecall; it holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime RECALL_DELAYED_DATETIME_EMPTY = DateTime.MinValue;
        /// <summary>
        /// Returns null until InitMailOptionsPages has run. After that, this tab is always present,
        /// because it is the first page added.
        /// </summary>
        internal ReadingRestrictionsPageVM RestrictionsPage
        {
            get
            {
                return GetPage<ReadingRestrictionsPageVM>();
            }
        }

        /// <summary>
        /// Returns null when the recall tab was not added, which is the case unless the current
        /// account owns the email and it has a recipient other than the owner. Callers use null
        /// checks or run only when the tab exists.
        /// </summary>
        internal eReadingRecallTabVM RecallPage
        {
            get
            {
                return GetPage<eReadingRecallTabVM>();
            }
        }

        /// <summary>
        /// Returns null unless the current account is the sender, because only then is the tracking
        /// tab added. The delivery handlers check for null before using it.
        /// </summary>
        internal eReadingEmailTrackingPageVM DeliveryInfoPage
        {
            get
            {
                return GetPage<eReadingEmailTrackingPageVM>();
            }
        }

        /// <summary>
        /// Returns the first option tab of type T, or null when none matches; casting null to T
        /// does not throw.
        /// </summary>
        T GetPage<T>() where T : eMailOptionAbstractPage
        {
            return (T)EmailOptionsTabPages.FirstOrDefault(i => i is T);
        }

        #region Commands

        /// <summary>
        /// Each command is created on the first get and then reused. Reply and reply-all go through
        /// OnRequestResponce, which does nothing until the full body is loaded and replies are
        /// permitted.
        /// </summary>
        ICommand replyCommand;
        public ICommand ReplyCommand
        {
            get
            {
                return replyCommand ?? (replyCommand = new RelayCommand(i =>
                {
                    OnRequestResponce(eMailType.REPLY);
                }));
            }
        }

        ICommand replyAllCommand;
        public ICommand ReplyAllCommand
        {
            get
            {
                return replyAllCommand ?? (replyAllCommand = new RelayCommand(i =>
                {
                    OnRequestResponce(eMailType.REPLY_ALL);
                }));
            }
        }
        /// <summary>
        /// Runs UnlockEmail, which either reloads the email or sends the user to re-authorize.
        /// </summary>
        ICommand unlockCommand;

        public ICommand UnlockCommand
        {
            get
            {
                return unlockCommand ?? (unlockCommand = new RelayCommand(i =>
                {
                    UnlockEmail();
                }));
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The RD account for the link's service. Its state, service-mode and extra-lock events
        /// drive locking, closing and whether reply is enabled.
        /// </summary>
        private readonly iRDAccount rdAccount;
        /// <summary>
        /// The overlay view model shown while the extra lock is on. Cleanup checks it to decide
        /// whether the lock page must be removed.
        /// </summary>
        private eAppLockedVM lockedVM;

        /// <summary>
        /// Is null when the navigator's window does not implement IDisplayAffinity; in that case
        /// UpdateWindowDisplayAffinity does nothing. It is also cast to a Window to be the owner of
        /// the preview window.
        /// </summary>
        private readonly DesktopApp.Interfaces.IDisplayAffinity displayAffinityInteraction;

        #region Loader
        /// <summary>
        /// Taken from the shared cryptomail client in the constructor, and handed back with
        /// ReleaseLoader during cleanup.
        /// </summary>
        iCryptomailLoader loader;

        /// <summary>
        /// Represents body was loaded. so method can be used for email operations
        /// </summary>
        bool isBodyLoaded = false;

        /// <summary>
        /// Represents body was loaded with all resources.
        /// </summary>
        bool isFullBodyLoaded;

        #endregion

        #region Fields

        IReadingBrowser browser;
        IAttachPreviewWindow previewWindow;

        iStealthLink link;
        string subject;
        string from;
        DateTime date;
        string to;
        string cc;
        string bcc;
        string hTMLBody;

        bool hasError;
        string errorText;
        #endregion

        #region Properties

        #region Headers
        public iStealthLink Link
        {
            get
            {
                return link;
            }

            private set
            {
                SetProperty(ref link, value);
            }
        }

        public string Subject
        {
            get
            {
                return subject;
            }

            private set
            {
                SetProperty(ref subject, value);
            }
        }

        public string From
        {
            get
            {
                return from;
            }

            private set
            {
                SetProperty(ref from, value);
            }
        }

        public DateTime Date
        {
            get
            {
                return date;
            }

            private set
            {
                SetProperty(ref date, value);
            }
        }

        public string To
        {
            get
            {
                return to;
            }

            private set
            {
                SetProperty(ref to, value);
            }
        }

        public string CC
        {
            get
            {
                return cc;
            }

            private set
            {
                SetProperty(ref cc, value);
            }
        }

        public string BCC
        {
            get
            {
                return bcc;
            }

            private set
            {
                SetProperty(ref bcc, value);
            }
        }
        #endregion

        public string HTMLBody
        {
            get
            {
                return hTMLBody;
            }

            private set
            {
                SetProperty(ref hTMLBody, value);
            }
        }

        public bool HasError
        {
            get
            {
                return hasError;
            }

            set
            {
                SetProperty(ref hasError, value);
            }
        }

        /// <summary>
        /// Error text on fail actions
        /// </summary>
        public string ErrorText
        {
            get
            {
                return errorText;
            }

            set
            {
                if (errorText != value)
                {
                    errorText = value;
                    // HasError follows ErrorText: a non-empty text sets it to true, and null or
                    // empty clears it.
                    HasError = !string.IsNullOrEmpty(ErrorText);
                    OnPropertyChanged(nameof(ErrorText));
                }
            }
        }

        /// <summary>
        /// Represents body was loaded with all resources.
        /// </summary>
        public bool IsFullBodyLoaded
        {
            get
            {
                return isFullBodyLoaded;
            }
            set
            {
                if (isFullBodyLoaded != value)
                {
                    isFullBodyLoaded = value;
                    // Reply availability depends on the full body being loaded, so it is
                    // recalculated before the change is announced.
                    ReCalculateIsReplyEnabled();
                    OnPropertyChanged(nameof(IsFullBodyLoaded));
                }
            }
        }

        bool isHeadersInit = false;
        /// <summary>
        /// Represents headers were initialized.
        /// </summary>
        public bool IsHeadersInited
        {
            get
            {
                return isHeadersInit;
            }
            private set
            {
                SetProperty(ref isHeadersInit, value);
            }
        }

        string linkStr;
        /// <summary>
        /// Represents downloaded mail link
        /// </summary>
        public string LinkStr
        {
            get
            {
                return linkStr;
            }
            private set
            {
                SetProperty(ref linkStr, value);
            }
        }

        public override string Service
        {
            get
            {
                // Is null when there is no RD account.
                return rdAccount?.ClientId.ServiceId;
            }
        }

        bool isEmailLocked;
        public bool IsEmailLocked
        {
            get
            {
                return isEmailLocked;
            }

            private set
            {
                SetProperty(ref isEmailLocked, value);
            }
        }

        bool isReplyAvailabe;
        public bool IsReplyAvailabe
        {
            get
            {
                return isReplyAvailabe;
            }

            private set
            {
                SetProperty(ref isReplyAvailabe, value);
            }
        }

        private bool IsEmailOwner
        {
            get
            {
                // Is false until InitHeaders has set From. Anything that depends on ownership,
                // such as the option tabs and copy rules, must therefore run after the headers are
                // set.
                return IsCurrentEmail(From);
            }
        }

        private bool IsCurrentEmail(string _email)
        {
            // Uses the address comparer rather than plain string equality, so addresses the
            // comparer treats as equal count as the same account.
            return new eAddressEqulityComparer().Equals(Email, _email);
        }

        /// <summary>
        /// Represents user experience restriction.
        /// If false - reading email user have no possibility to do reply/reply all
        /// </summary>
        bool isReplyEnabled;
        /// <summary>
        /// Set only by ReCalculateIsReplyEnabled. It is separate from IsReplyAvailabe, which comes
        /// from the email's restriction flags. OnRequestResponce checks the full-body flag and
        /// IsReplyAvailabe, not this property.
        /// </summary>
        public bool IsReplyEnabled
        {
            get
            {
                return isReplyEnabled;
            }

            private set
            {
                SetProperty(ref isReplyEnabled, value);
            }
        }

        #endregion
        /// <summary>
        /// The email account and its RD account for the link's service are expected to exist. Both
        /// lookup results are used straight away.
        /// </summary>
        public ShowSecureEmailVM(INavigator navigator, string email, iStealthLink link, Action<object> goBack) : base(navigator, goBack, email)
        {
            var account = eClientManager.Instance().Client.EmailAccounts.Find(email);
            var service = link.ServiceId;
            rdAccount = account.RDAccounts.Find(service);

            // These subscriptions are removed in CleanUpManagedResources, which keeps the account
            // from holding this view model alive.
            rdAccount.StateChanged += RdAccount_StateChanged;
            rdAccount.ServiceModeChange += RdAccount_ServiceModeChange;

            if(rdAccount.ExtraLock != null)
            {
                rdAccount.ExtraLock.IsLockedChange += ExtraLock_IsLockedChange;

                // If the extra lock is already on when the page opens, the lock overlay is shown
                // immediately instead of waiting for a change event.
                if(rdAccount.ExtraLock.IsLocked)
                {
                    OnRdLocked();
                }
            }

            Link = link;
            LinkStr = link.Value;
            // The loader for this link and account comes from the shared client, and cleanup
            // releases it with the same arguments.
            this.loader = eClientManager.Instance().Client.Cryptomail.GetLoader(Link, rdAccount);

            displayAffinityInteraction = navigator.Window as IDisplayAffinity;


            // Handlers are attached before ReadLoaderData, so state changes raised by Load reach
            // this view model.
            SubscribeLoader();
            ReadLoaderData();
        }

        /// <summary>
        /// Undoes the constructor in order. It detaches from the account, then detaches, cancels,
        /// disposes and releases the loader, closes the preview, removes the lock overlay and
        /// resets display affinity.
        /// </summary>
        protected override void CleanUpManagedResources()
        {
            if(rdAccount != null)
            {
                if(rdAccount.ExtraLock != null)
                {
                    rdAccount.ExtraLock.IsLockedChange -= ExtraLock_IsLockedChange;
                }

                rdAccount.ServiceModeChange -= RdAccount_ServiceModeChange;
                rdAccount.StateChanged -= RdAccount_StateChanged;
            }

            if (loader != null)
            {
                // Clears any progress indicator this page started, so it does not stay up after
                // the page leaves.
                navigator.EndProcess();

                loader.OnRecalled -= Loader_OnRecalled;

                loader.StateChange -= Loader_StateChange;
                loader.DownloadRateUpdate -= Loader_DownloadRateUpdate;
                loader.AttachmentUpdate -= Loader_AttachmentUpdate;
                // Both handlers listen to AttachmentUpdate, so both must be removed.
                loader.AttachmentUpdate -= Loader_EmbeddedUpdate;

                loader.DeliveryInfosGetComplete -= Loader_DeliveryInfosGetComplete;
                loader.OnDeliveryInfosChanged -= Loader_OnDeliveryInfosChanged;

                loader.RecallComplete -= Loader_RecallComplete;

                loader.AttachmentDeliveryInfosGetComplete -= Attach_DeliveryInfosGetComplete;
                loader.OnAttachmentDeliveryInfosChanged -= Attach_OnAttachmentDeliveryInfosChanged;

                // A loader that is still working is cancelled before it is disposed.
                if (loader.CheckBusy())
                {
                    loader.Cancel();
                }

                loader.Dispose();

                eClientManager.Instance().Client.Cryptomail.ReleaseLoader(Link, rdAccount);
                // Setting the loader to null makes IsLoaderExtracted return false. Because of
                // that, the affinity update below allows snapshots again.
                loader = null;
            }

            DisposePreviewWindow();

            // The lock page leaves with this view model, unless another page's lock page replaced it.
            if (lockedVM?.IsDisposedOrDisposing == false)
            {
                MainStartWindow.Navigator.ShowAdornerPage(null, null);
            }

            // With the loader gone, IsSnapshotAllowed returns true, so the window's affinity goes
            // back to NONE.
            UpdateWindowDisplayAffinity();

            base.CleanUpManagedResources();
        }

        #region Core methods


        /// <summary>
        /// Closed is unhooked before Close, so closing here does not call back into
        /// PreviewWindow_Closed and re-enter this method.
        /// </summary>
        void DisposePreviewWindow()
        {
            if(previewWindow != null)
            {
                previewWindow.Closed -= PreviewWindow_Closed;
                previewWindow.Close();
                previewWindow = null;
            }
        }

        /// <summary>
        /// Rebuilds the tabs each time the email is extracted. Restrictions always comes first and
        /// is selected. Recall and tracking are added only for the owner, so this has to run after
        /// InitHeaders has set From.
        /// </summary>
        void InitMailOptionsPages()
        {
            EmailOptionsTabPages.Clear();

            AddEmailOptionsPage(new ReadingRestrictionsPageVM());

            if (IsRecallFeatureEnabled())
            {
                AddEmailOptionsPage(new eReadingRecallTabVM(() => OnRequestRecall()));
            }

            if (IsEmailOwner)
            {
                AddEmailOptionsPage(new eReadingEmailTrackingPageVM(() => OnRequestLoadDeliveryInfo()));
            }

            SelectedEmailOptionsTabPage = EmailOptionsTabPages.First();
        }


        #region Loader operations

        /// <summary>
        /// Does nothing when there is no loader. The handlers attached here are the ones
        /// CleanUpManagedResources removes.
        /// </summary>
        void SubscribeLoader()
        {
            if (loader == null)
            {
                return;
            }

            loader.OnRecalled += Loader_OnRecalled;

            loader.StateChange += Loader_StateChange;
            loader.DownloadRateUpdate += Loader_DownloadRateUpdate;
            loader.AttachmentUpdate += Loader_AttachmentUpdate;
            loader.AttachmentUpdate += Loader_EmbeddedUpdate;

            loader.RecallComplete += Loader_RecallComplete;

            loader.DeliveryInfosGetComplete += Loader_DeliveryInfosGetComplete;
            loader.OnDeliveryInfosChanged += Loader_OnDeliveryInfosChanged;

            loader.AttachmentDeliveryInfosGetComplete += Attach_DeliveryInfosGetComplete;
            loader.OnAttachmentDeliveryInfosChanged += Attach_OnAttachmentDeliveryInfosChanged;
        }

        /// <summary>
        /// Maps loader states to page actions. EXTRACTED shows the email, RECALLED_BY_OWNER shows
        /// its message, FAIL and CANCELLED close any shown body and show the reason, and every
        /// other state updates the progress indicator.
        /// </summary>
        private void Loader_StateChange(object sender, CLoadStateChangeEventArgs e)
        {
            switch (e.CurrState)
            {
                case eCLoadExecutorState.EXTRACTED:
                    // InitHeaders runs here and again inside OnLoaderStateExtracted. The
                    // isHeadersInit guard makes the second call do nothing.
                    InitHeaders();
                    OnLoaderStateExtracted();
                    break;
                case eCLoadExecutorState.RECALLED_BY_OWNER:
                    navigator.EndProcess();
                    ErrorText = e.CurrState.GetResource();
                    break;
                case eCLoadExecutorState.FAIL:
                case eCLoadExecutorState.CANCELLED:
                    // The view is torn down only if a body was shown; the error text is set in
                    // either case.
                    if (isBodyLoaded)
                    {
                        CloseEmail();
                    }
                    InvalidateLoaderFailReason();
                    navigator.EndProcess();
                    break;
                default:
                    // Intermediate states are shown as progress, keyed by the loader's current
                    // state.
                    navigator.StartProcess(loader.State);
                    break;
            }
        }

        /// <summary>
        /// Turns the loader's failure reason into a localized ErrorText, which in turn sets
        /// HasError. Service failures are narrowed by FailReasonService, and unmatched values fall
        /// back to the undefined-error text.
        /// </summary>
        void InvalidateLoaderFailReason()
        {
            switch (loader.FailReason)
            {
                case eCLoadExecutorFailReason.FAIL_LINK_NOT_FOUND_IN_EMAIL_ACCOUNT:
                    ErrorText = Properties.Resources.ShowPage_FAIL_LINK_NOT_FOUND_IN_EMAIL_ACCOUNT;
                    break;
                case eCLoadExecutorFailReason.FAIL_BY_SERVICE:
                    switch (loader.FailReasonService)
                    {
                        case eResourceDownloadStartResult.FAIL_BY_SERVICE_TEMPORARY_INVALID:
                            ErrorText = Properties.Resources.ShowPage_FAIL_BY_SERVICE_TEMPORARY_INVALID;
                            break;
                        case eResourceDownloadStartResult.FAIL_BY_SERVICE_RESOURCE_NOT_FOUND:
                        // Not-found and not-uploaded share one message.
                        case eResourceDownloadStartResult.FAIL_BY_SERVICE_RESOURCE_NOT_UPLOADED:
                            ErrorText = Properties.Resources.ShowPage_FAIL_BY_SERVICE_RESOURCE_NOT_FOUND;
                            break;
                        case eResourceDownloadStartResult.FAIL_BY_SERVICE_SENDER_MISMATCH:
                            ErrorText = Properties.Resources.ShowPage_FAIL_BY_SERVICE_SENDER_MISMATCH;
                            break;
                        case eResourceDownloadStartResult.FAIL_BY_SERVICE_HAS_NO_RIGHTS:
                            ErrorText = Properties.Resources.ShowPage_FAIL_BY_SERVICE_HAS_NO_RIGHTS;
                            break;
                        case eResourceDownloadStartResult.FAIL_BY_SERVICE_RESOURCE_RECALLED_BY_OWNER:
                            ErrorText = Properties.Resources.ShowPage_FAIL_BY_SERVICE_RESOURCE_RECALLED_BY_OWNER;
                            break;
                        case eResourceDownloadStartResult.FAIL_BY_RESOURCE_STATUS:
                            ErrorText = Properties.Resources.ShowPage_FAIL_BY_RESOURCE_STATUS;
                            break;
                        case eResourceDownloadStartResult.FAIL_TO_CREATE_LOCAL_RESOURCE:
                            ErrorText = Properties.Resources.ShowPage_FAIL_TO_CREATE_LOCAL_RESOURCE;
                            break;
                        default:
                            ErrorText = Properties.Resources.ShowPage_FAIL_UndefinedError;
                            break;
                    }
                    break;
                default:
                    ErrorText = Properties.Resources.ShowPage_FAIL_UndefinedError;
                    break;
            }
        }

        /// <summary>
        /// Progress shown while the Office viewer initializes ends here.
        /// </summary>
        private void OfficeViewer_OnInitializingEnd(object sender, EventArgs e)
        {
            navigator.EndProcess();
        }

        /// <summary>
        /// Shows the Office initialization progress until OfficeViewer_OnInitializingEnd ends it.
        /// </summary>
        private void OfficeViewer_OnInitializingStart(object sender, EventArgs e)
        {
            navigator.StartProcess(eProcesses.INITIALIZING_OFFICE);
        }

        /// <summary>
        /// When the extra lock is turned on, the overlay is shown. When it is turned off, the
        /// adorner page is cleared, which removes the lock overlay.
        /// </summary>
        private void ExtraLock_IsLockedChange(object sender, RDExtraLockChangeEventArgs e)
        {
            if(rdAccount.ExtraLock.IsLocked)
            {
                OnRdLocked();
            }
            else
            {
                MainStartWindow.Navigator.ShowAdornerPage(null, null);
            }
        }

        /// <summary>
        /// Closes any open preview (its Closed handler disposes it), then creates the lock view
        /// model and shows it as an adorner over the main window.
        /// </summary>
        void OnRdLocked()
        {
            previewWindow?.Close();

            lockedVM = new eAppLockedVM(rdAccount);
            MainStartWindow.Navigator.ShowAdornerPage(new AppLockedPage(), lockedVM);
        }

        /// <summary>
        /// Reply is enabled only in WEBSERVICE mode, so a mode change recalculates it.
        /// </summary>
        private void RdAccount_ServiceModeChange(object sender, RDServiceModeChangeArgs _args)
        {
            ReCalculateIsReplyEnabled();
        }

        /// <summary>
        /// If the shared loader has already extracted this email, for example when the page is
        /// opened again, the stored data is used directly. Otherwise a new download starts.
        /// </summary>
        private void ReadLoaderData()
        {
            if (IsLoaderExtracted())
            {
                OnLoaderStateExtracted();
            }
            else
            {
                StartDownload();
            }
        }

        /// <summary>
        /// Applies MONITOR affinity when snapshots are not allowed, and NONE otherwise. For
        /// example, a non-owner viewing an extracted email without CAN_COPY gets MONITOR; once the
        /// email is closed by logout, IsEmailLocked makes it NONE.
        /// </summary>
        protected void UpdateWindowDisplayAffinity()
        {
            if (displayAffinityInteraction == null)
            {
                return;
            }

            User32.DisplayAffinity affinity = IsSnapshotAllowed() ? User32.DisplayAffinity.NONE : User32.DisplayAffinity.MONITOR;
            displayAffinityInteraction.SetWindowDisplayAffinity(affinity);
        }

        /// <summary>
        /// Snapshots are allowed while nothing is extracted or while the email is locked. Otherwise
        /// the copy/print rule decides.
        /// </summary>
        bool IsSnapshotAllowed()
        {
            if (!IsLoaderExtracted())
            {
                return true;
            }

            if(IsEmailLocked)
            {
                return true;
            }

            return IsCopyPrintAllowed();
        }

        /// <summary>
        /// Returns false before extraction and true for the owner. For everyone else it depends on
        /// the CAN_COPY flag in the loader's restrictions.
        /// </summary>
        bool IsCopyPrintAllowed()
        {
            if(!IsLoaderExtracted())
            {
                return false;
            }

            if(IsEmailOwner)
            {
                return true;
            }

            return ((eRestrictions)loader.Restrictions).HasFlag(eRestrictions.CAN_COPY);
        }

        /// <summary>
        /// On logout the email is marked locked and its content is closed. The guard keeps repeated
        /// logout events from closing it twice. UnlockEmail reverses this.
        /// </summary>
        private void RdAccount_StateChanged(object sender, RDStateChangeEventArgs e)
        {
            switch (e.CurrState)
            {
                case eRDState.LOGGED_OUT:
                    if (!IsEmailLocked)
                    {
                        IsEmailLocked = true;
                        CloseEmail();
                    }
                    break;
            }
        }

        void ClearAttachments()
        {
            // Iterates over a snapshot so the handlers are removed before the collection is
            // cleared.
            Attachments.ToList().ForEach(a =>
            {
                a.OnRequestPreview -= OnRequestOpenAtatch;
                a.OnRequestSave -= OnRequestSaveAttach;
                a.OnUpdatePreviewAvailability -= Att_OnUpdatePreviewAvailability;
            });
            Attachments.Clear();
        }

        /// <summary>
        /// Resets the page to an empty, non-interactive state. The loader is kept, so
        /// ReadLoaderData can show the email again later.
        /// </summary>
        void CloseEmail()
        {
            IsEmailOptionsVisible = false;
            IsEmailOptionsEnabled = false;
            IsFullBodyLoaded = false;

            // With this flag false, a later embedded-download completion will not mark the body as
            // fully loaded.
            isBodyLoaded = false;
            HTMLBody = string.Empty;

            navigator.EndProcess();

            ClearAttachments();
            embeddeedDownloading.Clear();

            browser?.Clear();

            attachsDeliveryInfoReqStates.Clear();

            // Called after the content is cleared. On the logout path, IsEmailLocked is already
            // true, so this resolves to NONE.
            UpdateWindowDisplayAffinity();

            DeliveryInfoPage?.Clear();

            DisposePreviewWindow();
        }

        /// <summary>
        /// Requests auth and reading email
        /// </summary>
        void UnlockEmail()
        {
            // An authorized client reloads the email in place. Otherwise the user is sent to the
            // open-email page, whose go-back returns through GoBackExecute.
            if (IsClientAuthorized())
            {
                IsEmailLocked = false;

                ReadLoaderData();
            }
            else
            {
                navigator.EndProcess();

                OpenSecureEmailPage page = new OpenSecureEmailPage();
                navigator.ShowPage(page, new OpenSecureEmailVM(navigator, Link, (s) => GoBackExecute(s)), true);
            }
        }

        /// <summary>
        /// Builds a reply draft from the loaded email and opens the compose page. It does nothing
        /// for other mail types, before the full body is loaded, or when CAN_REPLY is absent.
        /// </summary>
        void OnRequestResponce(eMailType _type)
        {
            if (_type == eMailType.REPLY || _type == eMailType.REPLY_ALL)
            {
                // if body not loaded - return
                if (!isFullBodyLoaded || !IsReplyAvailabe)
                {
                    return;
                }

                eMailItemInfo parent = new eMailItemInfo();

                // Takes the first From address, which assumes the header has at least one sender.
                parent.Sender = loader.EmailHeader.From.First().Address;
                parent.Provider = rdAccount.ClientId.ServiceId;
                parent.Recipients = new eRecipientContainer();
                parent.Subject = Subject;
                parent.BundleLink = Link;
                parent.Date = loader.EmailHeader.Date;
                parent.Restrictions = (eRestrictions)loader.Restrictions;

                // The original body is put into the draft only when copying is allowed, so
                // restricted content is not carried into the reply.
                if (IsCopyPrintAllowed())
                {
                    parent.Body = loader.HTMLBody;
                }

                eMailItemInfo inf = new eMailItemInfo();
                inf.BundleType = _type;
                inf.Parent = parent;
                inf.Provider = rdAccount.ClientId.ServiceId;
                inf.AccountAddress = Email;

                // Adds every original To, Cc and Bcc address to the parent's recipient list,
                // keeping its addressee type.
                AddLoaderRecipients(parent.Recipients);

                // When the draft is closed, this email is shown again by its link value.
                eComposeEmailVM composeVM = new eComposeEmailVM(navigator, inf, (s) => MainStartWindow.ShowMail(Link.Value));
                // Registers the draft with the compose manager before it is shown.
                eComposeEmailVM_Manager.GetInstance().Wrappers.Add(composeVM);

                // The compose page is shown here only when the view model does not handle its own
                // navigation.
                if (!composeVM.NavigatorPageAware)
                {
                    ComposeEmailPage page = new ComposeEmailPage();
                    navigator.ShowPage(page, composeVM, true);
                }
            }
        }

        void AddLoaderRecipients(eRecipientContainer _recipients)
        {
            AddRecipients(_recipients, loader.EmailHeader.To, eAddresseeType.TO);
            AddRecipients(_recipients, loader.EmailHeader.Cc, eAddresseeType.CC);
            AddRecipients(_recipients, loader.EmailHeader.Bcc, eAddresseeType.BCC);
        }

        /// <summary>
        /// Flattens every group into single addresses. Duplicates are passed to the container as
        /// they are.
        /// </summary>
        static void AddRecipients(eRecipientContainer _container, IEnumerable<iEmailGroup> _emails, eAddresseeType _type)
        {
            foreach(var emGroup in _emails)
            {
                foreach(var emBox in emGroup.Addresses)
                {
                    _container.Add(emBox.Address, _type);
                }
            }
        }

        /// <summary>
        /// starts mail downloading
        /// </summary>
        void StartDownload()
        {
            // Shows a placeholder title until the headers arrive.
            Subject = Properties.Resources.ShowPage_Title;

            var res = loader.Load();

            // On success, progress is shown for the loader's state. A failed start is shown only
            // as ErrorText.
            if (res == eClientCryptomailLoadStartResult.SUCCESS)
            {
                navigator.StartProcess(loader.State);
            }
            else
            {
                ErrorText = res.GetResource();
            }
        }

        /// <summary>
        /// Runs once, guarded by isHeadersInit. If the header has no sender, From keeps its
        /// previous value.
        /// </summary>
        void InitHeaders()
        {
            if (isHeadersInit)
            {
                return;
            }

            Subject = loader.EmailHeader.Subject;
            if(loader.EmailHeader.From.Any())
            {
                From = loader.EmailHeader.From.First().Address;
            }
            Date = loader.EmailHeader.Date;
            To = loader.EmailHeader.To.ToDistinctEmailsOnlyString();
            CC = loader.EmailHeader.Cc.ToDistinctEmailsOnlyString();
            BCC = loader.EmailHeader.Bcc.ToDistinctEmailsOnlyString();

            IsHeadersInited = true;
        }

        static List<string> ToDistinctRecipients(iEmailHeader _emailHeader)
        {
            var res = _emailHeader.To
                .Concat(_emailHeader.Cc)
                .Concat(_emailHeader.Bcc)
                .SelectMany(i => i.Addresses)
                .Select(i => i.Address)
                .Distinct()
                .ToList();
            return res;
        }

        List<string> GetAddressesWithMailAccess(iEmailHeader _emailHeader)
        {
            var addrs = ToDistinctRecipients(_emailHeader);

            if (!addrs.Contains(From))
            {
                addrs.Add(From);
            }

            return addrs.Distinct(new eAddressEqulityComparer()).ToList();
        }

        /// <summary>
        /// Shows extracted content in dependency order. Headers come first so ownership is known
        /// for the tabs. Restrictions and recall data then fill those tabs, and affinity and the
        /// browser HTML come last.
        /// </summary>
        void OnLoaderStateExtracted()
        {
            navigator.EndProcess();

            // body was loaded
            // state is only change if body was loaded
            isBodyLoaded = true;

            // can appear only after body resources are loadeds
            InitHeaders();

            // Attachments are built before the option tabs, and then embedded resources start
            // loading.
            InitAttachments();

            InitEmbeddedAttachments();

            InitMailOptionsPages();

            AnalyzeLoaderRestrictions();

            AnalyzeLoaderRecallData();

            // loaded completely - start enabled
            IsEmailOptionsEnabled = true;

            UpdateWindowDisplayAffinity();

            TrySetHTMLToBrowser();
        }

        /// <summary>
        /// Called both when the email is extracted and when the browser is attached. Whichever
        /// happens second is the one that pushes the HTML.
        /// </summary>
        void TrySetHTMLToBrowser()
        {
            if (loader != null && loader.State == eCLoadExecutorState.EXTRACTED)
            {
                InitHTMLBody();

                if (HTMLBody != null)
                {
                    // in some cases header loaded, web browser is here but body not
                    browser?.SetHTML(HTMLBody);
                }
            }
        }

        /// <summary>
        /// The copy/print permission is passed along when the body is converted to viewer HTML.
        /// </summary>
        void InitHTMLBody()
        {
            HTMLBody = loader.HTMLBody.ToViewerHTML(IsCopyPrintAllowed());
        }

        /// <summary>
        /// Starts downloads for embedded resources that are not yet extracted, recording each one's
        /// size with a starting rate of 0 for progress. If every resource is already extracted, the
        /// body counts as fully loaded at once.
        /// </summary>
        void InitEmbeddedAttachments()
        {
            var embedds = loader.Embedded.ToList();

            // has embedded resources
            if (embedds.Any())
            {
                var embeddedIsDownloading = false;

                embedds.ForEach(e =>
                {
                    if (!IsExtracted(e))
                    {
                        // fill embedded loadded list, wait loaded
                        embeddeedDownloading.Add(e.Id, Tuple.Create(e.Size, 0.0f));

                        loader.LoadAttachment(e);

                        embeddedIsDownloading = true;
                    }
                });

                // actual after body load, embedded may be already loaded where
                if (embedds.All(IsExtracted))
                {
                    IsFullBodyLoaded = true;
                }

                // if have downloadable started, show process
                if (embeddedIsDownloading)
                {
                    navigator.StartProcess(eProcesses.DOWNLOADING_EMBEDDED);
                }
            }
            else
            {
                // else: if no embedded resources or downloaded already - ready to use
                IsFullBodyLoaded = true;
            }
        }

        void InitAttachments()
        {
            // Clears earlier view models first, so that a repeated extraction does not create
            // duplicates or leave stale handlers.
            ClearAttachments();

            loader.Attachments.ToList().ForEach((a) =>
            {
                eEmailAttachmentVM attVm = new eEmailAttachmentVM(a);
                attVm.OnUpdatePreviewAvailability += Att_OnUpdatePreviewAvailability;
                attVm.OnRequestPreview += OnRequestOpenAtatch;
                attVm.OnRequestSave += OnRequestSaveAttach;
                Attachments.Add(attVm);

                // check if attachmenst is in autodownload
                if (SettingsVM.NeedAutoDownloadAttachment(a.Size) && !attVm.IsDownloaded)
                {
                    var loadStartRes = loader.LoadAttachment(a);
                    if (loadStartRes != eCryptoAttachmentLoadStartResult.SUCCESS)
                    {
                        attVm.UpdateSate(loadStartRes);
                    }
                }
            });
        }

        /// <summary>
        /// Preview availability is decided by the file viewer from the attachment's display name.
        /// </summary>
        private void Att_OnUpdatePreviewAvailability(object sender, EventArgs e)
        {
            eEmailAttachmentVM att = (eEmailAttachmentVM)sender;
            bool isAvailable = new FileViewerWindow().CanPreview(att.DisplayName);
            att.IsPreviewAvailable = isAvailable;
        }

        void AnalyzeLoaderRestrictions()
        {
            // IsReplyAvailabe comes from the CAN_REPLY flag, and the full flag set is shown on the
            // restrictions tab.
            eRestrictions restr = (eRestrictions)loader.Restrictions;

            IsReplyAvailabe = restr.HasFlag(eRestrictions.CAN_REPLY);
            RestrictionsPage.Restrictions = restr;
        }

        /// <summary>
        /// Asks for a target path first and checks authorization afterwards. Content already in
        /// memory is written directly and write errors are shown in a message box. Otherwise the
        /// loader downloads the attachment straight into the chosen file.
        /// </summary>
        private void OnRequestSaveAttach(object sender, EventArgs e)
        {
            eEmailAttachmentVM attach = sender as eEmailAttachmentVM;

            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog() { FileName = attach.DisplayName };

            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK && IsClientAuthorized())
            {
                iAttachment loaderAttachment = loader.Attachments.FirstOrDefault(i => i.Id == attach.Id);
                if(loaderAttachment == null)
                {
                    return;
                }

                eAttachmentState state = loaderAttachment.State;
                // Relies on the order of the state enum: states up to EXTRACTED, plus CANCELLED,
                // may be saved.
                if (state <= eAttachmentState.EXTRACTED || state == eAttachmentState.CANCELLED)
                {
                    if (attach.HasContent)
                    {
                        try
                        {
                            System.IO.File.WriteAllBytes(sfd.FileName, loaderAttachment.Cryptocontent.MemoryStorage.CreateByteArray());
                        }
                        catch (Exception ex) { eMessageBoxes.Service.Show(Properties.Resources.Localization_AnErrorHasOccured, ex.Message, null, Properties.Resources.Localization_OK); }
                    }
                    else
                    {
                        var ret = loader.LoadAttachment(loaderAttachment, sfd.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// requests to open attach to client. if no resources loading to file and open it at file viewer
        /// </summary>
        private void OnRequestOpenAtatch(object sender, EventArgs e)
        {
            // client is not valid after exit or after service failure (can be true if client lost)
            if (IsClientAuthorized() == false)
            {
                return;
            }

            // Content that is already present opens right away. Otherwise the request is
            // remembered, and Loader_AttachmentUpdate opens the file once the download completes.
            eEmailAttachmentVM att = (eEmailAttachmentVM)sender;
            if (att.HasContent)
            {
                OpenAttach(att);
            }
            else
            {
                att.HasOpenAttachRequest = true;

                var loaderAtt = loader.Attachments.FirstOrDefault(a => a.Id == att.Id);
                if(loaderAtt == null)
                {
                    return;
                }

                var loadStartRes = loader.LoadAttachment(loaderAtt);
            }
        }

        /// <summary>
        /// Reuses one preview window. The window is given the reading window as owner and the copy
        /// permission. The attachment is marked read only after a preview has actually been shown.
        /// </summary>
        void OpenAttach(eEmailAttachmentVM _att)
        {
            if (previewWindow == null)
            {
                previewWindow = new FileViewerWindow();
                previewWindow.Closed += PreviewWindow_Closed;
            }

            var isPreviewWasShow = false;

            if (!isPreviewWasShow)
            {
                isPreviewWasShow = previewWindow.Preview(_att.MemoryStorage, _att.DisplayName, (System.Windows.Window)displayAffinityInteraction, IsCopyPrintAllowed());
            }

            if (isPreviewWasShow)
            {
                var att = loader.Attachments.First(i => i.Id == _att.Id);

                eClientCryptomailLoadSetReadStartResult res = att.SetRead();
            }
        }

        /// <summary>
        /// The reference is dropped when the user closes the preview, so the next open creates a
        /// new window.
        /// </summary>
        private void PreviewWindow_Closed(object sender, EventArgs e)
        {
            DisposePreviewWindow();
        }

        bool IsClientAuthorized()
        {
            return rdAccount != null && rdAccount.State == eRDState.AUTHORIZED;
        }

        static bool IsExtracted(iAttachment _attach)
        {
            return _attach.State == eAttachmentState.EXTRACTED;
        }

        bool IsLoaderExtracted()
        {
            if (loader == null)
            {
                return false;
            }

            return loader.State == eCLoadExecutorState.EXTRACTED;
        }

        /// <summary>
        /// Maps an embedded attachment id to its size and download rate, with the rate stored as a
        /// fraction of 1. Entries are added when a download starts and cleared when all embedded
        /// items are extracted.
        /// </summary>
        Dictionary<int, Tuple<ulong, float>> embeddeedDownloading = new Dictionary<int, Tuple<ulong, float>>();
        /// <summary>
        /// Tracks progress for the embedded downloads as a whole and puts each finished image into
        /// the browser. Regular attachments also raise this event, but they pass through only if
        /// their id is tracked here.
        /// </summary>
        private void Loader_EmbeddedUpdate(object sender, CLoadAttachmentUpdateEventArgs e)
        {
            var l = (iCryptomailLoader)sender;
            var id = e.Attachment.Id;

            if (embeddeedDownloading.ContainsKey(id))
            {
                embeddeedDownloading[id] = Tuple.Create(e.Attachment.Size, e.Attachment.DownloadRate);

                ulong summSize = 0;
                uint downloadedSize = 0;
                embeddeedDownloading.ToList().ForEach(d =>
                {
                    summSize += d.Value.Item1;
                    downloadedSize += (uint)(d.Value.Item1 * d.Value.Item2);
                });

                // Weighted progress, for example: 1000 bytes at 0.5 and 3000 bytes at 0.1 give
                // (500 + 300) / 4000 = 0.2, which is shown as 20.
                float res = downloadedSize / (float)summSize;

                // Completion is judged by the loader's own embedded list, not by the dictionary.
                // The full-body flag is set only while a body is shown.
                if (l.Embedded.All(IsExtracted))
                {
                    embeddeedDownloading.Clear();

                    navigator.EndProcess();

                    if (isBodyLoaded)
                    {
                        IsFullBodyLoaded = true;
                    }
                }
                else
                {
                    navigator.StartProcess(eProcesses.DOWNLOADING_EMBEDDED_WITH_RATE, res * 100);
                }

                // embedded resource changed to read, probably with exetract
                if (IsExtracted(e.Attachment))
                {
                    // set content as base64 src attribute to img tag
                    // if no content - nothing to do, tag will be replaced induvidually by reload attachment

                    string attachFileName = HTMlUtils.GetFileName(e.Attachment.DisplayName); // should have filename with .extension

                    // The extension is the text after the last dot, for example png for logo.png.
                    string ext = attachFileName.Substring(attachFileName.LastIndexOf('.') + 1);

                    byte[] content = e.Attachment.Cryptocontent.MemoryStorage.CreateByteArray();
                    byte[] res_;
                    string resExt;
                    // The image utility may convert both the content and its extension. Dots are
                    // removed from the returned extension so it fits the image MIME type.
                    if (eImageUtils.TryProcess(content, ext, out res_, out resExt))
                    {
                        content = res_;
                        ext = resExt.Replace(".", "");
                    }

                    // The image is passed to the browser as a base64 data source under the
                    // attachment's display name.
                    browser?.AddEmbeddedImage(e.Attachment.DisplayName, HTMlUtils.BuildBase64Src("image/" + ext, Convert.ToBase64String(content)));
                }
            }
        }

        private void Loader_AttachmentUpdate(object sender, CLoadAttachmentUpdateEventArgs e)
        {
            var l = (iCryptomailLoader)sender;
            var att = Attachments.FirstOrDefault(a => a.Id == e.Attachment.Id);

            // Updates are ignored while the extra lock is on, so an open request left pending
            // cannot pop up a preview over the lock page.
            if (att != null && rdAccount.ExtraLock?.IsLocked != true)
            {
                att.Update(e.Attachment);
                // Completes an open request made in OnRequestOpenAtatch before the content had
                // arrived. The flag is cleared first so the file opens only once.
                if (att.HasContent && att.HasOpenAttachRequest)
                {
                    att.HasOpenAttachRequest = false;
                    OpenAttach(att);
                }
            }
        }

        private void Loader_DownloadRateUpdate(object sender, EventArgs e)
        {
            // The loader's rate is a fraction, so it is scaled to a percentage for the progress
            // display.
            navigator.StartProcess(eProcesses.DOWNLOADING_WITH_RATE, loader.DownloadRate * 100);
        }
        #endregion


        #region Restrictions

        void ReCalculateIsReplyEnabled()
        {
            var isHidden = App.GetService<IWindowService>().MainVM.IsHiddenMode;
            // For example, in WEBSERVICE mode with the full body loaded and the main window not
            // hidden, reply is enabled. Turning on hidden mode, or losing the full body, disables
            // it.
            IsReplyEnabled = !isHidden && IsFullBodyLoaded && rdAccount.ServiceMode == eRDServiceMode.WEBSERVICE;
        }

        #endregion

        /// <summary>
        /// Stores the browser and pushes the body into it if extraction has already finished.
        /// </summary>
        public void SetBrowser(IReadingBrowser _browser)
        {
            this.browser = _browser;
            TrySetHTMLToBrowser();
        }


        #region Email delivery

        /// <summary>
        /// loader interaction
        /// </summary>
        private void Attach_DeliveryInfosGetComplete(object sender, CCryptoAttachmentDeliveryInfosGetEventArgs e)
        {

            // Completions for attachments this page did not request, or has already handled, are
            // dropped.
            var attachDilivererProxy = attachsDeliveryInfoReqStates.FirstOrDefault(i => i.Attachment.Id == e.Id);

            //sender instance is not here
            if (attachDilivererProxy == null || !attachDilivererProxy.IsDownloading)
            {
                return;
            }

            // Marked as downloaded even on failure, so that the check for all attachments being
            // done can still finish.
            attachDilivererProxy.State = eDeliveryInfoLoadState.DOWNLOADED;

            var attachment = attachDilivererProxy.Attachment;

            bool isSuccess = e.Result == eRDResourceInfosGetResult.SUCCESS;
            if (isSuccess)
            {
                foreach (var item in attachment.DeliveryInfos)
                {
                    OnDeliveryInfoGot(item, attachment);
                }
            }

            // The attachment rows show DOWNLOADED or DOWNLOADING_FAIL based on the result.
            SetAttachmentDeliveryLoadState(attachment.Id, ToDeliveryLoadStateResult(isSuccess));

            if (IsLoadedDeliveryInfoForAttachments())
            {
                OnTotalDeliveryInfoLoadFinished();
            }
        }

        /// <summary>
        /// Applies a live change only after both the email-level data and this attachment's data
        /// have been downloaded. Otherwise the full reload would add the same entry again.
        /// </summary>
        private void Attach_OnAttachmentDeliveryInfosChanged(object sender, CCryptoOnAttacmentDeliveryInfosChangedEventArgs e)
        {
            if (DeliveryInfoPage == null)
            {
                return;
            }

            if (DeliveryInfoPage.InfoReqState != eDeliveryInfoLoadState.DOWNLOADED)
            {
                return;
            }

            if (GetAtttachLoadDeliveryState(e.Id) != eDeliveryInfoLoadState.DOWNLOADED)
            {
                return;
            }

            var attachment = loader.Attachments.FirstOrDefault(i => i.Id == e.Id);
            if (attachment == null)
            {
                return;
            }

            OnDeliveryInfoGot(e.DeliveryInfo, attachment);
        }

        /// <summary>
        /// Marks the tracking timeline as complete.
        /// </summary>
        void OnTotalDeliveryInfoLoadFinished()
        {
            DeliveryInfoPage.SetTimeLineState(eDeliveryInfoLoadState.DOWNLOADED);
        }

        /// <summary>
        /// Drops entries with a filtered status or for an address that is not a recipient. The rest
        /// become a timeline entry for the body, or for the given attachment, under that addressee.
        /// Attachment entries are marked as downloaded.
        /// </summary>
        void OnDeliveryInfoGot(iDeliveryInfo _deliveryInfo, iAttachment _attachment = null)
        {
            if (!NeedHandleDeliveryInfo(_deliveryInfo))
            {
                return;
            }

            bool hasAttachment = _attachment != null;

            eResourceDeliveryInfo uiInfo = new eResourceDeliveryInfo(hasAttachment ? eUIResourceType.ATTACH : eUIResourceType.EMAIL_BODY, eMarshaller.ToUIResourceDeliveryStatus(_deliveryInfo.Status));
            uiInfo.CopyFrom(_deliveryInfo);

            if (hasAttachment)
            {
                uiInfo.CopyFrom(_attachment);
            }

            var infoVM = DeliveryInfoPage.AddDeliveryInfo(uiInfo.Addresse, uiInfo);

            if (hasAttachment)
            {
                if (infoVM.LoadState != eDeliveryInfoLoadState.DOWNLOADED)
                {
                    infoVM.LoadState = eDeliveryInfoLoadState.DOWNLOADED;
                }
            }
        }

        /// <summary>
        /// Returns NOT_DOWNLOADED for attachments that have no request entry.
        /// </summary>
        private eDeliveryInfoLoadState GetAtttachLoadDeliveryState(int _id)
        {
            var atState = attachsDeliveryInfoReqStates.FirstOrDefault(i => i.Attachment.Id == _id);
            if (atState == null)
            {
                return eDeliveryInfoLoadState.NOT_DOWNLOADED;
            }
            return atState.State;
        }

        /// <summary>
        /// Live email-level changes are applied only once the first full load has finished.
        /// </summary>
        private void Loader_OnDeliveryInfosChanged(object sender, CCryptoOnDeliveryInfosChangedEventArgs e)
        {
            var deliveryPage = DeliveryInfoPage;
            if (deliveryPage == null)
            {
                return;
            }

            if (deliveryPage.InfoReqState != eDeliveryInfoLoadState.DOWNLOADED)
            {
                return;
            }

            OnDeliveryInfoGot(e.DeliveryInfo);
        }

        private void Loader_DeliveryInfosGetComplete(object sender, CCryptoDeliveryInfosGetEventArgs e)
        {

            var deliveryPage = DeliveryInfoPage;

            // if it is deleived or not inited, nothing to do
            if (deliveryPage == null || deliveryPage.InfoReqState != eDeliveryInfoLoadState.DOWNLOADING)
            {
                return;
            }

            bool isSuccess = e.Result == eRDResourceInfosGetResult.SUCCESS;
            if (isSuccess)
            {
                OnEmailDeliveryInfosGetComplete(deliveryPage);
            }
            // The state is set only after processing, so live-change handlers stay inactive while
            // the initial data is being applied.
            deliveryPage.InfoReqState = ToDeliveryLoadStateResult(isSuccess);
        }

        /// <summary>
        /// Builds each recipient's timeline from the email-level entries, then starts the
        /// attachment-level requests. If there are no attachments, the timeline is marked complete
        /// at once.
        /// </summary>
        void OnEmailDeliveryInfosGetComplete(eReadingEmailTrackingPageVM _page)
        {
            var loaderDeliveryInfosEmails = loader.DeliveryInfos.ToList();

            // processes per each recipient (group all response from one recipient)
            foreach (var def in ToDistinctRecipients(loader.EmailHeader))
            {
                // Entries are matched to a recipient with the address comparer.
                var hanldeItems = loaderDeliveryInfosEmails.Where(i => new eAddressEqulityComparer().Equals(i.Addressee, def)).ToList();

                if(PROCESS_DELIVERY_ACCESS_DENIED_SEPARATELY)
                {
                    // Removal uses exact string equality, unlike the comparer-based match above.
                    loaderDeliveryInfosEmails.RemoveAll(i => i.Addressee == def);
                }

                ProcessDeliveryInfosPerAddresse(hanldeItems, def, _page);
            }

            if (PROCESS_DELIVERY_ACCESS_DENIED_SEPARATELY)
            {
                ProcessAccessDenyInfo(loaderDeliveryInfosEmails, _page);
            }

            // when we have events processed we have already load/downloads resources, and can load their events
            if (loader.Attachments.Any())
            {
                LoadDeliveryInfosForAttachments();
            }
            else
            {
                OnTotalDeliveryInfoLoadFinished();
            }

        }

        /// <summary>
        /// Builds one recipient's timeline. For example, with two attachments and the sent-items
        /// flag set, it starts with three NONE entries (two attachments and the body), followed by
        /// every entry whose status passes the filter.
        /// </summary>
        void ProcessDeliveryInfosPerAddresse(List<iDeliveryInfo> _loaderInfosForAddresse, string _address, eReadingEmailTrackingPageVM _page)
        {
            // user can recall part of email for one address - need combile data, so collect individual deliveries to list
            var handledItems = new List<eResourceDeliveryInfo>();

            if (GENERATE_DELIVERY_SENT_ITEMS)
            {
                // we cant know the time email sent - using email recieve time
                InflateDeliveryInfoState(handledItems, eUIResourceDeliveryStatus.NONE, loader.EmailHeader.Date);
            }

            // process timeline info
            foreach (var info in _loaderInfosForAddresse)
            {
                // Only the status is checked here; the address was already matched by the caller.
                if (NeedHandleDeliveryInfo(info.Status))
                {
                    eResourceDeliveryInfo deliveryInfo = new eResourceDeliveryInfo(eUIResourceType.EMAIL_BODY, eMarshaller.ToUIResourceDeliveryStatus(info.Status));
                    deliveryInfo.CopyFrom(info);

                    handledItems.Add(deliveryInfo);
                }
            }

            // While the sent-items flag is on, the list always holds at least the body entry, so
            // every recipient gets a timeline.
            if (handledItems.Any())
            {
                _page.SetDeliveryInfo(_address, handledItems);
            }
        }

        /// <summary>
        /// Groups RECEIVED-status entries by addressee and passes each group to the page's
        /// access-denied display.
        /// </summary>
        static void ProcessAccessDenyInfo(List<iDeliveryInfo> _loaderDeliveryInfosEmails, eReadingEmailTrackingPageVM _page)
        {
            Dictionary<string, List<iDeliveryInfo>> accessDenyInfos = new Dictionary<string, List<iDeliveryInfo>>();

            var accessDeniedsPerEmail = _loaderDeliveryInfosEmails
                .Where(i => i.Status == eResourceDeliveryStatus.RECEIVED)
                .GroupBy(i => i.Addressee)
                .Select(i => new
                {
                    Email = i.Key,
                    DeliveryInfo = i.Select(p =>
                    {
                        eResourceDeliveryInfo deliveryInfo = new eResourceDeliveryInfo(eUIResourceType.EMAIL_BODY, eMarshaller.ToUIResourceDeliveryStatus(p.Status));
                        deliveryInfo.CopyFrom(p);
                        return deliveryInfo;
                    })
                });

            foreach (var info in accessDeniedsPerEmail)
            {
                _page.SetDeliveryInfoDeniedAccess(info.Email, info.DeliveryInfo.ToList());
            }
        }

        /// <summary>
        /// An entry is handled only if both its status and its addressee pass.
        /// </summary>
        bool NeedHandleDeliveryInfo(iDeliveryInfo _deliveryInfo)
        {
            return NeedHandleDeliveryInfo(_deliveryInfo.Status) && NeedHandleDeliveryInfo(_deliveryInfo.Addressee);
        }

        bool NeedHandleDeliveryInfo(string _address)
        {
            // Checks whether the address is among the recipients under the address comparer. The
            // sender counts only if they are also a recipient.
            return ToDistinctRecipients(loader.EmailHeader).FirstOrDefault(i => new eAddressEqulityComparer().Equals(i, _address)) != null;
        }


        /// <summary>
        /// RECEIVED, RECALLED and RECALLED_DELAYED entries are left out of the timelines; every
        /// other status is kept.
        /// </summary>
        static bool NeedHandleDeliveryInfo(eResourceDeliveryStatus _status)
        {
            if (_status == eResourceDeliveryStatus.RECEIVED || _status == eResourceDeliveryStatus.RECALLED || _status == eResourceDeliveryStatus.RECALLED_DELAYED)
            {
                return false;
            }

            return true;
        }

        bool IsLoadingDeliveryInfoForAttachments()
        {
            // False for an empty list. Entries are added only as DOWNLOADING, so just after
            // LoadDeliveryInfosForAttachments this is true exactly when at least one request
            // started.
            bool res = attachsDeliveryInfoReqStates.Any() && attachsDeliveryInfoReqStates.All(i => i.IsDownloading);
            return res;
        }

        bool IsLoadedDeliveryInfoForAttachments()
        {
            // True for an empty list, because All on no items returns true.
            bool res = attachsDeliveryInfoReqStates.All(i => i.IsDonwloaded);
            return res;
        }

        /// <summary>
        /// Requests delivery data for every attachment and marks each row as started or failed. If
        /// no request started, the timeline is marked complete at once, because no completion event
        /// will arrive to do it.
        /// </summary>
        void LoadDeliveryInfosForAttachments()
        {
            attachsDeliveryInfoReqStates.Clear();

            foreach (var att in loader.Attachments)
            {
                var res = loader.AttachmentDeliveryInfosGet(att);

                var isStarted = IsSuccess(res);

                SetAttachmentDeliveryLoadState(att.Id, ToDeliveryLoadStateStartResult(isStarted));

                if (isStarted)
                {
                    attachsDeliveryInfoReqStates.Add(new eAttachmentDeliveryInfoLoadData(att, eDeliveryInfoLoadState.DOWNLOADING));
                }
            }

            var tim = IsLoadingDeliveryInfoForAttachments() ? eDeliveryInfoLoadState.DOWNLOADING : eDeliveryInfoLoadState.DOWNLOADED;
            DeliveryInfoPage.SetTimeLineState(tim);
        }

        /// <summary>
        /// Called by the tracking tab. It puts the page into DOWNLOADING or DOWNLOADING_FAIL and
        /// returns whether the request started.
        /// </summary>
        bool OnRequestLoadDeliveryInfo()
        {
            var res = loader.DeliveryInfosGet();

            var isStarted = IsSuccess(res);

            DeliveryInfoPage.InfoReqState = ToDeliveryLoadStateStartResult(isStarted);

            return isStarted;
        }

        /// <summary>
        /// Appends one entry per attachment, then one for the body, all with the given status and
        /// time.
        /// </summary>
        void InflateDeliveryInfoState(List<eResourceDeliveryInfo> _deliveryInfos, eUIResourceDeliveryStatus _status, DateTime _time)
        {
            foreach (var att in loader.Attachments)
            {
                eResourceDeliveryInfo att_ = new eResourceDeliveryInfo(eUIResourceType.ATTACH, _status, _time);
                att_.CopyFrom(att);

                _deliveryInfos.Add(att_);
            }

            _deliveryInfos.Add(new eResourceDeliveryInfo(eUIResourceType.EMAIL_BODY, _status, _time));
        }

        /// <summary>
        /// Updates the matching attachment row under every addressee group on the tracking page.
        /// </summary>
        void SetAttachmentDeliveryLoadState(int _id, eDeliveryInfoLoadState _infoLoadState)
        {
            var page = DeliveryInfoPage;

            foreach (var item in page.Items)
            {
                var attVm = item.Items.FirstOrDefault(i => i.Id == _id && i.Type == eUIResourceType.ATTACH);
                if (attVm != null)
                {
                    attVm.LoadState = _infoLoadState;
                }
            }
        }
        #endregion

        #region Static methods
        static bool IsSuccess(eClientCryptomailLoadDeliveryInfosStartResult _result)
        {
            return _result == eClientCryptomailLoadDeliveryInfosStartResult.SUCCESS;
        }

        static eDeliveryInfoLoadState ToDeliveryLoadStateResult(bool _isSuccess)
        {
            return _isSuccess ? eDeliveryInfoLoadState.DOWNLOADED : eDeliveryInfoLoadState.DOWNLOADING_FAIL;
        }

        static eDeliveryInfoLoadState ToDeliveryLoadStateStartResult(bool _isStarted)
        {
            return _isStarted ? eDeliveryInfoLoadState.DOWNLOADING : eDeliveryInfoLoadState.DOWNLOADING_FAIL;
        }

        #endregion

        #region Recall

        /// <summary>
        /// Asks the user to confirm, then starts an immediate recall. The tab moves to RECALLING or
        /// RECALLING_FAIL based on whether the recall started.
        /// </summary>
        bool OnRequestRecall()
        {
            if (eMessageBoxes.ShowRecallApproveMessage() == false)
            {
                return false;
            }

            var res = loader.Recall(RECALL_DELAYED_DATETIME_EMPTY);

            var success = res == eClientCryptomailResourceRecallStartResult.SUCCESS;
            RecallPage.RecallState = success ? eRecallState.RECALLING : eRecallState.RECALLING_FAIL;
            return success;
        }

        void AnalyzeLoaderRecallData()
        {
            // The recall tab may not exist, so the call is conditional.
            RecallPage?.SetRecallData(loader.RecallDelayedDate, loader.RecalledDate, loader.IsRecalled);
        }

        /// <summary>
        /// feauture is enabled only for owner and has any reciever that has not owner address
        /// </summary>
        /// <returns></returns>
        bool IsRecallFeatureEnabled()
        {
            return IsEmailOwner  && HasEmailAnyNotOwnerReciepient();
        }

        /// <summary>
        /// Returns true as soon as one address differs from the current account under the comparer.
        /// For example, an email sent only to the sender gives false.
        /// </summary>
        bool HasAnyNotOwnerReciepient(IEnumerable<iEmailGroup> _group)
        {
            foreach(var row in _group)
            {
                foreach(var auddr in row.Addresses)
                {
                    if(IsCurrentEmail(auddr.Address) == false)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        bool HasEmailAnyNotOwnerReciepient()
        {
            // Checks To, then Bcc, then Cc, and stops at the first non-owner address.
            if (HasAnyNotOwnerReciepient(loader.EmailHeader.To))
            {
                return true;
            }

            if (HasAnyNotOwnerReciepient(loader.EmailHeader.Bcc))
            {
                return true;
            }

            if (HasAnyNotOwnerReciepient(loader.EmailHeader.Cc))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Recall event on cryptomail
        /// </summary>
        void Loader_OnRecalled(object sender, CCryptoOnRecallEventArgs e)
        {
            var recPage = this.RecallPage;
            if (recPage == null)
            {
                return;
            }

            // An email already marked as recalled keeps its first recorded time.
            if (recPage.RecallState != eRecallState.RECALLED)
            {
                SetRecalledTime(e.RecalledDate, recPage);
                recPage.RecallState = eRecallState.RECALLED;
            }
        }

        void SetRecalledTime(DateTime _time, eReadingRecallTabVM _page)
        {
            // Converts to local time and formats it as a two-digit day, full month name,
            // four-digit year and 24-hour time.
            _page.RecalledTime = _time.ToLocalTime().ToString("dd MMMM yyyy, HH:mm");
        }

        private void Loader_RecallComplete(object sender, CCryptoRecallEventArgs e)
        {
            var recPage = this.RecallPage;
            // Only a recall started from this tab, still RECALLING, is finished here.
            if(recPage == null || recPage.RecallState != eRecallState.RECALLING)
            {
                return;
            }

            var isSuccess = e.Result == eRDResourceRecallResult.SUCCESS;
            if(isSuccess)
            {
                SetRecalledTime(e.RecalledDate, recPage);
            }

            recPage.RecallState = isSuccess ? eRecallState.RECALLED : eRecallState.RECALLING_FAIL;
        }

        #endregion
        #endregion
    }
}
