/*
 * Extension helpers for CefSharp browsers: they load HTML under a fixed placeholder URL, bind one
 * .NET object for JavaScript, and look up a resource handler through the browser's request handler
 * factory.
 */
using CefSharp;
using CefSharp.Wpf;
using DesktopApp.CEF;
using System.Text;

namespace DesktopApp.Utils
{
    internal static class CefExtrensions
    {
        private const string BOUND_OBJECT_NAME = "apiCallbackObject";

        internal static void LoadHtmlEx(this ChromiumWebBrowser browser, string _content)
        {
            // The content is UTF-8 encoded and served under the fixed dummy URL; the final true
            // asks CefSharp to serve it only once.
            browser.LoadHtml(_content, eCefUri.CEF_DUMMY_URL, new UTF8Encoding(), true);
        }

        internal static void RegisterJsObjectEx(this ChromiumWebBrowser browser, object _onjectToBind)
        {
            // The name converter is set before Register so it applies to the object being bound.
            browser.JavascriptObjectRepository.NameConverter = new eJavascriptNameConverter();
            // No options required.
            browser.JavascriptObjectRepository.Register(BOUND_OBJECT_NAME, _onjectToBind, false, null);
        }

        public static IResourceHandler GetResourceHandlerWithFactorySupporting(this IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
        {
            if (chromiumWebBrowser.ResourceRequestHandlerFactory != null)
            {
                bool disableDefaultHandling = true;
                // Navigation and download flags are passed as true with no initiator, and the
                // returned disableDefaultHandling value is ignored; null results when there is no
                // factory or no handler.
                if (chromiumWebBrowser.ResourceRequestHandlerFactory.GetResourceRequestHandler(chromiumWebBrowser, browser, frame, request, true, true, null, ref disableDefaultHandling) is IResourceRequestHandler resHandler)
                {
                    return resHandler.GetResourceHandler(chromiumWebBrowser, browser, frame, request);
                }
            }

            return null;
        }
    }
}
