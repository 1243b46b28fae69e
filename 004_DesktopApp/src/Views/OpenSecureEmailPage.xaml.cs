/*
 * The page that opens a secure email from its link (OpenSecureEmailVM): the account choice, the
 * embedded email account adding and secure service authorization, and the error texts.
 */
using DesktopApp.Controls;

namespace DesktopApp.Views
{
    public partial class OpenSecureEmailPage : PageTemplate
    {
        public OpenSecureEmailPage()
        {
            InitializeComponent();
        }
    }
}
