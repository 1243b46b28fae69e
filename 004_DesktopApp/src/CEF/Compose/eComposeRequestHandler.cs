/*
 * Supplies the compose browser's request handling: for every resource request it returns a new
 * eComposeResourceRequestHandler holding the two image callbacks and the list of oversized
 * embedded links given to its constructor.
 */
using System;
using System.Collections.Generic;
using CefSharp;
using CefSharp.Handler;

namespace DesktopApp.CEF.Compose
{
    internal class eComposeRequestHandler : RequestHandler
    {
        private readonly List<string> invalidEmbeddedLinks;
        private readonly Action<string> onImageRequest;
        private readonly Action<string> onImageLoadComplete;

        public eComposeRequestHandler(
            Action<string> _onImageRequest, 
            Action<string> _onImageLoadComplete,
            List<string> _invalidEmbeddedLinks)
        {
            invalidEmbeddedLinks = _invalidEmbeddedLinks;
            onImageRequest = _onImageRequest;
            onImageLoadComplete = _onImageLoadComplete;
        }

        protected override IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame,
            IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling)
        {
            // No per-request state is kept here, and every instance gets the same list object, so
            // URLs flagged during any request collect in the caller's one list.
            return new eComposeResourceRequestHandler(onImageRequest,onImageLoadComplete,invalidEmbeddedLinks);
        }
    }
}
