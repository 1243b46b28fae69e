namespace DesktopApp.Views.ShowSecureEmail.EmailOptionsPage {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// Interaction logic for EmailTrackingUserDeliveryPage xaml
    /// </summary>
    public partial class EmailTrackingUserDeliveryPage : System.Windows.Controls.UserControl {

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="EmailTrackingUserDeliveryPage"/>.
        /// </summary>
        public EmailTrackingUserDeliveryPage() {
            this.InitializeComponent();
        }
    }
}
