using DesktopApp.Controls;
using DesktopApp.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace DesktopApp.Views
{
    public partial class AppLockedPage : PageTemplate
    {
        public AppLockedPage()
        {
            InitializeComponent();
        }

        // PasswordBox does not bind its password: hand it to the view model
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is eAppLockedVM vm)
            {
                vm.Password = ((PasswordBox)sender).Password;
            }
        }
    }
}
