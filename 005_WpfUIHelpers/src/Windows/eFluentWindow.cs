using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using xWinInterop;

namespace WpfUIHelpers.Windows
{
    /// <summary>
    /// A window whose content covers its whole frame: Windows draws no caption or border, and on
    /// WM_NCHITTEST HitTest tells which part of the window the mouse is on, so the content's top
    /// strip moves the window and its edges resize it. A subclass overrides HitTest to leave
    /// parts of that strip to its own controls. A minimize from the system (taskbar, system menu,
    /// keyboard) goes through Minimize, which a subclass can override. Since Windows draws no
    /// caption buttons either, the template lays minimize, maximize and close buttons over the
    /// content's top-right corner.
    /// </summary>
    public class eFluentWindow : Window
    {
        private const string CAPTION_BUTTONS = "PART_CaptionButtons";
        private const string TEMPLATE =
            "<ControlTemplate TargetType='Window' xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'>" +
            "<Border Background='{TemplateBinding Background}' BorderBrush='{TemplateBinding BorderBrush}' BorderThickness='{TemplateBinding BorderThickness}'><AdornerDecorator><Grid>" +
            "<ContentPresenter />" +
            "<StackPanel x:Name='" + CAPTION_BUTTONS + "' Orientation='Horizontal' HorizontalAlignment='Right' VerticalAlignment='Top'>" +
            "<Button Width='46' Height='{x:Static SystemParameters.WindowCaptionHeight}' Focusable='False' Content='&#x2013;' Command='{x:Static SystemCommands.MinimizeWindowCommand}' />" +
            "<Button Width='46' Height='{x:Static SystemParameters.WindowCaptionHeight}' Focusable='False' Content='&#x25A1;' Command='{x:Static SystemCommands.MaximizeWindowCommand}' />" +
            "<Button Width='46' Height='{x:Static SystemParameters.WindowCaptionHeight}' Focusable='False' Content='&#x2715;' Command='{x:Static SystemCommands.CloseWindowCommand}' />" +
            "</StackPanel></Grid></AdornerDecorator></Border></ControlTemplate>";

        public eFluentWindow()
        {
            Template = (ControlTemplate)XamlReader.Parse(TEMPLATE);
            // Minimize and close go through WM_SYSCOMMAND like the system menu's, so Minimize and
            // OnClosing see them.
            CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, (s, e) => SystemCommands.MinimizeWindow(this), (s, e) => e.CanExecute = ResizeMode != ResizeMode.NoResize));
            CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, (s, e) =>
            {
                if (WindowState == WindowState.Maximized) SystemCommands.RestoreWindow(this); else SystemCommands.MaximizeWindow(this);
            }, (s, e) => e.CanExecute = ResizeMode == ResizeMode.CanResize || ResizeMode == ResizeMode.CanResizeWithGrip));
            CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, (s, e) => SystemCommands.CloseWindow(this)));
        }

        public IntPtr Handle => new WindowInteropHelper(this).Handle;

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource.FromHwnd(Handle).AddHook(WndProc);
        }

        public virtual void Minimize()
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Shows the window without blocking, minimized.
        /// </summary>
        public void ShowMinimized()
        {
            WindowState = WindowState.Minimized;
            Show();
        }

        public void SetForegroundWindowEx()
        {
            Activate();
            User32.SetForegroundWindow(Handle);
        }

        /// <summary>
        /// All three values are in device-independent units: the window's bounds and the mouse on
        /// the screen, and the mouse relative to the window's content.
        /// </summary>
        protected virtual WinUser.HT HitTest(Rect _windowPosition, Point _mousePosition, Point _mouseToWindowPos)
        {
            if (WindowState == WindowState.Normal && (ResizeMode == ResizeMode.CanResize || ResizeMode == ResizeMode.CanResizeWithGrip))
            {
                Thickness border = SystemParameters.WindowResizeBorderThickness;
                bool left = _mousePosition.X < _windowPosition.Left + border.Left;
                bool right = _mousePosition.X >= _windowPosition.Right - border.Right;
                bool top = _mousePosition.Y < _windowPosition.Top + border.Top;
                bool bottom = _mousePosition.Y >= _windowPosition.Bottom - border.Bottom;

                if (top)
                    return left ? WinUser.HT.TOPLEFT : right ? WinUser.HT.TOPRIGHT : WinUser.HT.TOP;
                if (bottom)
                    return left ? WinUser.HT.BOTTOMLEFT : right ? WinUser.HT.BOTTOMRIGHT : WinUser.HT.BOTTOM;
                if (left)
                    return WinUser.HT.LEFT;
                if (right)
                    return WinUser.HT.RIGHT;
            }

            // The caption buttons take their own clicks.
            if (GetTemplateChild(CAPTION_BUTTONS) is UIElement buttons && VisualTreeHelper.HitTest(buttons, TranslatePoint(_mouseToWindowPos, buttons)) != null)
                return WinUser.HT.CLIENT;

            return _mouseToWindowPos.Y < SystemParameters.WindowCaptionHeight ? WinUser.HT.CAPTION : WinUser.HT.CLIENT;
        }

        private IntPtr WndProc(IntPtr _hwnd, int _msg, IntPtr _wParam, IntPtr _lParam, ref bool _handled)
        {
            switch ((WinUser.WM)_msg)
            {
                case WinUser.WM.NCCALCSIZE:
                    // The client area keeps the whole window rectangle. A maximized window's frame
                    // lies off the screen, so its client area is held to the monitor's work area.
                    if (User32.IsZoomed(_hwnd))
                    {
                        var info = new User32.MONITORINFO { cbSize = Marshal.SizeOf(typeof(User32.MONITORINFO)) };
                        if (User32.GetMonitorInfo(User32.MonitorFromWindow(_hwnd, User32.MONITOR_DEFAULTTONEAREST), ref info))
                            Marshal.StructureToPtr(info.rcWork, _lParam, false);
                    }
                    _handled = true;
                    return IntPtr.Zero;

                case WinUser.WM.NCHITTEST:
                    long lParam = _lParam.ToInt64();
                    var mouse = new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF));
                    if (!User32.GetWindowRect(_hwnd, out WinDef.RECT bounds))
                        break;

                    Matrix fromDevice = HwndSource.FromHwnd(_hwnd).CompositionTarget.TransformFromDevice;
                    var window = new Rect(fromDevice.Transform(new Point(bounds.Left, bounds.Top)), fromDevice.Transform(new Point(bounds.Right, bounds.Bottom)));
                    _handled = true;
                    return new IntPtr((int)HitTest(window, fromDevice.Transform(mouse), PointFromScreen(mouse)));

                case WinUser.WM.SYSCOMMAND:
                    if ((_wParam.ToInt64() & 0xFFF0) == (long)WinUser.SC.MINIMIZE)
                    {
                        Minimize();
                        _handled = true;
                    }
                    break;
            }

            return IntPtr.Zero;
        }
    }
}
