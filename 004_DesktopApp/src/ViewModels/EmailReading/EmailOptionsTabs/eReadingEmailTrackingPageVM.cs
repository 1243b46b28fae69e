/*
 * The email tracking tab of the reading options pane (owner only). When it becomes the current tab
 * it asks ShowSecureEmailVM (the loader's DeliveryInfosGet) for the delivery infos, given at
 * construction; ShowSecureEmailVM fills it per addressee and sets the load states. It navigates
 * between the addressees, one addressee's details and that addressee's timeline.
 */
using DesktopApp.Commands;
using DesktopApp.Enums;
using DesktopApp.Interfaces;
using DesktopApp.Structs;
using DesktopApp.Utils;
using DesktopApp.ViewModels.EmailComposing.Tabs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace DesktopApp.ViewModels.EmailReading.EmailOptionsTabs
{
    internal class eReadingEmailTrackingPageVM : eMailOptionAbstractPage, IEmailTrackingPageNavigator
    {
        readonly Func<bool> onRequestLoadDeliveryInfo;

        eDeliveryInfoLoadState infoReqState;
        eDeliveryInfoLoadState timeLineState;
        eEmailTrackingPage currentPage = eEmailTrackingPage.USERS;
        eReadingEmailTrackingClientItemVM selectedItem;

        ICommand openDetailsCommand;
        ICommand closeDetailsCommand;
        ICommand openTimeLineCommand;
        ICommand closeTimeLineCommand;
        ICommand retryCommand;

        internal eReadingEmailTrackingPageVM(Func<bool> _onRequestLoadDeliveryInfo)
        {
            onRequestLoadDeliveryInfo = _onRequestLoadDeliveryInfo;
        }

        public override string Title => Properties.Resources.ShowPage_EmailTrackingPageTitle;

        public ObservableCollection<eReadingEmailTrackingClientItemVM> Items { get; } = new ObservableCollection<eReadingEmailTrackingClientItemVM>();

        /// <summary>
        /// Load state of the email's delivery infos
        /// </summary>
        public eDeliveryInfoLoadState InfoReqState
        {
            get => infoReqState;
            set
            {
                if (SetProperty(ref infoReqState, value))
                {
                    OnPropertyChanged(nameof(IsLoading));
                    OnPropertyChanged(nameof(IsLoadFailed));
                }
            }
        }

        /// <summary>
        /// Load state of the attachments' delivery infos
        /// </summary>
        public eDeliveryInfoLoadState TimeLineState
        {
            get => timeLineState;
            private set
            {
                if (SetProperty(ref timeLineState, value))
                {
                    OnPropertyChanged(nameof(IsTimeLineLoading));
                }
            }
        }

        public bool IsLoading => InfoReqState == eDeliveryInfoLoadState.DOWNLOADING;

        public bool IsLoadFailed => InfoReqState == eDeliveryInfoLoadState.DOWNLOADING_FAIL;

        public bool IsTimeLineLoading => TimeLineState == eDeliveryInfoLoadState.DOWNLOADING;

        public eEmailTrackingPage CurrentPage
        {
            get => currentPage;
            private set => SetProperty(ref currentPage, value);
        }

        /// <summary>
        /// The addressee whose details or timeline are open
        /// </summary>
        public eReadingEmailTrackingClientItemVM SelectedItem
        {
            get => selectedItem;
            private set => SetProperty(ref selectedItem, value);
        }

        public ICommand OpenDetailsCommand => openDetailsCommand ?? (openDetailsCommand = new RelayCommand(p => OpenDetails(p as eReadingEmailTrackingClientItemVM)));
        public ICommand CloseDetailsCommand => closeDetailsCommand ?? (closeDetailsCommand = new RelayCommand(p => CloseDetails()));
        public ICommand OpenTimeLineCommand => openTimeLineCommand ?? (openTimeLineCommand = new RelayCommand(p => OpenTimeLine()));
        public ICommand CloseTimeLineCommand => closeTimeLineCommand ?? (closeTimeLineCommand = new RelayCommand(p => CloseTimeLine()));
        public ICommand RetryCommand => retryCommand ?? (retryCommand = new RelayCommand(p => RequestLoadDeliveryInfo()));

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // the delivery infos are asked for when the tab is opened
            if (propertyName == nameof(IsCurrent) && IsCurrent && InfoReqState == eDeliveryInfoLoadState.NOT_DOWNLOADED)
            {
                RequestLoadDeliveryInfo();
            }
        }

        void RequestLoadDeliveryInfo()
        {
            if (InfoReqState == eDeliveryInfoLoadState.DOWNLOADING)
            {
                return;
            }

            Clear();
            onRequestLoadDeliveryInfo?.Invoke();
        }

        #region IEmailTrackingPageNavigator

        public void OpenDetails(eReadingEmailTrackingClientItemVM _vm)
        {
            if (_vm == null)
            {
                return;
            }

            SelectedItem = _vm;
            CurrentPage = eEmailTrackingPage.USER_DETAILS;
        }

        public void OpenTimeLine()
        {
            if (SelectedItem != null)
            {
                CurrentPage = eEmailTrackingPage.USER_TIMELINE;
            }
        }

        public void CloseDetails()
        {
            SelectedItem = null;
            CurrentPage = eEmailTrackingPage.USERS;
        }

        public void CloseTimeLine()
        {
            CurrentPage = SelectedItem != null ? eEmailTrackingPage.USER_DETAILS : eEmailTrackingPage.USERS;
        }

        #endregion

        internal void Clear()
        {
            CloseDetails();
            Items.Clear();
            InfoReqState = eDeliveryInfoLoadState.NOT_DOWNLOADED;
            TimeLineState = eDeliveryInfoLoadState.NOT_DOWNLOADED;
        }

        internal eReadingEmailTrackingItemVM AddDeliveryInfo(string _address, eResourceDeliveryInfo _info)
        {
            return GetOrAddItem(_address).AddDeliveryInfo(_info);
        }

        internal void SetDeliveryInfo(string _address, List<eResourceDeliveryInfo> _infos)
        {
            var client = GetOrAddItem(_address);
            foreach (var info in _infos)
            {
                var item = client.AddDeliveryInfo(info);

                // the body's infos are loaded with the email's; the attachments' ones come later
                if (item.Type == eUIResourceType.EMAIL_BODY)
                {
                    item.LoadState = eDeliveryInfoLoadState.DOWNLOADED;
                }
            }
        }

        internal void SetDeliveryInfoDeniedAccess(string _address, List<eResourceDeliveryInfo> _infos)
        {
            var client = GetOrAddItem(_address);
            client.IsAccessDenied = true;
            foreach (var info in _infos)
            {
                client.AddDeliveryInfo(info).LoadState = eDeliveryInfoLoadState.DOWNLOADED;
            }
        }

        internal void SetTimeLineState(eDeliveryInfoLoadState _state)
        {
            TimeLineState = _state;
        }

        eReadingEmailTrackingClientItemVM GetOrAddItem(string _address)
        {
            var client = Items.FirstOrDefault(i => new eAddressEqulityComparer().Equals(i.Email, _address));
            if (client == null)
            {
                client = new eReadingEmailTrackingClientItemVM(_address);
                Items.Add(client);
            }
            return client;
        }
    }
}
