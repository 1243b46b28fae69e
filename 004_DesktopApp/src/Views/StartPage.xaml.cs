/*
 * The page shown when no other page is: a title and a short description. It brings its own view
 * model, since the navigator is handed none for it.
 */
using DesktopApp.Controls;
using DesktopApp.ViewModels;

namespace DesktopApp.Views
{
    public partial class StartPage : PageTemplate
    {
        public StartPage()
        {
            InitializeComponent();
            DataContext = new eStartPageVM();
        }
    }
}
