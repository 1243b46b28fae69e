/*
 * The first page of adding an email account: the choice of the email provider (eChooseEmailProviderPageVM).
 */
namespace DesktopApp.Views.EmailAdd.Pages {
    
    
    /// <summary>
    /// Interaction logic for EmailAddChooseProviderPage.xaml
    /// </summary>
    public partial class EmailAddChooseProviderPage : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// EmailAddChooseProviderPage Constructor
        /// </summary>
        public EmailAddChooseProviderPage() {
            this.InitializeComponent();
        }
    }
}
