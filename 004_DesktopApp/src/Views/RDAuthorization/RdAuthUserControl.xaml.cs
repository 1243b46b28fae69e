namespace DesktopApp.Views.RDAuthorization {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using DesktopApp.Utils;
    
    
    /// <summary>
    /// Interaction logic for RdAuthUserControl.xaml
    /// </summary>
    public partial class RdAuthUserControl : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="RdAuthUserControl"/>.
        /// </summary>
        public RdAuthUserControl() {
            this.InitializeComponent();
        }
    }
}
