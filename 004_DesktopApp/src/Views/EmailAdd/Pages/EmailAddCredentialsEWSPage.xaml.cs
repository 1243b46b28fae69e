namespace DesktopApp.Views.EmailAdd.Pages {
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;
    using DesktopApp.Utils;
    
    
    /// <summary>
    /// Interaction logic for EmailAddCredentialsEWSPage.xaml
    /// </summary>
    public partial class EmailAddCredentialsEWSPage : System.Windows.Controls.UserControl {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="EmailAddCredentialsEWSPage"/>.
        /// </summary>
        public EmailAddCredentialsEWSPage() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hyperlink_RequestNavigate
        /// </summary>
        /// <param name="sender">Значения входящих параметров</param>
        /// <param name="e">Объект класса<seealso cref="RequestNavigateEventArgs"/>c описанием переменных</param>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e) {
            eProcessUtils.TryStart(e.Uri.AbsoluteUri);
        }

        /// <summary>
        /// PasswordBox_PasswordChanged: a PasswordBox has no bindable password, so it is passed on to the view model here.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e) {
            if (this.DataContext is DesktopApp.ViewModels.EmailAccount.Add.eEmailCredentialsPageVM _vm) {
                _vm.Password = ((PasswordBox)sender).Password;
            }
        }
    }
}
