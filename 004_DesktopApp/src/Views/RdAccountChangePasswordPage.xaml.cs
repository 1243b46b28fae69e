/*
 * The page that changes the password of a secure-mail service account (RdAccountChangePasswordVM):
 * the current password, the new one twice.
 */
using DesktopApp.Controls;
using DesktopApp.ViewModels;
using System.Windows;

namespace DesktopApp.Views
{
    public partial class RdAccountChangePasswordPage : PageTemplate
    {
        public RdAccountChangePasswordPage()
        {
            InitializeComponent();
        }

        // PasswordBox does not bind its password: hand the three to the view model
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is RdAccountChangePasswordVM vm)
            {
                vm.RdPassword = currentPasswordBox.Password;
                vm.NewRdPassword = newPasswordBox.Password;
                vm.ConfirmRdPassword = confirmPasswordBox.Password;
            }
        }
    }
}
