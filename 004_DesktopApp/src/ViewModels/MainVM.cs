/*
 * Drives the main window: it mirrors the client's mail accounts as EmailAccountVM items, tracks
 * the current account and the active page, and routes commands to compose, settings, account and
 * start pages through the navigator. Construction loads the accounts from the singleton client and
 * subscribes to add and remove events on the account list. It also listens for the navigator's
 * ActivePage changes and reads the update flag from the shared version manager. HasAnyRdClient is
 * recomputed whenever accounts or any account's services change, and it decides whether a mailto
 * link opens compose or settings. On page load, the first command-line argument is tried as a
 * mailto link, then as a secure-mail link, and otherwise the start page is shown.
 */
using DesktopApp.Commands;
using DesktopApp.Extensions;
using DesktopApp.Interfaces;
using DesktopApp.Model;
using DesktopApp.Navigation;
using DesktopApp.Services.Singleton;
using DesktopApp.Structs;
using DesktopApp.Utils;
using DesktopApp.Views;
using DesktopApp.ViewModels.EmailComposing;
using DesktopApp.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using xClientInterfaces;
using System.Windows;

namespace DesktopApp.ViewModels
{
    class MainVM : BaseVM, INotifyPropertyChanged, IDisposable
    {
        public MainVM(INavigator navigator)
            : base(navigator, null)
        {
            // The client must be set before LoadClientData, which reads its EmailAccounts.
            this.client = eClientManager.Instance().Client;
            EmailAccounts = new ObservableCollection<EmailAccountVM>();

            // This runs before EmailAccounts.CollectionChanged is subscribed below, so the
            // accounts added while loading don't reach that handler. LoadClientData selects the
            // first account itself.
            LoadClientData();

            // We're lazy for now: Avoid executing the first call inside the constructor
            this.PageLoadedCommand = new RelayCommand(p => this.PageLoadedAction());
            this.ShowSettingsCommand = new RelayCommand(p => this.OpenSettingsAction());
            this.NewEmailCommand = new RelayCommand(p => this.OnRequestNewEmail());
            this.ChangeCurrentAccountCommand = new RelayCommand(p => this.OnRequestChangeCurrentAccount((EmailAccountVM)p));
            this.RaiseFilteringCommand = new RelayCommand(p => this.OnRequestFilterEmails());
            this.ExplorerClosingCommand = new RelayCommand(e => this.OnMainWindowClosing((CancelEventArgs)e));

            // Back navigation is delegated to the active page's own view model when it implements
            // INavigationPage.
            this.GoBackCommand = new RelayCommand((p) => this.GoBackExecute(p), (p) => this.CanGoBackExecute(p));

            this.EmailAccounts.CollectionChanged += this.EmailAccounts_CollectionChanged;
            ((MainNavigatePage)this.navigator).PropertyChanged += MainVM_PropertyChanged;

            SetTitle();
            CheckAppHasVersionRecommended();
        }

        /// <summary>
        /// Returns false when there is no active page, no DataContext, or a DataContext that is not
        /// an INavigationPage.
        /// </summary>
        protected override bool CanGoBackExecute(object a)
        {
            return (((this.ActivePage?.DataContext) as INavigationPage)?.CanGoBack) ?? false;
        }

        protected override void GoBackExecute(object sender)
        {
            if (this.CanGoBackExecute(sender))
            {
                (this.ActivePage.DataContext as INavigationPage).GoBackCommand.Execute(sender);
            }
        }

        void SetTitle()
        {
            // Builds the title as product name, version and a trailing space, then the
            // configuration name.
            WindowTitle = $"{System.Windows.Forms.Application.ProductName} {$"{App.CurrentEx.Version} "}{eAssemblyUtils.GetConfigurationName(false)}";
        }

