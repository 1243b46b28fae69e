/*
 * Code-behind for a page template that loads its markup-defined layout; the base constructor runs
 * before the markup is loaded.
 */
using DesktopApp.Controls;
using DesktopApp.Model;
using DesktopApp.ViewModels;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;

namespace DesktopApp.Views
{
    /// <summary>
    /// Interaktionslogik für EmailAccountSMTPPage.xaml
    /// </summary>
    public partial class EmailAccountSMTPPage : PageTemplate
    {
        public EmailAccountSMTPPage() : base()
        {
            InitializeComponent();
        }
    }
}
