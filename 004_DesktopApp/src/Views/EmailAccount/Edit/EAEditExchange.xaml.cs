namespace DesktopApp.Views.EmailAccount.Edit {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using DesktopApp.Controls;
    
    
    /// <summary>
    /// Interaction logic for EAEditExchange.xaml
    /// </summary>
    public partial class EAEditExchange : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="EAEditExchange"/>.
        /// </summary>
        public EAEditExchange() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// A PasswordBox can't be bound: the typed password goes to the view model.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e) {
            ((DesktopApp.ViewModels.EAEditingVM)this.DataContext).Password = ((PasswordBox)sender).Password;
        }
    }
}
