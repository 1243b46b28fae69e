namespace DesktopApp.Views.RDAuthorization.Pages {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    
    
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
    }
}
