/*
 * Sends every resource request whose URL starts with CEF_PDF_DUMMY_URL to one shared PDF handler.
 * All other requests fall back to the reading handler, which creates a new resource handler per
 * request.
 */
using CefSharp;
using CefSharp.Callback;
using CefSharp.Handler;

namespace DesktopApp.CEF.Reading.Previewer
{
    internal class eCefViewerRequestHandler : eCefReadingRequestHandler
    {
        /// <summary>
        /// One instance serves all PDF requests, so SetRequestEntry changes what every later PDF
        /// request receives.
        /// </summary>
        private readonly eCefViewerPdfResourceRequestHandler pdfResourceHandler;

        public eCefViewerRequestHandler()
        {
            pdfResourceHandler = new eCefViewerPdfResourceRequestHandler();
        }
        
        public void SetRequestEntry(eCefViewerRequestEntry _requestEntry)
        {
            pdfResourceHandler.SetRequestEntry(_requestEntry);
        }

        protected override IResourceRequestHandler GetResourceRequestHandler(
            IWebBrowser _chromiumWebBrowser,
            IBrowser _browser,
            IFrame _frame,
            IRequest _request,
            bool _isNavigation,
            bool _isDownload,
            string _requestInitiator,
            ref bool _disableDefaultHandling)
        {

            // A null URL skips the prefix test and goes to the base.
            if (_request.Url != null && _request.Url.StartsWith(eCefUri.CEF_PDF_DUMMY_URL))
            {
                return pdfResourceHandler;
            }

            return base.GetResourceRequestHandler(_chromiumWebBrowser, _browser, _frame, _request, _isNavigation, _isDownload, _requestInitiator, ref _disableDefaultHandling);
        }

    }
}
