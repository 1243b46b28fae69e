/*
 * Backs a navigation page where the user picks one of a list of RD accounts or discards the page.
 * Each iRDAccount is wrapped in an eRDAccountVM whose read-only changes keep AllRdAreReadOnly
 * current. Choosing, discarding and going back hand control to the owner through the delegates
 * given to the constructor. Disposal unhooks and disposes the wrappers.
 */
using DesktopApp.Commands;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using MVVM;
using xClientInterfaces;
using DesktopApp.Interfaces;
using System.Linq;

namespace DesktopApp.ViewModels.EmailComposing
{
    /// <remarks>
    /// This is a Model+ViewModel composition. It is warrantered by the fact that their behavior is quite specific, it doesn't worth to be able to be reused, and the display fields are derived from other data.
    /// </remarks>
    internal class eComposeEmailPageClientSwitcher : eDisposableBaseVM, INavigationPage
    {
        public eComposeEmailPageClientSwitcher(Action<object> _onReqDiscard, Action<eRDAccountVM> _onReqChoose, List<iRDAccount> _rdAccounts)
        {
            onReqDiscard = _onReqDiscard;
            onReqChoose = _onReqChoose;

            // Going back is routed through onReqDiscard, so it acts as a discard.
            GoBackCommand = new RelayCommand(p => GoBackExecute(p), p => CanGoBackExecute(p));

            _rdAccounts.ForEach(i =>
            {
                var vm = new eRDAccountVM(i);
                // Subscribing here lets later read-only toggles on any account recompute the
                // combined flag.
                vm.OnIsReadOnlyModeChanged += Rd_OnIsReadOnlyModeChanged;
                RDAccounts.Add(vm);
            });


            // Runs once after every wrapper exists. With an empty account list All returns true,
            // so AllRdAreReadOnly starts as true.
            RefreshAllRdAreReadOnly();
        }


        public bool AllRdAreReadOnly { get => allRdAreReadOnly; set => SetProperty(ref allRdAreReadOnly, value); }

        public bool CanGoBack => CanGoBackExecute(this);

        public ICommand GoBackCommand { get; }

        public ICommand DiscardCommand => discardCommand ?? (discardCommand = new RelayCommand((i) => { OnRequestDiscard(); }));

        /// <summary>
        /// The command parameter must be an eRDAccountVM; the cast throws for any other non-null
        /// type.
        /// </summary>
        public ICommand ChooseCommand => chooseCommand ?? (chooseCommand = new RelayCommand((i) => { OnRequestChoose((eRDAccountVM)i); }));

        public List<eRDAccountVM> RDAccounts { get; } = new List<eRDAccountVM>();


        void Rd_OnIsReadOnlyModeChanged(object sender, EventArgs e) => RefreshAllRdAreReadOnly();

        void RefreshAllRdAreReadOnly() => AllRdAreReadOnly = (RDAccounts?.All(i => i.IsReadOnlyMode)) ?? false;

        void OnRequestDiscard() => onReqDiscard?.Invoke(this);

        void OnRequestChoose(eRDAccountVM _account) => onReqChoose?.Invoke(_account);

        protected override void CleanUpManagedResources()
        {
            if (RDAccounts != null)
            {
                foreach (var i in RDAccounts)
                {
                    // The handler is removed before each wrapper is disposed, so no wrapper's
                    // event still references this page.
                    i.OnIsReadOnlyModeChanged -= Rd_OnIsReadOnlyModeChanged;
                    i.Dispose();
                }

                RDAccounts.Clear();
            }

            base.CleanUpManagedResources();
        }




        protected virtual bool CanGoBackExecute(object parameter) => onReqDiscard != null;

        protected virtual void GoBackExecute(object parameter)
        {
            // A null parameter is replaced by the page itself, so the owner always receives a
            // non-null sender.
            if (CanGoBackExecute(parameter ?? this))
                onReqDiscard(parameter ?? this);
        }


        readonly Action<object> onReqDiscard;
        readonly Action<eRDAccountVM> onReqChoose;

        bool allRdAreReadOnly;
        ICommand discardCommand;
        ICommand chooseCommand;
    }

}
