namespace DesktopApp.Views.RDAuthorization.Pages {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using DesktopApp.ViewModels.RD.Authorization;
    
    
    /// <summary>
    /// Interaction logic for RdAuthCheckPasswordPage.xaml
    /// </summary>
    public partial class RdAuthCheckPasswordPage : System.Windows.Controls.UserControl {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="RdAuthCheckPasswordPage"/>.
        /// </summary>
        public RdAuthCheckPasswordPage() {
            this.InitializeComponent();
        }

        // PasswordBox не поддерживает привязку пароля - передаем его в модель сами
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e) {
            if (this.DataContext is eCheckPasswordPageVM vm) {
                vm.Password = ((PasswordBox)sender).Password;
            }
        }
    }
}
