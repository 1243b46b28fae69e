/*
 * Confines reading browsers to their own content. Navigation to the internal dummy URLs, inline
 * data HTML, the PDF dummy URL, blob URLs and one fixed extension page goes through, and
 * everything else is cancelled. A navigation the user started with a gesture is offered to an
 * external application after a confirmation prompt. Resource loads get a new
 * eCefReadingResourceRequestHandler, which prefers the factory-backed handler from CefExtrensions.
 */
using System;

using CefSharp;
using CefSharp.Handler;

namespace DesktopApp.CEF.Reading
{
    internal class eCefReadingRequestHandler : RequestHandler
    {
        #region Methods
        protected override IResourceRequestHandler GetResourceRequestHandler(IWebBrowser _chromiumWebBrowser, IBrowser _browser, IFrame _frame, IRequest _request, bool _isNavigation, bool _isDownload, string _requestInitiator, ref bool _disableDefaultHandling)
        {
            return new eCefReadingResourceRequestHandler();
        }

        protected override bool OnBeforeBrowse(
           IWebBrowser _browserControl,
           IBrowser _browser,
           IFrame _frame,
           IRequest _request,
           bool _userGesture,
           bool _isRedirect)
        {

            // The null check must come first because the later tests call StartsWith on the URL.
            if (_request.Url == null ||
                _request.Url == eCefUri.CEF_DUMMY_URL ||
                _request.Url.StartsWith("data:text/html") ||
                _request.Url.StartsWith(eCefUri.CEF_PDF_DUMMY_URL) ||
                _request.Url == "chrome-extension://mhjfbmdgcfjbbpaeojofohoefgiehjai/index.html" ||
                _request.Url.StartsWith(eCefUri.CEF_DUMMY_BLOB_URL))
            {
                return base.OnBeforeBrowse(_browserControl, _browser, _frame, _request, _userGesture, _isRedirect);
            }

            if (_userGesture)
            {
                // The URL is copied to a local so the dispatcher callback, which runs after
                // OnBeforeBrowse has returned, never touches the request object. InvokeAsync keeps
                // the CEF thread from waiting on the message box.
                var url = _request.Url;
                System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    if (DesktopApp.Utils.eMessageBoxes.ShowLinkWillBeOpenedInExternalApplication(url))
                    {
                        DesktopApp.Utils.eProcessUtils.TryStart(url);
                    }
                });
            }

            // Returning true cancels the navigation in the browser, whether or not the link was
            // then opened externally.
            return true;
        }

        #endregion

        internal class eCefReadingResourceRequestHandler : ResourceRequestHandler
        {
            protected override IResourceHandler GetResourceHandler(IWebBrowser _chromiumWebBrowser, IBrowser _browser, IFrame _frame, IRequest _request)
            {
                // A null from the factory lookup falls back to the base handler.
                var handler = DesktopApp.Utils.CefExtrensions.GetResourceHandlerWithFactorySupporting(_chromiumWebBrowser, _browser, _frame, _request);
                if (handler != null)
                {
                    return handler;
                }
                return base.GetResourceHandler(_chromiumWebBrowser, _browser, _frame, _request);
            }
        }
    }
}
