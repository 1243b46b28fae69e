/*
 * Settings page code-behind whose only work is loading its XAML-defined content and bindings.
 */
using DesktopApp.Controls;

namespace DesktopApp.Views
{
    public partial class EmailAccountSettingsPage : PageTemplate
    {
        public EmailAccountSettingsPage()
        {
            InitializeComponent();
        }
    }
}
