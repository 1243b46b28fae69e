/*
 * Extends BaseVM with a collapsible panel of email option tab pages. Derived classes add pages
 * through AddEmailOptionsPage, which wires each page's click to select that page. The selection
 * setter clears IsCurrent on the old page and sets it on the new one. EmailOptionsCommand only
 * toggles the panel's visibility.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using DesktopApp.Commands;
using DesktopApp.Navigation;
using xClientInterfaces;
using DesktopApp.UI.Localization;
using DesktopApp.Views;
using System;
using DesktopApp.Constants;
using DesktopApp.Extensions;
using DesktopApp.UI;
using DesktopApp.ViewModels.EmailComposing.Tabs;

namespace DesktopApp.ViewModels
{
    internal abstract class eSecureMailVMBase : BaseVM
    {        
        private bool isEmailOptionsVisible;
        private bool isEmailOptionsEnabled;
        private ObservableCollection<eMailOptionAbstractPage> emailOptionsTabPages = new ObservableCollection<eMailOptionAbstractPage>();
        private eMailOptionAbstractPage selectedEmailOptionsTabPage;        

        public eSecureMailVMBase(INavigator _navigator, Action<object> _goBack = null, string _email = default) 
            : base( _navigator, _goBack, _email)
        {
            EmailOptionsCommand = new RelayCommand(p => OnRequestEmailOptions(p));
        }

        protected void AddEmailOptionsPage(eMailOptionAbstractPage _vm)
        {
            if (_vm == null)
                return;
            // The lambda captures this page, so clicking it selects it. Adding a page does not
            // select it, so no page is current until one is clicked or a derived class sets the
            // selection.
            _vm.OnClick = new Action(() => { SelectedEmailOptionsTabPage = _vm; });
            EmailOptionsTabPages.Add(_vm);
        }

        protected void OnRequestEmailOptions(object a)
        {
            // The command parameter is ignored, and each call flips visibility.
            IsEmailOptionsVisible = ! IsEmailOptionsVisible;
        }

        public ICommand EmailOptionsCommand { get; set; }

        public bool IsEmailOptionsVisible
        {
            get => isEmailOptionsVisible;
            set => SetProperty(ref isEmailOptionsVisible, value);
        }

        public bool IsEmailOptionsEnabled
        {
            get => isEmailOptionsEnabled;
            protected set => SetProperty(ref isEmailOptionsEnabled, value);
        }

        public ObservableCollection<eMailOptionAbstractPage> EmailOptionsTabPages 
        { 
            get => emailOptionsTabPages; 
            private set => SetProperty( ref emailOptionsTabPages, value ); 
        }

        public eMailOptionAbstractPage SelectedEmailOptionsTabPage 
        { 
            get => selectedEmailOptionsTabPage;
            protected set
            {
                // Assigning the same page does nothing, so no notification is raised and the
                // IsCurrent flags stay as they are.
                if ( value != selectedEmailOptionsTabPage)
                {
                    // The old page is cleared before the new one is marked, so at most one of
                    // these two pages ends up with IsCurrent set. A null value simply deselects.
                    if ( selectedEmailOptionsTabPage != null )
                        selectedEmailOptionsTabPage.IsCurrent = false;
                    if ( value != null )
                        value.IsCurrent = true;
                    selectedEmailOptionsTabPage = value;
                    OnPropertyChanged(nameof(SelectedEmailOptionsTabPage));
                }
            }
        }
    }
}
