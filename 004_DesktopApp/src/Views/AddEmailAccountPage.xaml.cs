/*
 * Code-behind for the add-account page, derived from Controls.PageTemplate; its constructor only
 * builds the page from its XAML markup.
 */
using DesktopApp.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace DesktopApp.Views
{
    /// <summary>
    /// Interaction logic for AddEmailAccountPage.xaml
    /// </summary>
    public partial class AddEmailAccountPage : Controls.PageTemplate
    {
        public AddEmailAccountPage()
        {
            // Must run first so that elements named in the markup exist.
            InitializeComponent();

        }
        private void PageTemplate_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
