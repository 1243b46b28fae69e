/*
 * Code-behind for the IMAP settings page, a Controls.PageTemplate whose constructor builds the
 * page from its XAML markup.
 */
using Winforms = System.Windows.Forms;
using System.Collections.Concurrent;
using System.Net.Mail;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Text;
using System.Windows.Controls;
using DesktopApp.Constants;
using DesktopApp.ViewModels;
using CefSharp;

namespace DesktopApp.Views
{
    public partial class EmailAccountImapPage : Controls.PageTemplate
    {
        public EmailAccountImapPage()
        {
            // Until this call, elements declared in the markup are null.
            InitializeComponent();
        }
    }
}
