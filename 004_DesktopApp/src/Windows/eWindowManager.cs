/*
 * Runs the splash screen on its own STA thread with its own dispatcher, then creates and shows the
 * main window on the application thread and closes the splash once the main window has loaded. The
 * splash's minimize and close requests arrive on the splash thread as flags, and the startup steps
 * check them between steps; a close request shuts the application down. A semaphore guards the
 * splash reference, and disposal shuts down the splash dispatcher and joins its thread.
 * ShowSplashScreen is called first, then ShowMainWindowOnStartup, and the main-window methods do
 * nothing while no main window exists.
 */
using DesktopApp.Model;
using DesktopApp.Services.Singleton;
using DesktopApp.UI.Windows;
using DesktopApp.ViewModels;
using MVVM;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace DesktopApp.Windows
{
    internal class eWindowManager : eDisposableObject, IWindowService
    {
        internal IMainWindow MainWindow { get; private set; }
        private ISplashWindow splashScreen;

        /// <summary>
        /// These two flags are set on the splash thread, and the memory barrier after each write
        /// lets the startup steps on the application thread see the new value.
        /// </summary>
        private bool isRequestCloseSplash = false;
        private bool isRequestHideSplash = false;
        private Thread splashThread = null;
        /// <summary>
        /// The semaphore starts with one free slot and is held while the splash is being created,
        /// so SplashWindow and disposal wait until the reference is set.
        /// </summary>
        private readonly Semaphore splashSemaphore = new Semaphore(1, 1);

        public ISplashWindow SplashWindow 
        {
            get 
            {
                splashSemaphore.WaitOne();
                ISplashWindow splash = splashScreen;
                splashSemaphore.Release();

                return splash;
            }
        }

        public MainVM MainVM { get; private set; }

        /// <summary>
        /// A WPF owner window must belong to the calling thread, so the main window is tried first,
        /// then the splash, and null is returned when the caller is on neither window's thread.
        /// </summary>
        public Window GetOwnerWindowForMessageBox()
        {
            var main = this.MainWindow;
            if (main != null && main.Dispatcher.CheckAccess())
            {
                return main as Window;
            }

            var splash = this.SplashWindow;
            if (splash != null && splash.Dispatcher.CheckAccess())
            {
                return splash as Window;
            }

            return null;
        }

        public void ShowSplashScreen()
        {
            splashSemaphore.WaitOne();
            // The semaphore taken above is released on this new thread in the finally block, after
            // the splash and its handlers are in place, even if creating the splash throws.
            splashThread = new Thread(() =>
            {
                try
                {
                    splashScreen = App.GetService<ISplashWindow>();
                    splashScreen.RequestMinimize += SplashScreen_RequestMinimize;
                    splashScreen.RequestClose += SplashScreen_RequestClose;

                    Thread.MemoryBarrier();
                }
                finally
                {
                    splashSemaphore.Release();
                }

                // Dispatcher.Run keeps this thread pumping the splash's messages until its
                // dispatcher is shut down.
                splashScreen.Show();

                Dispatcher.Run();
            });
            // WPF windows need an STA thread, and as a background thread it does not keep the
            // process alive.
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.IsBackground = true;
            splashThread.Start();
        }

        void SplashScreen_RequestClose(object sender, EventArgs e)
        {
            isRequestCloseSplash = true;
            Thread.MemoryBarrier();

            // No main window follows a closed splash, so the app ends instead of running on unseen.
            Application.Current.Dispatcher.InvokeAsync(Application.Current.Shutdown);
        }

        void SplashScreen_RequestMinimize(object sender, EventArgs e)
        {
            isRequestHideSplash = true;
            Thread.MemoryBarrier();
        }

        public void HideMainWindowToTray()
        {
            var main = MainWindow;
            if (main == null)
            {
                return;
            }

            main.HideToTray();
        }

        public bool CheckInternalBringing()
        {
            var main = MainWindow;
            if (main == null)
            {
                return false;
            }

            return main.CheckInternalBringing();
        }

        /// <summary>
        /// The bounds are applied only when they are not empty, and the window is brought to the
        /// top in either case.
        /// </summary>
        public void BringMainWindowToTop(Bounds bounds)
        {
            if (!bounds.IsEmpty && MainWindow != null)
            {
                var main = MainWindow;
                main.Left = bounds.Left;
                main.Top = bounds.Top;
                main.Width = bounds.Width;
                main.Height = bounds.Height;
            }

            BringMainWindowToTop();
        }

        public void BringMainWindowToTop()
        {
            var main = MainWindow;
            if (main == null)
            {
                return;
            }

            main.BringToTop();
        }

        public void MinimizeMainWindow()
        {
            var main = MainWindow;
            if (main == null)
            {
                return;
            }


            if (main.WindowState != WindowState.Minimized)
            {
                main.WindowState = WindowState.Minimized;
            }
        }

        public void ShowMainWindowOnStartup()
        {
            this.CreateMainWindow();

            this.InternalShowMainWindowOnStartup();
        }

        protected override void CleanUpManagedResources()
        {
            this.MainVM?.Dispose();

            splashSemaphore.WaitOne();
            if (splashScreen != null && !splashScreen.Dispatcher.HasShutdownStarted)
            {
                splashScreen.RequestMinimize -= SplashScreen_RequestMinimize;
                splashScreen.RequestClose -= SplashScreen_RequestClose;
                // Shutting down the splash dispatcher ends its Dispatcher.Run loop, which lets the
                // Join below return.
                splashScreen.Dispatcher.InvokeShutdown();
            }
            splashThread?.Join();
            splashSemaphore.Release();
            splashThread = null;

            base.CleanUpManagedResources();
        }

        private void CreateMainWindow()
        {
            // The close flag is checked before and after resolving the main window because the
            // splash thread can set it at any moment. Once it is set, no view model is created.
            if (isRequestCloseSplash)
            {
                return;
            }

            MainWindow = App.GetService<IMainWindow>();
            MainWindow.Closed += MainWindow_Closed;

            if (isRequestCloseSplash)
            {
                return;
            }

            MainVM = new MainVM(MainStartWindow.Navigator);
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void InternalShowMainWindowOnStartup()
        {
            if (isRequestCloseSplash)
            {
                return;
            }

            MainWindow.DataContext = MainVM;

            // When the app starts hidden, the window goes straight to the tray and the splash is
            // closed here, because the Loaded handler is not attached on this path.
            if (MainStartWindow.CheckStartHidden())
            {
                MainWindow.HideToTray();

                this.CloseSplashWindow();

                return;
            }
            MainWindow.Loaded += MainWindow_Loaded;

            // If the splash asked to minimize before this point, the main window is shown
            // minimized instead.
            if (isRequestHideSplash)
            {
                MainWindow.ShowMinimized();
                return;
            }

            // Topmost is set during Show to put the new window in front of other windows, then
            // cleared after Activate so it stacks normally.
            MainWindow.Topmost = true;
            MainWindow.Show();

            // This is checked again because the splash may have asked to minimize while Show was
            // running.
            if (isRequestHideSplash)
            {
                MainWindow.WindowState = WindowState.Minimized;
                return;
            }

            MainWindow.Activate();
            MainWindow.Topmost = false;
        }

        private void CloseSplashWindow()
        {
            // The splash lives on its own thread, so Close is queued on that thread's dispatcher.
            // Nothing happens if no splash was created.
            SplashWindow?.Dispatcher.InvokeAsync(() => 
            {
                splashScreen?.Close();
            });
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (!(sender is MainStartWindow window))
            {
                return;
            }

            // The handler unsubscribes itself so that activation and closing the splash happen
            // only on the first load, which keeps the splash visible until the main window is
            // ready.
            window.Loaded -= MainWindow_Loaded;
            window.Activate();
            window.Focus();

            this.CloseSplashWindow();
        }
    }
}
