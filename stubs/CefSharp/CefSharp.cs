// Stand-in for CefSharp (the Chromium renderer, which can't be had here): only the members DesktopApp uses.
// There is no engine behind these types: nothing renders, runs script or fetches a resource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using CefSharp.Callback;
using CefSharp.Enums;
using CefSharp.Internals;
using CefSharp.JavascriptBinding;

namespace CefSharp
{
    public static class Cef
    {
        /// <summary>
        /// There is no engine process to start; the settings are accepted as they are.
        /// </summary>
        public static bool Initialize(CefSharp.Wpf.CefSettings settings)
        {
            return true;
        }

        public static void Shutdown()
        {
        }
    }

    public static class CefSharpSettings
    {
        public static bool SubprocessExitIfParentProcessClosed { get; set; }
        public static bool LegacyJavascriptBindingEnabled { get; set; }
        public static bool WcfEnabled { get; set; }
    }

    public class BrowserSettings
    {
        public string DefaultEncoding { get; set; }
        public CefState JavascriptDomPaste { get; set; }
        public uint BackgroundColor { get; set; }
    }

    public static class DependencyChecker
    {
        /// <summary>
        /// The stand-in ships no native files, so nothing beside the app can be missing.
        /// </summary>
        public static List<string> CheckDependencies(bool checkOptional, bool packLoadingDisabled, string path, string resourcesDirPath,
            string browserSubProcessPath, string localePackFile)
        {
            return new List<string>();
        }
    }

    public enum CefState
    {
        Default,
        Enabled
    }

    [Flags]
    public enum CefEventFlags
    {
        None = 0,
        ShiftDown = 1,
        ControlDown = 2,
        AltDown = 4,
        LeftMouseButton = 8,
        MiddleMouseButton = 16,
        RightMouseButton = 32
    }

    public enum CefMenuCommand
    {
    }

    [Flags]
    public enum ContextMenuEditState
    {
        None = 0,
        CanUndo = 1,
        CanRedo = 2,
        CanCut = 4,
        CanCopy = 8,
        CanSelectAll = 16
    }

    public enum MouseButtonType
    {
        Left
    }

    public enum ResourceType
    {
        Image
    }

    public enum UrlRequestStatus
    {
    }

    public enum FilterStatus
    {
        NeedMoreData,
        Done
    }

    public struct MouseEvent
    {
        public MouseEvent(int x, int y, CefEventFlags modifiers)
        {
            X = x;
            Y = y;
            Modifiers = modifiers;
        }

        public int X { get; }
        public int Y { get; }
        public CefEventFlags Modifiers { get; }
    }

    public interface IWebBrowser
    {
        IResourceRequestHandlerFactory ResourceRequestHandlerFactory { get; }
        string Address { get; }
        void Load(string url);
        void LoadHtml(string html, string url);
    }

    public interface IBrowser
    {
        IBrowserHost GetHost();
        void AddWordToDictionary(string word);
        void ReplaceMisspelling(string word);
    }

    public interface IBrowserHost
    {
        void SendMouseClickEvent(int x, int y, MouseButtonType mouseButtonType, bool mouseUp, int clickCount, CefEventFlags modifiers);
        void DragTargetDragEnter(CefDragDataWrapper dragData, MouseEvent mouseEvent, DragOperationsMask allowedOperations);
        void DragTargetDragOver(MouseEvent mouseEvent, DragOperationsMask allowedOperations);
        void DragTargetDragLeave();
    }

    public interface IFrame
    {
        bool IsMain { get; }
    }

    public interface IRequest
    {
        string Url { get; }
        ResourceType ResourceType { get; }
    }

    public interface IResponse
    {
    }

