/*
 * Code-behind for a compose pop-out window that only loads its XAML.
 */
namespace DesktopApp.Windows
{
    public partial class ComposeEmailPopOutWindow : eFluentWindow
    {
        public ComposeEmailPopOutWindow()
        {
            InitializeComponent();
        }
    }
}
