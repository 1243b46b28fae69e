using DesktopApp.Controls;

namespace DesktopApp.Views
{
    public partial class AppLockedPage : PageTemplate
    {
        public AppLockedPage()
        {
            InitializeComponent();
        }
    }
}
