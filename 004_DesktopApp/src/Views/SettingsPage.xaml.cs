/*
 * The settings page; its view model is SettingsVM.
 */
using DesktopApp.Controls;

namespace DesktopApp.Views
{
    public partial class SettingsPage : PageTemplate
    {
        public SettingsPage()
        {
            InitializeComponent();
        }
    }
}
