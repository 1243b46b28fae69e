/*
 * Base for secure-mail view models that host an email options panel. EmailOptionsCommand toggles
 * the panel's visibility, and derived classes add option tab pages through AddEmailOptionsPage.
 * Clicking an added page selects it, and SelectedEmailOptionsTabPage moves the IsCurrent flag to
 * the selected page.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

using DesktopApp.Commands;
using DesktopApp.Navigation;
using DesktopApp.Model;
using DesktopApp.ViewModels.EmailComposing.Tabs;
using DesktopApp.Converters;
using DesktopApp.Views;
using System.Windows.Controls;
using DesktopApp.Extensions;
using DesktopApp.Properties;
using DesktopApp.Enums;
using System.Windows;

namespace DesktopApp.ViewModels
{
    abstract class SecureMailVMBase: BaseVM
    {
        private bool isEmailOptionsVisible = false;
        private bool isEmailOptionsEnabled;
        private eMailOptionAbstractPage selectedEmailOptionsTabPage = null;
        private ObservableCollection<eMailOptionAbstractPage> emailOptionsTabPages = new ObservableCollection<eMailOptionAbstractPage>();

        public ICommand EmailOptionsCommand { get; set; }

        public bool IsEmailOptionsVisible
        {
            get => isEmailOptionsVisible;
            protected set
            {
                if (isEmailOptionsVisible != value)
                {
                    isEmailOptionsVisible = value;
                    OnPropertyChanged("IsEmailOptionsVisible");
                }
            }
        }

        public bool IsEmailOptionsEnabled
        {
            get => isEmailOptionsEnabled;
            protected set
            {
                if (isEmailOptionsEnabled != value)
                {
                    isEmailOptionsEnabled = value;
                    OnPropertyChanged("IsEmailOptionsEnabled");
                }
            }
        }

        public ObservableCollection<eMailOptionAbstractPage> EmailOptionsTabPages
        {
            get => emailOptionsTabPages;
            private set
            {
                if (value != emailOptionsTabPages)
                {
                    emailOptionsTabPages = value;
                    OnPropertyChanged("EmailOptionsTabPages");
                }
            }
        }

        public eMailOptionAbstractPage SelectedEmailOptionsTabPage
        {
            get => selectedEmailOptionsTabPage;
            set
            {
                // The previous page's IsCurrent is cleared before the new page's is set, so
                // switching moves the flag instead of adding a second one. Assigning null
                // deselects without marking any page.
                if (value != selectedEmailOptionsTabPage)
                {
                    if (selectedEmailOptionsTabPage != null) selectedEmailOptionsTabPage.IsCurrent = false;
                    if (value != null) value.IsCurrent = true;

                    selectedEmailOptionsTabPage = value;
                    OnPropertyChanged("SelectedEmailOptionsTabPage");
                }
            }
        }

        public SecureMailVMBase(INavigator _navigator, Action<object> _goBack = null, string _email = null)
            : base(_navigator, _goBack, _email)
        {
            EmailOptionsCommand = new RelayCommand((p) => { OnRequestEmailOptions(); });
        }

        protected void AddEmailOptionsPage(eMailOptionAbstractPage _vm)
        {
            // A null page throws. The OnClick closure captures this page, so a click selects
            // exactly this page.
            if (_vm == null) throw new ArgumentNullException();
            _vm.OnClick = () => { SelectedEmailOptionsTabPage = _vm; };

            EmailOptionsTabPages.Add(_vm);
        }

        protected void OnRequestEmailOptions()
        {
            // Each call flips visibility, so the same command both opens and closes the panel.
            IsEmailOptionsVisible = !IsEmailOptionsVisible;
        }

    }
}
