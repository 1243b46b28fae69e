/*
 * Dialog code-behind that only loads its XAML; its content and behavior come from markup.
 */
using WpfUIHelpers.Fluent;

namespace DesktopApp.Windows.Dialogs
{
    public partial class EmailPermissionRequestDialog : ContentDialog
    {
        public EmailPermissionRequestDialog()
        {
            InitializeComponent();
        }
    }
}
