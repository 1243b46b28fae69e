/*
 * Code-behind for the compose pop-out window. Closing it while the email is still popped out
 * brings the email back into the main window (the view model's PopInCommand) instead.
 */
using System.ComponentModel;
using DesktopApp.ViewModels.EmailComposing;
using WpfUIHelpers.Windows;

namespace DesktopApp.Windows
{
    public partial class ComposeEmailPopOutWindow : eFluentWindow
    {
        private bool isPoppingIn;

        public ComposeEmailPopOutWindow()
        {
            InitializeComponent();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (!isPoppingIn && DataContext is eComposeEmailVM vm && !vm.IsDisposedOrDisposing && !vm.IsInline)
            {
                // The pop-in closes this window itself, after this close has been cancelled.
                e.Cancel = true;
                isPoppingIn = true;
                Dispatcher.BeginInvoke(new System.Action(() => vm.PopInCommand.Execute(null)));
            }

            base.OnClosing(e);
        }
    }
}
