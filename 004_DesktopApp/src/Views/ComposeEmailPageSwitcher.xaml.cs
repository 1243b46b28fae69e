/*
 * Page code-behind that does nothing beyond loading its XAML markup through InitializeComponent.
 */
using DesktopApp.Controls;

namespace DesktopApp.Views
{
    public partial class ComposeEmailPageSwitcher : PageTemplate
    {
        public ComposeEmailPageSwitcher()
        {
            InitializeComponent();
        }
    }
}
