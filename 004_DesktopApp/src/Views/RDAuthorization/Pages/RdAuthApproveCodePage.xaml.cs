namespace DesktopApp.Views.RDAuthorization.Pages {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using DesktopApp.ViewModels;
    
    
    /// <summary>
    /// Interaction logic for RdAuthApproveCodePage.xaml
    /// </summary>
    public partial class RdAuthApproveCodePage : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="RdAuthApproveCodePage"/>.
        /// </summary>
        public RdAuthApproveCodePage() {
            this.InitializeComponent();
        }
    }
}
