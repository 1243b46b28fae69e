/*
 * The page that adds a secure-mail service account to an email account (eRdAddVM): the service to
 * add, then its authorization.
 */
using DesktopApp.Controls;

namespace DesktopApp.Views
{
    public partial class RdAddPage : PageTemplate
    {
        public RdAddPage()
        {
            InitializeComponent();
        }
    }
}
