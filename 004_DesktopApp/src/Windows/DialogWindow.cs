/*
 * Hooks the native message procedure of dialog windows; the hook leaves every message unhandled
 * and returns zero.
 */
using DesktopApp.Windows;
using System;
using System.Windows;
using System.Windows.Interop;

namespace DesktopApp.Windows
{
    class DialogWindow : Window
    {
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The window handle exists only once the source is initialized, so the hook is added
            // here.
            HwndSource source = HwndSource.FromHwnd((new WindowInteropHelper(this)).Handle);
            source.AddHook(new HwndSourceHook(HwndSourceHook));

            base.OnSourceInitialized(e);
        }


        private IntPtr HwndSourceHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            WinAPI.WM m = (WinAPI.WM)msg;


            handled = false;

            return IntPtr.Zero;
        }
    }
}
