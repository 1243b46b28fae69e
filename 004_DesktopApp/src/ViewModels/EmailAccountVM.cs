/*
 * Presents one mail account to the UI: its folders, the secure services built from the account's
 * RD accounts, and which folder, service and mail are selected. The constructor that takes an
 * account subscribes to that account's RD account events. A refresh rebuilds Services from
 * scratch, while a removal disposes and drops only the matching service. Every change to Services
 * raises OnServices_CollectionChanged, then reselects the first service if the current one is
 * gone. The three Select methods share one pattern: clear IsSelected on the old item, set it on
 * the new one, then store it. Dispose runs once, unsubscribes from the account and disposes every
 * service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using DesktopApp.Commands;
using xClientInterfaces;

namespace DesktopApp.ViewModels
{
    public class EmailAccountVM : eEmailAccountBaseVM, IDisposable
    {
        /// <summary>
        /// Raised by ClickCommand with no payload, so the subscriber must use the sender to know
        /// which account was clicked.
        /// </summary>
        public event EventHandler Click;

        private readonly iEmailAccount account;
        /// <summary>
        /// Raised on every change to Services, before the current service is reselected, so
        /// listeners can recompute anything that depends on the service list.
        /// </summary>
        public event Action OnServices_CollectionChanged;

        public EmailAccountVM()
            : base()
        {
            this.ClickCommand = new RelayCommand((p) => this.ClickAction());
            // Subscribed here because the account constructor chains to this one through this(),
            // so both constructors get the handler.
            this.Services.CollectionChanged += this.Services_CollectionChanged;

            if (this.CurrentFolder != null && this.CurrentFolder.Emails.Any())
            {
                this.SelectMail(this.CurrentFolder.Emails[0]);
            }
        }

        private bool isDisposed;

        private bool isCurrent;

        public bool IsCurrent
        {
            get => isCurrent;
            set => SetProperty(ref this.isCurrent, value);
        }

        /// <summary>
        /// Assigned only in the account constructor after the null check, so ResetRdAccounts needs
        /// an instance built with a non-null account.
        /// </summary>
        public List<iRDAccount> RDAccounts { get; }

        public eFolderViewModel CurrentFolder
        {
            get => currentFolder;
            set => SetProperty(ref currentFolder, value);
        }

        public eSelectableEmailServiceVM CurrentService
        {
            get => currentService;
            set => SetProperty(ref currentService, value);
        }

        public eEmailVM CurrentMail
        {
            get => currentMail;
            set => SetProperty(ref currentMail, value);
        }

        /// <summary>
        /// With a null account it returns early, leaving Email, the event subscriptions, RDAccounts
        /// and the three Select commands unset.
        /// </summary>
        public EmailAccountVM(iEmailAccount a)
            : this()
        {
            this.account = a;

            if (a == null)
            {
                return;
            }

            this.Email = a.Email;

            // We're lazy here and we remove the event if we remove the account
            a.RDAccounts.RemoveComplete += RDAccounts_RemoveComplete;
            // Both handlers are removed again in Dispose(bool).
            a.RDAccountsRefreshed += Account_RDAccountsRefreshed;

            this.RDAccounts = new List<iRDAccount>();

            this.SelectFolderCommand = new RelayCommand((p) => this.SelectFolder((eFolderViewModel)p));
            this.SelectMailCommand = new RelayCommand((p) => this.SelectMail((eEmailVM)p));
            this.SelectServiceCommand = new RelayCommand((p) => this.SelectService((eSelectableEmailServiceVM)p));
        }

        public ObservableCollection<eFolderViewModel> Folders { get; } = new ObservableCollection<eFolderViewModel>();

        public ObservableCollection<eSelectableEmailServiceVM> Services { get; } = new ObservableCollection<eSelectableEmailServiceVM>();

        public ICommand SelectFolderCommand { get; }

        public ICommand SelectMailCommand { get; }

        public ICommand SelectServiceCommand { get; }

        public ICommand ClickCommand { get; }

        eFolderViewModel currentFolder;
        eSelectableEmailServiceVM currentService;
        eEmailVM currentMail;

        /// <summary>
        /// The isDisposed flag makes repeated calls do nothing. The disposing argument is not read,
        /// so the finalizer path also unsubscribes and disposes the services.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            isDisposed = true;

            if (account != null && account.RDAccounts != null)
            {
                account.RDAccounts.RemoveComplete -= RDAccounts_RemoveComplete;
                account.RDAccountsRefreshed -= Account_RDAccountsRefreshed;
            }

            ClearServices();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~EmailAccountVM()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Adds the account's own address to its cached addresses and removes duplicates. For
        /// example, a cache of "a@x" and "b@x" with Email "a@x" yields "a@x" and "b@x". A null
        /// cache yields only Email.
        /// </summary>
        public IEnumerable<string> GetAddressCache()
        {
            List<string> list = account.EmailAddressesCache?.ToList() ?? new List<string>();
            list.Add(Email);
            return list.Distinct();
        }

        /// <summary>
        /// Rebuilds the service list from the account's current RD accounts. Each Add raises
        /// Services_CollectionChanged, so the first added service is already selected before the
        /// final SelectService call runs.
        /// </summary>
        internal void ResetRdAccounts()
        {
            ClearServices();
            RDAccounts.Clear();

            this.RDAccounts.AddRange(account.RDAccounts.Items);

            foreach (iRDAccount rd in this.RDAccounts)
            {
                eSelectableEmailServiceVM s = new eSelectableEmailServiceVM();
                s.Init(rd);

                this.Services.Add(s);
            }

            SelectService(this.Services.FirstOrDefault());
        }

        /// <summary>
        /// Selecting the folder that is already current does nothing. A null folder deselects the
        /// current one and leaves none selected.
        /// </summary>
        internal void SelectFolder(eFolderViewModel _folder)
        {
            if (_folder != this.CurrentFolder)
            {
                if (CurrentFolder != null)
                    CurrentFolder.IsSelected = false;

                if (_folder != null)
                    _folder.IsSelected = true;

                CurrentFolder = _folder;
            }
        }

        void SelectService(eSelectableEmailServiceVM _service)
        {
            if (_service != this.CurrentService)
            {
                if (CurrentService != null)
                    CurrentService.IsSelected = false;

                if (_service != null)
                    _service.IsSelected = true;

                CurrentService = _service;
            }
        }

        internal void SelectMail(eEmailVM _mail)
        {
            if (_mail != this.CurrentMail)
            {
                if (CurrentMail != null)
                    CurrentMail.IsSelected = false;

                if (_mail != null)
                    _mail.IsSelected = true;

                CurrentMail = _mail;
            }
        }

        /// <summary>
        /// For example, with Services [A, B] and B current, removing B makes A current. Clearing
        /// the list makes CurrentService null, and the next Add selects the new first item.
        /// </summary>
        private void Services_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.OnServices_CollectionChanged?.Invoke();

            if (this.CurrentService == null)
            {
                this.SelectService(this.Services.FirstOrDefault());
            }
            else if (!this.Services.Contains(this.CurrentService))
            {
                this.SelectService(this.Services.FirstOrDefault());
            }
        }

        /// <summary>
        /// Matches by equality of Service with the event's service. The view model is disposed
        /// before removal, and the removal then triggers reselection through
        /// Services_CollectionChanged.
        /// </summary>
        private void RDAccounts_RemoveComplete(object sender, RDEventArgs e)
        {
            var service = this.Services.FirstOrDefault(i => i.Service == e.Service);

            if (service != null)
            {
                service.Dispose();
                this.Services.Remove(service);
            }
        }

        private void Account_RDAccountsRefreshed(object sender, EventArgs e)
        {
            this.ResetRdAccounts();
        }

        private void ClickAction()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each service is disposed before Clear. Clear raises a reset change, which the handler
        /// answers by setting CurrentService to null.
        /// </summary>
        private void ClearServices()
        {
            foreach (var service in this.Services)
            {
                service.Dispose();
            }
            this.Services.Clear();
        }
    }
}
