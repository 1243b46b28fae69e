/*
 * The window shown on its own thread while the client starts. eWindowManager closes it once the
 * main window has loaded. When the user minimizes it, the main window later starts minimized;
 * when the user closes it, the app does not go on to the main window.
 */
using DesktopApp.UI.Windows;
using System;
using System.ComponentModel;
using System.Windows;

namespace DesktopApp.Windows
{
    public partial class SplashWindow : Window, ISplashWindow
    {
        /// <summary>
        /// Set when the window manager closes the splash, so only a close by the user is reported.
        /// </summary>
        private bool isClosingByOwner;

        public SplashWindow()
        {
            InitializeComponent();

            Title = System.Windows.Forms.Application.ProductName;
            productTitle.Text = Title;
        }

        public event EventHandler RequestMinimize;

        public event EventHandler RequestClose;

        void ISplashWindow.Close()
        {
            isClosingByOwner = true;
            Close();
        }

        protected override void OnStateChanged(EventArgs e)
        {
            base.OnStateChanged(e);

            if (WindowState == WindowState.Minimized)
            {
                RequestMinimize?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (!e.Cancel && !isClosingByOwner)
            {
                RequestClose?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
