namespace DesktopApp.Views.RDAuthorization.Pages {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    
    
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
    }
}
