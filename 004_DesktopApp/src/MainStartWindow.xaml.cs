/*
 * Routes secure-message links to a page, closes open e-mail option panes on outside clicks, and
 * caches the window's screen-capture affinity. The constructor publishes its navigator through a
 * static field, which the static link handlers then use, so a window must exist before any link is
 * shown. The affinity is read once the native handle exists, and later changes go through a setter
 * that keeps the cache in step.
 */
using DesktopApp.Controls;
using DesktopApp.Interfaces;
using DesktopApp.Model;
using DesktopApp.Navigation;
using DesktopApp.ViewModels;
using DesktopApp.ViewModels.EmailComposing;
using DesktopApp.Views;
using DesktopApp.Windows;
using System;
using System.Windows;
using System.Windows.Input;
using static DesktopApp.Model.ClientModelController;
using static WinAPI;

namespace DesktopApp
{
    /// <summary>
    /// Interaktionslogik für MainStartWindow.xaml
    /// </summary>
    public partial class MainStartWindow : eBaseWindow, IDisplayAffinity
    {
        /// <summary>
        /// Shared by all static members; each new window overwrites it, and it stays null until a
        /// constructor runs.
        /// </summary>
        internal static INavigator Navigator;

        /// <summary>
        /// Cached affinity that lets redundant native calls be skipped; refreshed from the window
        /// in OnSourceInitialized.
        /// </summary>
        private WinAPI.DisplayAffinity currentDisplayAffinity = 0;
        
        public MainStartWindow()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the named navigation element.
            Navigator = pgNavigate;
        }
        /// <summary>
        /// Passes the cancel arguments to the view model's command, which can then veto the close
        /// by setting Cancel.
        /// </summary>
        private void eBaseWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            (DataContext as MainVM)?.ExplorerClosingCommand.Execute(e);
        }
        internal static void OnGotIPCLink(string _link)
        {
            ShowMail(_link);
        }

        internal static void ShowMail(string _link)
        {
            string xlink = _link;

            var xContactLink = ClientModelController.ClientManager.CreateLink(xlink);
            // A link that cannot be created or is not valid is ignored, and the current page
            // stays.
            if (xContactLink != null && xContactLink.IsValid())
            {
                Navigator.CancelCurrent(true);
                PageTemplate xPage = null;
                BaseVM xVM;
                xlink = xlink.TrimEnd('/');
                // With active credentials, the message is shown at once using the returned
                // redirect URI; otherwise the open page is used. Both view models get
                // ShowStartPage as their way back.
                if (CheckActiveCredentials(xContactLink, out string xredirectUri))
                {
                    xPage = new ShowSecureEmailPage();
                    xVM = new ShowSecureEmailVM(Navigator, xredirectUri, xContactLink, ShowStartPage);
                }
                else
                {
                    xPage = new OpenSecureEmailPage();
                    xVM = new OpenSecureEmailVM(Navigator, xContactLink, ShowStartPage);
                }
                Navigator.ShowPage(xPage, xVM, true);
            }
        }
        static void ShowStartPage()
        {
            Navigator.ShowPage(new StartPage(), true);
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            DisplayAffinity xAffinity;
            // The handle exists only after the base call; if reading fails, the cache falls back
            // to None.
            currentDisplayAffinity = GetWindowDisplayAffinity(_hwnd, out xAffinity) ? xAffinity : DisplayAffinity.None;
        }

        /// <summary>
        /// Preview runs before child controls see the click. A click outside a visible options pane
        /// is marked handled, so the page never gets it, and the options command runs to close the
        /// pane; clicks inside the pane pass through.
        /// </summary>
        private void eBaseWindow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Navigator == null)
            {
                return;
            }
            var xControl = Navigator.ActivePage;
            if (xControl != null)
            {
                if (xControl is ComposeEmailPage xComposePage)
                {
                    if (xComposePage.EmailOptionsTab.IsPaneVisible)
                    {
                        if (!xComposePage.EmailOptionsTab.IsMouseOver)
                        {
                            e.Handled = true;
                            (xComposePage.DataContext as eComposeEmailVM)?.EmailOptionsCommand.Execute(null);
                        }
                    }
                }
                else if (xControl is ShowSecureEmailPage xShowPage)
                {
                    if (xShowPage.EmailOptionsTab.IsPaneVisible)
                    {
                        if (!xShowPage.EmailOptionsTab.IsMouseOver)
                        {
                            e.Handled = true;
                            (xShowPage.DataContext as ShowSecureEmailVM)?.EmailOptionsCommand.Execute(null);
                        }
                    }
                }
            }
        }

        public bool SetWindowDisplayAffinity(DisplayAffinity _affinity)
        {
            if (currentDisplayAffinity == _affinity)
            {
                return true;
            }
            var xRetVal = WinAPI.SetWindowDisplayAffinity(_hwnd, _affinity);
            // The cache changes only on success, so a failed call keeps the old value and a
            // repeated request retries.
            if (xRetVal)
            {
                currentDisplayAffinity = _affinity;
            }
            return xRetVal;
        }
    }
}
