/*
 * Code-behind for the account authorization page, a Controls.PageTemplate whose constructor only
 * builds its content from the XAML markup.
 */
using DesktopApp.Constants;
using DesktopApp.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace DesktopApp.Views
{
    /// <summary>
    /// Interaction logic for RdAccountAuthorizePage.xaml
    /// </summary>
    public partial class RdAccountAuthorizePage : Controls.PageTemplate
    {
        public RdAccountAuthorizePage()
        {
            // Creates the markup's elements and connects the event handlers it declares.
            InitializeComponent();



        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
