// Stand-in for CefSharp.Wpf (the Chromium renderer, which can't be had here): only the members DesktopApp uses.
// ChromiumWebBrowser keeps the address or HTML it is given and raises its load events; it renders nothing.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using CefSharp.Enums;
using CefSharp.Internals;

namespace CefSharp.Wpf
{
    public class CefSettings
    {
        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
        public string BrowserSubprocessPath { get; set; }
    }

    public interface IRenderHandler
    {
    }

    /// <summary>
    /// The browser becomes initialized when it is first loaded into a window. A load finishes, and
    /// FrameLoadEnd is raised for its address, on a later dispatcher turn; a newer load or Stop
    /// drops a load that has not finished yet.
    /// </summary>
    public class ChromiumWebBrowser : ContentControl, IWebBrowser, IDisposable
    {
        private static readonly DependencyPropertyKey IsBrowserInitializedPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(IsBrowserInitialized), typeof(bool), typeof(ChromiumWebBrowser),
            new PropertyMetadata(false, (d, e) => ((ChromiumWebBrowser)d).IsBrowserInitializedChanged?.Invoke(d, e)));

        public static readonly DependencyProperty IsBrowserInitializedProperty = IsBrowserInitializedPropertyKey.DependencyProperty;

        private readonly HeadlessBrowser browser = new HeadlessBrowser();
        private DispatcherOperation pendingLoad;

        public ChromiumWebBrowser() : this(null)
        {
        }

        public ChromiumWebBrowser(string address)
        {
            Address = address;
            Loaded += OnLoaded;
        }

        public event DependencyPropertyChangedEventHandler IsBrowserInitializedChanged;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public IRequestHandler RequestHandler { get; set; }
        public IContextMenuHandler MenuHandler { get; set; }
        public IRenderHandler RenderHandler { get; set; }
        public IAccessibilityHandler AccessibilityHandler { get; set; }
        public BrowserSettings BrowserSettings { get; set; }
        public IDownloadHandler DownloadHandler { get; set; }
        public IResourceRequestHandlerFactory ResourceRequestHandlerFactory { get; set; }
        public IJavascriptObjectRepository JavascriptObjectRepository { get; } = new JavascriptObjectRepository();

        public string Address { get; private set; }

        /// <summary>
        /// The HTML of the current page when it was given as text, else null.
        /// </summary>
        public string Html { get; private set; }

        public bool IsBrowserInitialized => (bool)GetValue(IsBrowserInitializedProperty);
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Always false: there is no JavaScript engine.
        /// </summary>
        public bool CanExecuteJavascriptInMainFrame => false;

        /// <summary>
        /// Null until the browser is initialized, and after it is disposed.
        /// </summary>
        public IBrowser GetBrowser()
        {
            return IsBrowserInitialized && !IsDisposed ? browser : null;
        }

        public void Load(string url)
        {
            Navigate(url, null);
        }

        public void LoadHtml(string html, string url)
        {
            Navigate(url, html);
        }

        public void Stop()
        {
            pendingLoad?.Abort();
            pendingLoad = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            Stop();
            IsDisposed = true;
        }

        private void Navigate(string url, string html)
        {
            Address = url;
            Html = html;
            if (IsBrowserInitialized)
            {
                StartLoad();
            }
        }

        private void StartLoad()
        {
            Stop();
            if (IsDisposed || Address == null)
            {
                return;
            }
            string url = Address;
            pendingLoad = Dispatcher.InvokeAsync(() =>
            {
                pendingLoad = null;
                if (!IsDisposed)
                {
                    FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(MainFrame.Instance, url));
                }
            });
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (IsDisposed || IsBrowserInitialized)
            {
                return;
            }
            SetValue(IsBrowserInitializedPropertyKey, true);
            StartLoad();
        }

        private sealed class MainFrame : IFrame
        {
            public static readonly MainFrame Instance = new MainFrame();

            public bool IsMain => true;
        }

        /// <summary>
        /// The browser and its host: with nothing rendered, input, drag and spelling requests have no page to reach.
        /// </summary>
        private sealed class HeadlessBrowser : IBrowser, IBrowserHost
        {
            public IBrowserHost GetHost() => this;

            public void AddWordToDictionary(string word)
            {
            }

            public void ReplaceMisspelling(string word)
            {
            }

            public void SendMouseClickEvent(int x, int y, MouseButtonType mouseButtonType, bool mouseUp, int clickCount, CefEventFlags modifiers)
            {
            }

            public void DragTargetDragEnter(CefDragDataWrapper dragData, MouseEvent mouseEvent, DragOperationsMask allowedOperations)
            {
            }

            public void DragTargetDragOver(MouseEvent mouseEvent, DragOperationsMask allowedOperations)
            {
            }

            public void DragTargetDragLeave()
            {
            }
        }
    }
}

namespace CefSharp.Wpf.Internals
{
    public static class WpfExtensions
    {
        /// <summary>
        /// The keyboard modifiers held and the mouse buttons pressed, as browser event flags.
        /// </summary>
        public static CefEventFlags GetModifiers(this MouseEventArgs e)
        {
            CefEventFlags flags = CefEventFlags.None;
            ModifierKeys keys = Keyboard.Modifiers;
            if (keys.HasFlag(ModifierKeys.Shift)) flags |= CefEventFlags.ShiftDown;
            if (keys.HasFlag(ModifierKeys.Control)) flags |= CefEventFlags.ControlDown;
            if (keys.HasFlag(ModifierKeys.Alt)) flags |= CefEventFlags.AltDown;
            if (e.LeftButton == MouseButtonState.Pressed) flags |= CefEventFlags.LeftMouseButton;
            if (e.MiddleButton == MouseButtonState.Pressed) flags |= CefEventFlags.MiddleMouseButton;
            if (e.RightButton == MouseButtonState.Pressed) flags |= CefEventFlags.RightMouseButton;
            return flags;
        }

        /// <summary>
        /// Empty drag data; the caller fills in the fragment it passes on.
        /// </summary>
        public static CefDragDataWrapper GetDragDataWrapper(this DragEventArgs e)
        {
            return new CefDragDataWrapper();
        }
    }
}

namespace CefSharp.Wpf.Rendering
{
    public class InteropBitmapRenderHandlerEx : IRenderHandler
    {
        public InteropBitmapRenderHandlerEx(DispatcherPriority dispatcherPriority)
        {
            DispatcherPriority = dispatcherPriority;
        }

        public DispatcherPriority DispatcherPriority { get; }
    }
}