        /// <summary>
        /// Only ActivePage changes are handled. The page is copied from the navigator, and
        /// CanGoBack is re-announced so a bound back button refreshes.
        /// </summary>
        private void MainVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(MainNavigatePage.ActivePage):
                    this.ActivePage = this.navigator.ActivePage;
                    this.OnPropertyChanged(nameof(this.CanGoBack));
                    break;
            }
        }

        /// <summary>
        /// When there is no current account, or the current one was removed, the first remaining
        /// account becomes current, or null if the list is empty.
        /// </summary>
        private void EmailAccounts_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.CurrentAccount == null)
            {
                this.SetFirstEmailAccountAsCurrent();
                return;
            }
            else if (!this.EmailAccounts.Contains(this.CurrentAccount))
            {
                this.SetFirstEmailAccountAsCurrent();
            }

            this.InvalidateHasAnyRdClientProperty();
        }

        private void SetFirstEmailAccountAsCurrent()
        {
            OnRequestChangeCurrentAccount(this.EmailAccounts.FirstOrDefault());
        }


        /// <summary>
        /// Undoes the constructor's subscriptions, disposes the navigator, detaches and disposes
        /// every account view model, then detaches the client list events before calling the base
        /// cleanup.
        /// </summary>
        protected override void CleanUpManagedResources()
        {
            if (versionManager != null)
            {
                versionManager.OnVersionRecommendedChanged -= this.AppVersionInfo_OnVersionRecommendedChanged;
            }

            if (navigator != null)
            {
                (navigator as MainNavigatePage).PropertyChanged -= MainVM_PropertyChanged;
                navigator.Dispose();
            }

            this.ClearEmailAccounts();
            this.ReleaseClient();
            base.CleanUpManagedResources();
        }

        public ICommand PageLoadedCommand { get; }

        public ICommand ShowSettingsCommand { get; }

        public ICommand HelpCommand { get; }

        public ICommand NewEmailCommand { get; }

        public ICommand ChangeCurrentAccountCommand { get; }

        public ICommand RaiseFilteringCommand { get; }

        public ICommand ExplorerClosingCommand { get; }

        bool isHiddenMode;
        public bool IsHiddenMode
        {
            get => this.isHiddenMode;
            set => this.SetProperty(ref isHiddenMode, value);
        }

        /// <summary>
        /// The setter is private; the value changes only through MainVM_PropertyChanged, which
        /// copies the navigator's page.
        /// </summary>
        FrameworkElement activePage;
        public FrameworkElement ActivePage
        {
            get => this.activePage;
            private set => this.SetProperty(ref activePage, value);
        }

        iClient client;
        iEmailAccounts emailAccounts;

        public ObservableCollection<EmailAccountVM> EmailAccounts { get; }

        public string WindowTitle { get; private set; }

        public EmailAccountVM CurrentAccount
        {
            get => this.currentAccount;
            set => this.SetProperty(ref currentAccount, value);
        }
        EmailAccountVM currentAccount;

        public string MailSearchFilter
        {
            get => this.mailSearchFilter;
            set => this.SetProperty(ref mailSearchFilter, value);
        }
        string mailSearchFilter;

        public bool HasAnyRdClient
        {
            get => this.hasAnyRdClient;
            private set => this.SetProperty(ref hasAnyRdClient, value);
        }
        bool hasAnyRdClient;

        public bool IsUpdateAvailable
        {
            get => this.isUpdateAvailable;
            private set => this.SetProperty(ref isUpdateAvailable, value);
        }
        bool isUpdateAvailable;

        /// <summary>
        /// Static, so one version manager, resolved through App.GetService when the type
        /// initializes, is shared by every MainVM.
        /// </summary>
        static readonly IAppVersionManager versionManager = App.GetService<IAppVersionManager>();

        private void InvalidateHasAnyRdClientProperty()
        {
            // Reads the client's account model rather than the view models. The result is true if
            // any account has at least one RD account.
            this.HasAnyRdClient = this.emailAccounts.Items.Any(i => i.RDAccounts.Items.Any());
        }

        private void LoadClientData()
        {
            this.emailAccounts = this.client.EmailAccounts;

            foreach (var account in this.emailAccounts.Items)
            {
                this.AddEmailAccount(account);
            }

            // Subscribed after the initial loop, so accounts added later arrive only through these
            // events.
            this.emailAccounts.AddingStateChange += this.EmailAccounts_AddingStateChange;
            this.emailAccounts.RemoveComplete += this.EmailAccounts_RemoveComplete;

            this.SetFirstEmailAccountAsCurrent();

            this.InvalidateHasAnyRdClientProperty();

            versionManager.OnVersionRecommendedChanged += AppVersionInfo_OnVersionRecommendedChanged;
        }

        private void ClearEmailAccounts()
        {
            // Handlers are detached before Dispose so the disposed view models can no longer call
            // back into this instance.
            this.EmailAccounts.ToList().ForEach(a =>
            {
                a.Click -= this.EmailAccount_Click;
                a.OnServices_CollectionChanged -= this.EmailAccount_OnServices_CollectionChanged;
                a.Dispose();
            });

            this.EmailAccounts.Clear();
        }

        private void AppVersionInfo_OnVersionRecommendedChanged(Version a)
        {
            this.CheckAppHasVersionRecommended();
        }

        private void CheckAppHasVersionRecommended()
        {
            IsUpdateAvailable = versionManager.HasVersionRecommended;
        }

        private void EmailAccount_OnServices_CollectionChanged()
        {
            this.InvalidateHasAnyRdClientProperty();
        }

        /// <summary>
        /// Detaches the account-list handlers when the list was loaded. The client field is set to
        /// null only in the other branch.
        /// </summary>
        private void ReleaseClient()
        {
            if (this.client == null)
            {
                return;
            }

            if (this.emailAccounts != null)
            {
                this.emailAccounts.AddingStateChange -= this.EmailAccounts_AddingStateChange;
                this.emailAccounts.RemoveComplete -= this.EmailAccounts_RemoveComplete;
            }
            else
            {
                this.client = null;
            }
        }

        /// <summary>
        /// Handlers are attached before Add. Add then triggers current-account selection, and
        /// ResetRdAccounts builds the services, whose changes recompute HasAnyRdClient.
        /// </summary>
        private void AddEmailAccount(iEmailAccount _account)
        {
            var vm = new EmailAccountVM(_account);
            vm.Click += this.EmailAccount_Click;
            vm.OnServices_CollectionChanged += this.EmailAccount_OnServices_CollectionChanged;

            this.EmailAccounts.Add(vm);
            vm.ResetRdAccounts();
        }

        /// <summary>
        /// Only the SUCCESS state adds anything. The new account is looked up by
        /// address in the client's list and ignored if it isn't found.
        /// </summary>
        private void EmailAccounts_AddingStateChange(object sender, EAAddStateChangeEventArgs e)
        {
            if (e.CurrState == eEAAddExecutorState.SUCCESS)
            {
                // the user don't re-entered a passwort or something simlar
                if (e.Email == null)
                {
                    return;
                }

                var emailAccount = emailAccounts.Find(e.Email);

                if (emailAccount == null)
                {
                    return;
                }

                this.AddEmailAccount(emailAccount);
            }
        }

        /// <summary>
        /// Matches the view model by Email string. Disposing before removal stops its event
        /// handling, and the removal then reselects the current account if needed.
        /// </summary>
        private void EmailAccounts_RemoveComplete(object sender, EARemoveCompleteEventArgs e)
        {
            var account = this.EmailAccounts.FirstOrDefault(a => a.Email == e.Email);

            if (account != null)
            {
                account.Dispose();
                this.EmailAccounts.Remove(account);
            }
        }

        /// <summary>
        /// Stops at once when the window service reports CheckInternalBringing. Otherwise only the
        /// first argument after the program path is examined, and it is null when no argument was
        /// passed.
        /// </summary>
        private void PageLoadedAction()
        {
            if (App.GetService<IWindowService>().CheckInternalBringing())
            {
                return;
            }

            var args = Environment.GetCommandLineArgs()
                                              .Skip(1)
                                              .FirstOrDefault();

            if (this.HandleMailToLink(args))
            {
                return;
            }

            else if (!ClientModelController.ParseLink(args, out var link, out var parameters))
            {
                Logger.Info($"PageLoadedAction() => ShowStartPage()");

                // everything else should be treated like a normal start
                this.ShowStartPage(this);
            }
            else
            {
                Logger.Info($"PageLoadedAction() => ShowOpeningPage({args})");

                // show a message window / or directly navigate to the secure mail
                MainStartWindow.ShowMail(link, parameters);
            }
        }

        /// <summary>
        /// Returns true for every mailto link, even when the settings page is opened instead of
        /// compose because no RD account exists yet.
        /// </summary>
        public bool HandleMailToLink(string _link)
        {
            if (_link.IsMailTo())
            {
                if (this.HasAnyRdClient)
                {
                    // show the compose mail page
                    var info = _link.ParseMailToScheme();
                    this.ShowComposeClientSwitcherWindow(ShowStartPage, info);
                }
                else
                {
                    this.OpenSettingsAction();
                }
                return true;
            }
            return false;
        }

        private void ShowStartPage(object sender)
        {
            this.navigator.ShowPage(new StartPage());
        }

        private void OnMainWindowClosing(CancelEventArgs args)
        {
            // true, if successfull delete the information; Cancel otherwise
            if (!EnsureActiveComposeDiscarding())
            {
                // Setting Cancel keeps the window open so the unfinished compose page is not lost.
                args.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Matches a mail when MailSearchFilter occurs in its Subject or Sender, ignoring case. For
        /// example, "inv" matches the subject "Invoice". The first item of the folder's Emails
        /// collection is then selected.
        /// </summary>
        private void OnRequestFilterEmails()
        {
            if (this.CurrentAccount == null || CurrentAccount.CurrentFolder == null)
            {
                return;
            }

            this.CurrentAccount.CurrentFolder.EmailsView.Filter = new Predicate<object>(f => ((eEmailVM)f).Subject.IndexOf(this.MailSearchFilter ?? string.Empty, StringComparison.InvariantCultureIgnoreCase) != -1 ||
                                                                                             ((eEmailVM)f).Sender.IndexOf(this.MailSearchFilter ?? string.Empty, StringComparison.InvariantCultureIgnoreCase) != -1);

            this.CurrentAccount.SelectMail(this.CurrentAccount.CurrentFolder.Emails.FirstOrDefault());
        }

        /// <summary>
        /// Uses the same pattern as the selection methods: a no-op for the same account, otherwise
        /// it moves the IsCurrent flag and stores the new account, which may be null.
        /// </summary>
        private void OnRequestChangeCurrentAccount(EmailAccountVM _account)
        {
            if (this.CurrentAccount != _account)
            {
                if (this.CurrentAccount != null)
                    this.CurrentAccount.IsCurrent = false;

                if (_account != null)
                    _account.IsCurrent = true;

                this.CurrentAccount = _account;
            }
        }

        private static bool EnsureActiveComposeDiscarding()
        {
            return MainStartWindow.EnsureActiveComposeDiscarding();
        }

        private void OnRequestNewEmail()
        {
            // check if we can navigate to another page
            // becaue may have a non-completed compose-page
            if (!EnsureActiveComposeDiscarding())
            {
                return;
            }

            this.ShowComposeClientSwitcherWindow(ShowStartPage);
        }

        /// <summary>
        /// A null info becomes a fresh item. BundleType, AccountAddress and Provider are always
        /// overwritten. The view model is registered with the compose manager, and the page is
        /// shown here only when the view model is not NavigatorPageAware.
        /// </summary>
        private void StartComposeEmailForRdClient(string _email, string _service, eMailItemInfo _info, Action<object> goBack)
        {
            if (_info == null)
            {
                _info = new eMailItemInfo();
            }

            _info.BundleType = Enums.eMailType.NEW;
            _info.AccountAddress = _email;
            _info.Provider = _service;

            var vm = new eComposeEmailVM(this.navigator, _info, goBack);
            eComposeEmailVM_Manager.GetInstance().Wrappers.Add(vm);

            if (!vm.NavigatorPageAware)
            {
                this.navigator.ShowPage(new ComposeEmailPage(), vm);
            }
        }

        /// <summary>
        /// With a valid AccountAddress, only that account's RD accounts are offered; otherwise all
        /// accounts' RD accounts are. With 0, nothing is shown. With 1 that is not DROPPED_OUT,
        /// compose opens directly. A single dropped-out account, or 2 or more, leads to the
        /// switcher page.
        /// </summary>
        internal void ShowComposeClientSwitcherWindow(Action<object> onDiscard, eMailItemInfo info = null)
        {
            List<iRDAccount> rdAccounts = null;

            // lookup which rd accounts for which email address

            if (info != null && info.AccountAddress.IsValidAddress())
            {
                rdAccounts = this.emailAccounts.Items
                                               .Where(a => a.Email == info.AccountAddress)
                                               .SelectMany(i => i.RDAccounts.Items)
                                               .ToList();
            }
            else
            {
                rdAccounts = this.emailAccounts.Items
                                               .SelectMany(i => i.RDAccounts.Items)
                                               .ToList();
            }

            switch (rdAccounts.Count())
            {
                case 0:
                    return;
                case 1:
                    var a = rdAccounts[0];

                    if (a.ServiceMode != eRDServiceMode.DROPPED_OUT)
                    {
                        this.StartComposeEmailForRdClient(a.ClientId.EmailLogin, a.ClientId.ServiceId, info, onDiscard);
                        return;
                    }
                    break;
            }

            // Actual client switcher window
            var vm = new eComposeEmailPageClientSwitcher(onDiscard,
                                                         rd =>
                                                         {
                                                             this.StartComposeEmailForRdClient(rd.Email, rd.Service, info, onDiscard);
                                                         },
                                                         rdAccounts);

            this.navigator.ShowPage(new ComposeEmailPageSwitcher(), vm);
        }

        /// <summary>
        /// Does nothing when settings is already showing or an active compose is not discarded.
        /// </summary>
        private void OpenSettingsAction()
        {
            if (this.ActivePage is SettingsPage || !EnsureActiveComposeDiscarding())
            {
                return;
            }

            // Captured before navigating, so the settings page's back action can return to the
            // same secure mail link or fall back to the start page.
            var activeVM = this.navigator.ActivePage?.DataContext;

            var vm = new SettingsVM(this.navigator,
                                    (p) =>
                                    {
                                        if (activeVM is ShowSecureEmailVM)
                                        {
                                            MainStartWindow.ShowMail(((ShowSecureEmailVM)activeVM).LinkStr);
                                        }
                                        else
                                        {
                                            this.ShowStartPage(this);
                                        }
                                    });

            this.navigator.ShowPage(new SettingsPage(), vm);
        }

        /// <summary>
        /// The sender must be an EmailAccountVM. The editing page opens for that account's address.
        /// </summary>
        private void EmailAccount_Click(object sender, EventArgs e)
        {
            var vm = new EAEditingVM(this.navigator, ((EmailAccountVM)sender).Email, null);
            this.navigator.ShowPage(new EmailAccountSettingsPage(), vm);
        }
    }
}
