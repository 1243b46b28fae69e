using System;

using CefSharp;
using CefSharp.Callback;
using CefSharp.Handler;

using xClientInterfaces;

namespace DesktopApp.CEF.Reading.Previewer
{
    internal class eCefViewerPdfResourceRequestHandler : ResourceRequestHandler
    {
        private readonly Object lockObject = new Object();
        private eCefViewerRequestEntry requestEntry;


        /// <summary>
        /// Set the entry whose storage is used as the response for the pdf viewer request.
        /// </summary>
        /// <param name="_requestEntry">The url and the storage of the pdf.</param>
        public void SetRequestEntry(eCefViewerRequestEntry _requestEntry)
        {
            lock (lockObject)
            {
                this.requestEntry = _requestEntry;
            }
        }

        protected override IResourceHandler GetResourceHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
        {
            lock (lockObject)

            {
                if (requestEntry == null || requestEntry.Storage is null)
                {
                    return null;
                }

                if (request.Url != requestEntry.Url)
                {
                    return null;
                }

                return ResourceHandler.FromStream(requestEntry.Storage.CreateStream(), "application/pdf", true);
            }
        }

    }
}
