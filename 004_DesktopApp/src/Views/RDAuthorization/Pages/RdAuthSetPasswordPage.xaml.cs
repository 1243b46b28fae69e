namespace DesktopApp.Views.RDAuthorization.Pages {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using DesktopApp.ViewModels.RD.Authorization;
    
    
    /// <summary>
    /// Interaction logic for RdAuthSetPasswordPage.xaml
    /// </summary>
    public partial class RdAuthSetPasswordPage : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="RdAuthSetPasswordPage"/>.
        /// </summary>
        public RdAuthSetPasswordPage() {
            this.InitializeComponent();
        }

        // PasswordBox не поддерживает привязку пароля - передаем его в модель сами
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e) {
            if (this.DataContext is eSetPasswordPageVM vm) {
                vm.Password = this.passwordBox.Password;
                vm.PasswordConfirmation = this.confirmationBox.Password;
            }
        }
    }
}
