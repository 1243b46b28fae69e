/*
 * The page that authorizes a secure-mail service account on its own (eRdAuthorizationExVM): the
 * authorization view and a way back.
 */
using DesktopApp.Controls;

namespace DesktopApp.Views
{
    public partial class RdAccountAuthorizePageEx : PageTemplate
    {
        public RdAccountAuthorizePageEx()
        {
            InitializeComponent();
        }
    }
}
