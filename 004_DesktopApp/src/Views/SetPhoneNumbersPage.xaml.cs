/*
 * The page where phone numbers of external recipients are entered while sending (SetPhoneNumberVM).
 * The list and Apply are disabled while the numbers are being set (State PROCESSING).
 */
using System.ComponentModel;
using System.Windows;
using DesktopApp.Controls;
using DesktopApp.Enums;
using DesktopApp.ViewModels;

namespace DesktopApp.Views
{
    public partial class SetPhoneNumbersPage : PageTemplate
    {
        private SetPhoneNumberVM subscribedVM;

        public SetPhoneNumbersPage()
        {
            InitializeComponent();
            DataContextChanged += SetPhoneNumbersPage_DataContextChanged;
        }

        private void SetPhoneNumbersPage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (subscribedVM != null)
                subscribedVM.PropertyChanged -= ViewModel_PropertyChanged;

            subscribedVM = DataContext as SetPhoneNumberVM;

            if (subscribedVM != null)
                subscribedVM.PropertyChanged += ViewModel_PropertyChanged;

            UpdateState();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SetPhoneNumberVM.State))
                UpdateState();
        }

        private void UpdateState()
        {
            bool isProcessing = subscribedVM != null && subscribedVM.State == eSettingPhoneNumberState.PROCESSING;
            numbers.IsEnabled = !isProcessing;
            applyButton.IsEnabled = !isProcessing;
        }
    }
}
