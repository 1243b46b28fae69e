using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Security;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace DesktopApp.Windows
{
    /// <summary>
    /// Base class of main windows: MainWindow, UIClientWindoqw, UIHelpWindow, UIMsgBoxWindow.
    /// This class support specific border drawing, and basic window position operations related
    /// to windows locations.
    /// </summary>
    public class eBaseWindow : Window
    {
        private const Int32 CAPTION_BUTTON_WIDTH = 34;
        private const Int32 CAPTION_HEIGHT = 38;
        private const Int32 BORDER_THICKNESS = 1;
        private const UInt32 SWP_NOZORDER = 0x0004;

        private static readonly Boolean isTabletPC = false;

        private Window _window;

        protected IntPtr _hwnd;

        private HwndSource _hwndSource;
        private List<KeyValuePair<WinAPI.WM, MessageHandler>> _messageTable;

        /// <summary>
        /// Border hit detection maks
        /// </summary>
        private static readonly WinAPI.HT[,] _HitTestBorders = new WinAPI.HT[3, 3]
        {
            {
                WinAPI.HT.TOPLEFT,
                WinAPI.HT.TOP,
                WinAPI.HT.TOPRIGHT,
            },
            {
                WinAPI.HT.LEFT,
                WinAPI.HT.CLIENT,
                WinAPI.HT.RIGHT,
            },
            {
                WinAPI.HT.BOTTOMLEFT,
                WinAPI.HT.BOTTOM,
                WinAPI.HT.BOTTOMRIGHT,
            },
        };

        /// <summary>
        /// Base color of window border
        /// </summary>
        private Color borderColor = Colors.Black;

        /// <summary>
        /// Resize border thickness value
        /// </summary>
        private readonly Thickness _resizeBorderThickness = new Thickness(5);

        static eBaseWindow()
        {
            isTabletPC = WinAPI.GetSystemMetrics(WinAPI.SystemMetric.SM_TABLETPC) != 0;
        }

        internal eBaseWindow()
        {
            _window = this;
            this.Loaded += EBaseWindow_Loaded;
            this.Unloaded += EBaseWindow_Unloaded;
        }

        private void EBaseWindow_Unloaded(Object sender, RoutedEventArgs e)
        {
            this.Loaded -= EBaseWindow_Loaded;
            this.Unloaded -= EBaseWindow_Unloaded;
        }

        /// <summary>
        /// Overrided OnSourceInitialized method which initialized status and messages handlers.
        /// </summary>
        /// <param name="e">OnSourceInitialized event style</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            _hwnd = new WindowInteropHelper(this).Handle;
            _hwndSource = HwndSource.FromHwnd(_hwnd);

            _messageTable = new List<KeyValuePair<WinAPI.WM, MessageHandler>>
            {
                 new KeyValuePair<WinAPI.WM, MessageHandler>(WinAPI.WM.NCACTIVATE, _HandleNCACTIVATE),
                 new KeyValuePair<WinAPI.WM, MessageHandler>(WinAPI.WM.NCCALCSIZE, _HandleNCCALCSIZE),
                 new KeyValuePair<WinAPI.WM, MessageHandler>(WinAPI.WM.NCPAINT, _HandleNCPAINT),
                 new KeyValuePair<WinAPI.WM, MessageHandler>(WinAPI.WM.NCHITTEST, _HandleNCHitTest),
                 new KeyValuePair<WinAPI.WM, MessageHandler>(WinAPI.WM.NCRBUTTONUP, _HandleNCRButtonUp),
                 new KeyValuePair<WinAPI.WM, MessageHandler>(WinAPI.WM.GETMINMAXINFO, _HandleGetMinMaxInfo),
                 new KeyValuePair<WinAPI.WM, MessageHandler>(WinAPI.WM.DISPLAYCHANGE, _HandleDisplayChange),
                 new KeyValuePair<WinAPI.WM, MessageHandler>(WinAPI.WM.WININICHANGE, _HandleSettingChange),
                 new KeyValuePair<WinAPI.WM, MessageHandler>(WinAPI.WM.WINDOWPOSCHANGING, _HandleWindowPosChanging),
            };

            _hwndSource.AddHook(_WndProc);
            
            base.OnSourceInitialized(e);
        }

        /// <summary>
        /// WM_NCACTIVATE message handler
        /// </summary>
        /// <param name="uMsg">Message type</param>
        /// <param name="wParam">Message wParam value</param>
        /// <param name="lParam">Message lParam value</param>
        /// <param name="handled">Flag of message handling status</param>
        /// <returns>The return value is message dependent.</returns>
        private IntPtr _HandleNCACTIVATE(WinAPI.WM uMsg, IntPtr wParam, IntPtr lParam, out Boolean handled)
        {
            handled = true;

            if (wParam.ToInt32() == 0)
            {
                WinAPI.SendMessage(_hwnd, WinAPI.WM.NCPAINT, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                return WinAPI.DefWindowProc(_hwnd, WinAPI.WM.NCACTIVATE, wParam, new IntPtr(-1));
            }

            return new IntPtr(1);
        }

        /// <summary>
        /// WM_NCPAINT message handler
        /// </summary>
        /// <param name="uMsg">Message type</param>
        /// <param name="wParam">Message wParam value</param>
        /// <param name="lParam">Message lParam value</param>
        /// <param name="handled">Flag of message handling status</param>
        /// <returns>The return value is message dependent.</returns>
        private IntPtr _HandleNCPAINT(WinAPI.WM uMsg, IntPtr wParam, IntPtr lParam, out Boolean handled)
        {
            IntPtr ParamValue = wParam == new IntPtr(1) ? IntPtr.Zero : wParam;
            IntPtr hdc = WinAPI.GetDCEx(_hwnd, ParamValue, WinAPI.DeviceContextValues.Window | WinAPI.DeviceContextValues.Cache | WinAPI.DeviceContextValues.ClipChildren | WinAPI.DeviceContextValues.ClipSiblings | WinAPI.DeviceContextValues.IntersectRgn);

            if (hdc != IntPtr.Zero)
            {
                try
                {
                    IntPtr hBrush = WinAPI.CreateSolidBrush(((uint)borderColor.B) << 16 | ((uint)borderColor.G << 8) | borderColor.R);
                    try
                    {
                        WinAPI.RECT windowRect = WinAPI.GetWindowRect(_hwnd);
                        WinAPI.RECT bounds = new WinAPI.RECT(0, 0, windowRect.Width, windowRect.Height);

                        WinAPI.FillRect(hdc, ref bounds, hBrush);
                    }
                    finally
                    {
                        WinAPI.DeleteObject(hBrush);
                    }
                }
                finally
                {
                    WinAPI.ReleaseDC(_hwnd, hdc);
                }
            }

            handled = true;
            return IntPtr.Zero;
        }

        /// <summary>
        /// WM_NCCalcSize message handler
        /// </summary>
        /// <param name="uMsg">Message type</param>
        /// <param name="wParam">Message wParam value</param>
        /// <param name="lParam">Message lParam value</param>
        /// <param name="handled">Flag of message handling status</param>
        /// <returns>The return value is message dependent.</returns>
        private IntPtr _HandleNCCALCSIZE(WinAPI.WM uMsg, IntPtr wParam, IntPtr lParam, out Boolean handled)
        {
            WinAPI.RECT winRect = (WinAPI.RECT)Marshal.PtrToStructure(lParam, typeof(WinAPI.RECT));
            winRect.Top += BORDER_THICKNESS;
            winRect.Left += BORDER_THICKNESS;
            winRect.Right -= BORDER_THICKNESS;
            winRect.bottom -= BORDER_THICKNESS;

            Marshal.StructureToPtr(winRect, lParam, true);
            
            handled = true;
            return IntPtr.Zero;
        }

        /// <summary>
        /// WM_DISPLAYCHANGE message handler
        /// </summary>
        /// <param name="uMsg">Message type</param>
        /// <param name="wParam">Message wParam value</param>
        /// <param name="lParam">Message lParam value</param>
        /// <param name="handled">Flag of message handling status</param>
        /// <returns>The return value is message dependent.</returns>
        private IntPtr _HandleDisplayChange(WinAPI.WM uMsg, IntPtr wParam, IntPtr lParam, out Boolean handled)
        {
            handled = false;
            if (IsMaximized && QueryTabletMode())
            {
                this.Dispatcher.InvokeAsync(() =>
                {
                    if (TryGetMonitorInfo(out WinAPI.MONITORINFO _info))
                    {
                        SetMaximizedWindowPos(_info);
                    }
                }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// WM_WINDOWPOSCHANGING message handler
        /// </summary>
        /// <param name="uMsg">Message type</param>
        /// <param name="wParam">Message wParam value</param>
        /// <param name="lParam">Message lParam value</param>
        /// <param name="handled">Flag of message handling status</param>
        /// <returns>The return value is message dependent.</returns>
        private IntPtr _HandleWindowPosChanging(WinAPI.WM uMsg, IntPtr wParam, IntPtr lParam, out Boolean handled)
        {
            handled = false;

            WinAPI.WINDOWPOS pos = (WinAPI.WINDOWPOS)Marshal.PtrToStructure(lParam, typeof(WinAPI.WINDOWPOS));

            if (TryGetMonitorInfo(out WinAPI.MONITORINFO _info))
            {
                WinAPI.RECT workSpace = _info.rcWork;
                WinAPI.RECT phisicalSize = _info.rcMonitor;

                int cx = Math.Abs(workSpace.right - workSpace.left) + 2 * BORDER_THICKNESS;
                int cy = Math.Abs(workSpace.bottom - workSpace.top) + 2 * BORDER_THICKNESS;

                if (cy < pos.cy)
                {
                    pos.cy = cy;
                    handled = true;
                }

                if (cx < pos.cx)
                {
                    pos.cx = cx;
                    handled = true;
                }

                if (handled)
                {
                    Marshal.StructureToPtr(pos, lParam, true);
                }
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Window Loaded event handler
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void EBaseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (IsAcrylicBackground)
            {
                this.EnableBlur();
            }
        }

        /// <summary>
        /// Messages handler delegate
        /// </summary>
        /// <param name="hwnd">Window handle</param>
        /// <param name="msg">Message number</param>
        /// <param name="wParam">Message wParam value</param>
        /// <param name="lParam">Message lParam value</param>
        /// <param name="handled">Flag of message handling status</param>
        /// <returns>The return value is message dependent.</returns>
        private IntPtr _WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            WinAPI.WM uMsg = (WinAPI.WM)msg;

            foreach (var itm in _messageTable)
            {
                if (itm.Key == uMsg)
                {
                    return itm.Value(uMsg, wParam, lParam, out handled);
                }
            }

            return IntPtr.Zero;
        }
        
        /// <summary>
        /// WM_NCHitTest message handler
        /// </summary>
        /// <param name="uMsg">Message type</param>
        /// <param name="wParam">Message wParam value</param>
        /// <param name="lParam">Message lParam value</param>
        /// <param name="handled">Flag of message handling status</param>
        /// <returns>The return value is message dependent.</returns>
        [SecurityCritical]
        private IntPtr _HandleNCHitTest(WinAPI.WM uMsg, IntPtr wParam, IntPtr lParam, out Boolean handled)
        {
            handled = true;

            var dpi = VisualTreeHelper.GetDpi(this);

            Point devicePt = new Point(WinAPI.GET_X_LPARAM(lParam), WinAPI.GET_Y_LPARAM(lParam));
            Rect windowRect = _GetWindowRect();
            Point windowPos = devicePt;
            windowPos.Offset(-windowRect.X, -windowRect.Y);
            windowPos = DesktopApp.Utils.DpiHelper.DevicePixelsToLogical(windowPos, dpi.DpiScaleX, dpi.DpiScaleY);

            WinAPI.HT hitTest = _HitTestNca(DesktopApp.Utils.DpiHelper.DeviceRectToLogical(windowRect, dpi.DpiScaleX, dpi.DpiScaleY),
                                  DesktopApp.Utils.DpiHelper.DevicePixelsToLogical(devicePt, dpi.DpiScaleX, dpi.DpiScaleY));

            return new IntPtr((int)hitTest);
        }

        private Boolean TryGetPrimaryMonitorInfo(out WinAPI.MONITORINFO _info)
        {
            _info = new WinAPI.MONITORINFO();
            int MONITOR_DEFAULTTOPRIMARY = 0x00000001;

            IntPtr monitorHadle = WinAPI.MonitorFromWindow(IntPtr.Zero, MONITOR_DEFAULTTOPRIMARY);

            return monitorHadle != IntPtr.Zero ? WinAPI.GetMonitorInfo(monitorHadle, _info) : false;
        }

        private Boolean TryGetMonitorInfo(out WinAPI.MONITORINFO _info)
        {
            _info = new WinAPI.MONITORINFO();
            int MONITOR_DEFAULTTONEAREST = 0x00000002;
            
            IntPtr monitorHadle = WinAPI.MonitorFromWindow(this._hwnd, MONITOR_DEFAULTTONEAREST);

            return monitorHadle != IntPtr.Zero ? WinAPI.GetMonitorInfo(monitorHadle, _info) : false;
        }

        /// <summary>
        /// WM_SETTINGCHANGE message handler
        /// </summary>
        /// <param name="uMsg">Message type</param>
        /// <param name="wParam">Message wParam value</param>
        /// <param name="lParam">Message lParam value</param>
        /// <param name="handled">Flag of message handling status</param>
        /// <returns>The return value is message dependent.</returns>
        [SecurityCritical]
        private IntPtr _HandleSettingChange(WinAPI.WM uMsg, IntPtr wParam, IntPtr lParam, out Boolean handled)
        {
            handled = false;

            // Change to the style (Metro/Aero) of the window change
            if ((wParam.ToInt32() == 0x2F) && (IsMaximized))
            {
                WinAPI.MONITORINFO _info = null;
                if(TryGetMonitorInfo(out _info))
                {
                    SetMaximizedWindowPos(_info);
                    handled = true;
                }
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// WM_GETMINMAXINFO message handler
        /// </summary>
        /// <param name="uMsg">Message type</param>
        /// <param name="wParam">Message wParam value</param>
        /// <param name="lParam">Message lParam value</param>
        /// <param name="handled">Flag of message handling status</param>
        /// <returns>The return value is message dependent.</returns>
        [SecurityCritical]
        private IntPtr _HandleGetMinMaxInfo(WinAPI.WM uMsg, IntPtr wParam, IntPtr lParam, out Boolean handled)
        {
            WinAPI.MINMAXINFO mmi = (WinAPI.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(WinAPI.MINMAXINFO));

            WinAPI.MONITORINFO _info = null;

            if (TryGetMonitorInfo(out _info))
            {
                WinAPI.RECT workSpace = _info.rcWork;
                WinAPI.RECT phisicalSize = _info.rcMonitor;

                mmi.ptMaxPosition.x = Math.Abs(workSpace.left - phisicalSize.left) - BORDER_THICKNESS;
                mmi.ptMaxPosition.y = Math.Abs(workSpace.top - phisicalSize.top) - BORDER_THICKNESS;

                mmi.ptMaxSize.x = Math.Abs(workSpace.right - workSpace.left) + 2 * BORDER_THICKNESS;
                mmi.ptMaxSize.y = Math.Abs(workSpace.bottom - workSpace.top) + 2 * BORDER_THICKNESS;

                mmi.ptMinTrackSize.x = (int)this.MinWidth;
                mmi.ptMinTrackSize.y = (int)this.MinHeight;

                Marshal.StructureToPtr(mmi, lParam, true);
            }

            handled = false;
            return IntPtr.Zero;
        }

        /// <summary>
        /// WM_NCRBUTTONUP message handler
        /// </summary>
        /// <param name="uMsg">Message type</param>
        /// <param name="wParam">Message wParam value</param>
        /// <param name="lParam">Message lParam value</param>
        /// <param name="handled">Flag of message handling status</param>
        /// <returns>The return value is message dependent.</returns>
        [SecurityCritical]
        private IntPtr _HandleNCRButtonUp(WinAPI.WM uMsg, IntPtr wParam, IntPtr lParam, out Boolean handled)
        {
            if (2 == wParam.ToInt32())
            {
                ShowSystemMenuPhysicalCoordinates(_window, new Point(WinAPI.GET_X_LPARAM(lParam), WinAPI.GET_Y_LPARAM(lParam)));
            }

            handled = false;
            return IntPtr.Zero;
        }

        /// <summary>
        /// Public method to show system menu
        /// </summary>
        /// <param name="window">Window</param>
        /// <param name="physicalScreenLocation">Physical location</param>
        [SecurityCritical]
        internal void ShowSystemMenuPhysicalCoordinates(Window window, Point physicalScreenLocation)
        {
            uint TPM_RETURNCMD = 0x0100;

            IntPtr hmenu = WinAPI.GetSystemMenu(_hwnd, false);
            uint cmd = WinAPI.TrackPopupMenuEx(hmenu, TPM_RETURNCMD, (int) physicalScreenLocation.X, (int) physicalScreenLocation.Y, _hwnd, IntPtr.Zero);

            if (0 != cmd)
                WinAPI.PostMessage(_hwnd, WinAPI.WM.SYSCOMMAND, new IntPtr(cmd), IntPtr.Zero);
        }

        /// <summary>
        /// Main window border hit detection
        /// </summary>
        /// <param name="windowPosition">Parent window handler</param>
        /// <param name="mousePosition">Mouse position on screen</param>
        /// <returns>Border hit value</returns>
        WinAPI.HT _HitTestNca(Rect windowPosition, Point mousePosition)
        {
            Int32 row = 1; // Vertical border position value
            Int32 col = 1; // Horizontal border position value
            Boolean onResizeBorder = false;

            // Determine if the point is at the top or bottom of the window.
            if (mousePosition.Y >= windowPosition.Top && mousePosition.Y < (windowPosition.Top + _resizeBorderThickness.Top + CAPTION_HEIGHT))
            {
                onResizeBorder = (mousePosition.Y < (windowPosition.Top + _resizeBorderThickness.Top));

                if (onResizeBorder)
                {
                    row = 0;
                }
                else if (mousePosition.X > (windowPosition.Left + 40)
                         && mousePosition.X < (windowPosition.Right - 3 * CAPTION_BUTTON_WIDTH))
                {
                    row = 0;
                }
            }
            else if (mousePosition.Y < windowPosition.Bottom && mousePosition.Y >= (windowPosition.Bottom - (int)_resizeBorderThickness.Bottom))
            {
                row = 2;
            }

            // Determine if the point is at the left or right of the window.
            if (mousePosition.X >= windowPosition.Left && mousePosition.X < (windowPosition.Left + (int)_resizeBorderThickness.Left))
            {
                col = 0; // left side
            }
            else if (mousePosition.X < windowPosition.Right && mousePosition.X >= (windowPosition.Right - _resizeBorderThickness.Right))
            {
                col = 2; // right side
            }

            if (row == 0 && col != 1 && !onResizeBorder) row = 1;

            WinAPI.HT hitTest = _HitTestBorders[row, col];

            // HT_TOP is only valid for resizing, if the mouse is just below the top resizing border, it should not 
            // result in a HT_TOP.
            if (hitTest == WinAPI.HT.TOP && !onResizeBorder)
            {
                hitTest = WinAPI.HT.CAPTION;
            }

            return hitTest;
        }

        [SecurityCritical]
        private Rect _GetWindowRect()
        {
            WinAPI.RECT windowRect = WinAPI.GetWindowRect(_hwnd);
            return new Rect(windowRect.Left, windowRect.Top, windowRect.Width, windowRect.Height);
        }

        public bool IsAcrylicBackground
        {
            get { return (bool)GetValue(IsAcrylicBackgroundProperty); }
            set { SetValue(IsAcrylicBackgroundProperty, value); }
        }

        public static readonly DependencyProperty IsAcrylicBackgroundProperty =
            DependencyProperty.Register("IsAcrylicBackground", typeof(bool), typeof(eBaseWindow),
            new UIPropertyMetadata(false));

        private void EnableBlur()
        {
            var windowHelper = new WindowInteropHelper(this);

            WinAPI.AccentPolicy accent = new WinAPI.AccentPolicy();

            if(DesktopApp.Utils.OSVersionHelper.IsWindows10)
            {
                if(DesktopApp.Utils.OSVersionHelper.OsVersion.BuildNumber >= 17134)
                {
                    accent.AccentState = WinAPI.AccentState.ACCENT_ENABLE_ACRYLICBLURBEHIND;
                }
                else
                {
                    accent.AccentState = WinAPI.AccentState.ACCENT_ENABLE_BLURBEHIND;
                }
            }
            else
            {
                IsAcrylicBackground = false;
                _hwndSource.CompositionTarget.BackgroundColor = Colors.Black;
                return;
            }

            accent.AccentFlags = 2;

            accent.GradientColor = 0x00FFFFFF;

            int accentStructSize = Marshal.SizeOf(accent);

            IntPtr accentPtr = Marshal.AllocHGlobal(accentStructSize);
            Marshal.StructureToPtr(accent, accentPtr, false);

            WinAPI.WindowCompositionAttributeData data = new WinAPI.WindowCompositionAttributeData();
            data.Attribute = WinAPI.WindowCompositionAttribute.WCA_ACCENT_POLICY;
            data.SizeOfData = accentStructSize;
            data.Data = accentPtr;

            WinAPI.SetWindowCompositionAttribute(windowHelper.Handle, ref data);

            Marshal.FreeHGlobal(accentPtr);
        }

        internal void InvalidateMaximizedWindowByTouchKeyboard(Boolean _isShowEvent, Rect _occludedRect)
        {
            if(_isShowEvent && _occludedRect.Height == 0)
            {
                return;
            }
            if (WindowState == WindowState.Maximized && TryGetMonitorInfo(out WinAPI.MONITORINFO info))
            {
                WinAPI.RECT workCoord = info.rcWork;
                WinAPI.RECT physicalSize = info.rcMonitor;

                double resultHeight = 0.0;

                if (_isShowEvent)
                {
                    resultHeight = Math.Abs(_occludedRect.Top - workCoord.top) + 2 * BORDER_THICKNESS;
                }
                else
                {
                    resultHeight = Math.Abs(workCoord.bottom - workCoord.top) + 2 * BORDER_THICKNESS;
                }

                WinAPI.SetWindowPos(_hwnd, IntPtr.Zero, workCoord.left - BORDER_THICKNESS, workCoord.top - BORDER_THICKNESS,
                                                        Math.Abs(workCoord.right - workCoord.left) + 2 * BORDER_THICKNESS, (int)resultHeight, SWP_NOZORDER);
            }
        }

        private static Boolean QueryTabletMode()
        {
            return WinAPI.GetSystemMetrics(WinAPI.SystemMetric.SM_CONVERTIBLESLATEMODE) == 0 && isTabletPC;
        }


        private void SetMaximizedWindowPos(WinAPI.MONITORINFO _info)
        {
            WinAPI.RECT workCoord = _info.rcWork;
            WinAPI.RECT physicalSize = _info.rcMonitor;

            WinAPI.SetWindowPos(_hwnd, IntPtr.Zero, workCoord.left - BORDER_THICKNESS, workCoord.top - BORDER_THICKNESS,
                                                            Math.Abs(workCoord.right - workCoord.left) + 2 * BORDER_THICKNESS, Math.Abs(workCoord.bottom - workCoord.top) + 2 * BORDER_THICKNESS, SWP_NOZORDER);
        }

        public Boolean IsMaximized => WindowState == WindowState.Maximized;
    }
}