    public interface IRequestHandler
    {
        IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request,
            bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling);
        bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect);
    }

    public interface IResourceRequestHandlerFactory
    {
        IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request,
            bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling);
    }

    public interface IResourceRequestHandler
    {
        IResourceHandler GetResourceHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request);
    }

    public interface IResourceHandler
    {
    }

    /// <summary>
    /// Serves a response body from a stream with the given MIME type.
    /// </summary>
    public class ResourceHandler : IResourceHandler
    {
        private ResourceHandler(Stream stream, string mimeType, bool autoDisposeStream)
        {
            Stream = stream;
            MimeType = mimeType;
            AutoDisposeStream = autoDisposeStream;
        }

        public Stream Stream { get; }
        public string MimeType { get; }
        public bool AutoDisposeStream { get; }

        public static ResourceHandler FromStream(Stream stream, string mimeType, bool autoDisposeStream)
        {
            return new ResourceHandler(stream, mimeType, autoDisposeStream);
        }
    }

    public interface IResponseFilter : IDisposable
    {
        bool InitFilter();
        FilterStatus Filter(Stream dataIn, out long dataInRead, Stream dataOut, out long dataOutWritten);
    }

    public interface IContextMenuHandler
    {
        void OnBeforeContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model);
        bool OnContextMenuCommand(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters,
            CefMenuCommand commandId, CefEventFlags eventFlags);
        void OnContextMenuDismissed(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame);
        bool RunContextMenu(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model,
            IRunContextMenuCallback callback);
    }

    public interface IContextMenuParams
    {
        ContextMenuEditState EditStateFlags { get; }
        string MisspelledWord { get; }
        List<string> DictionarySuggestions { get; }
    }

    public interface IMenuModel
    {
        void Clear();
    }

    public interface IRunContextMenuCallback : ICallback, IDisposable
    {
        void Cancel();
    }

    public interface IDownloadHandler
    {
        void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);
        void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    public class DownloadItem
    {
        public bool IsValid { get; set; }
    }

    public interface IBeforeDownloadCallback : ICallback
    {
        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback : ICallback
    {
        void Cancel();
    }

    public interface IAccessibilityHandler
    {
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IFrame frame, string url)
        {
            Frame = frame;
            Url = url;
        }

        public IFrame Frame { get; }
        public string Url { get; }
    }

    public interface IJavascriptObjectRepository
    {
        IJavascriptNameConverter NameConverter { get; set; }
        void Register(string name, object objectToBind, bool isAsync, object options);
    }

    /// <summary>
    /// Keeps the objects bound under their names; there is no script engine to call them.
    /// </summary>
    internal class JavascriptObjectRepository : IJavascriptObjectRepository
    {
        private readonly Dictionary<string, object> boundObjects = new Dictionary<string, object>();

        public IJavascriptNameConverter NameConverter { get; set; }

        public void Register(string name, object objectToBind, bool isAsync, object options)
        {
            boundObjects[name] = objectToBind;
        }
    }

    public static class WebBrowserExtensions
    {
        /// <summary>
        /// There is no JavaScript engine, so the call is dropped.
        /// </summary>
        public static void ExecuteScriptAsync(this IWebBrowser browser, string methodName, params object[] args)
        {
        }

        /// <summary>
        /// Loads the HTML as the page at url. The content is kept as text, so the encoding is not needed.
        /// </summary>
        public static void LoadHtml(this IWebBrowser browser, string html, string url, Encoding encoding, bool oneTimeUse)
        {
            browser.LoadHtml(html, url);
        }
    }
}

namespace CefSharp.Enums
{
    [Flags]
    public enum DragOperationsMask
    {
        None = 0,
        Copy = 1,
        Link = 2,
        Move = 4,
        Every = Copy | Link | Move
    }
}

namespace CefSharp.JavascriptBinding
{
    public interface IJavascriptNameConverter
    {
        string ConvertReturnedObjectPropertyAndFieldToNameJavascript(MemberInfo memberInfo);
        string ConvertToJavascript(MemberInfo memberInfo);
    }
}

namespace CefSharp.Internals
{
    public class CefDragDataWrapper : IDisposable
    {
        public string FragmentHtml { get; set; }
        public string FragmentText { get; set; }

        public void Dispose()
        {
        }
    }
}

namespace CefSharp.Callback
{
    /// <summary>
    /// Common base of the callbacks handed to the handlers.
    /// </summary>
    public interface ICallback
    {
    }
}
