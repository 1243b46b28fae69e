/*
 * Handles each request in the compose browser. It prefers a custom resource handler when one is
 * found and reports the URL of each image response. After every load it reports the URL again and
 * records it in the shared list if more than 1.5 MB arrived. Each instance only holds the
 * references its creator passed in.
 */
using System;
using System.Collections.Generic;
using CefSharp;
using CefSharp.Handler;
using DesktopApp.Utils;
using DesktopApp.Constants;

namespace DesktopApp.CEF.Compose
{
    internal class eComposeResourceRequestHandler : ResourceRequestHandler
    {
        private List<string> invalidEmbeddedLinks;
        private readonly Action<string> onImageRequest;
        private readonly Action<string> onImageLoadComplete;

        public eComposeResourceRequestHandler(Action<string> _onImageRequest , Action<string> _onImageLoadComplete ,List<string> _invalidEmbeddedLinks )
        {
            invalidEmbeddedLinks = _invalidEmbeddedLinks;
            onImageRequest = _onImageRequest;
            onImageLoadComplete = _onImageLoadComplete;
        }

        protected override IResourceHandler GetResourceHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
        {
            // A non-null handler from the factory-aware lookup serves the request; on null the
            // base class decides.
            IResourceHandler customResourceHandler = chromiumWebBrowser.GetResourceHandlerWithFactorySupporting(browser, frame, request);
            return customResourceHandler ?? base.GetResourceHandler(chromiumWebBrowser, browser, frame, request);
        }

        protected override bool OnResourceResponse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            if (request.ResourceType == ResourceType.Image)
            {
                onImageRequest?.Invoke(request.Url);
            }
            return base.OnResourceResponse(browserControl, browser, frame, request, response);
        }

        protected override void OnResourceLoadComplete(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response,
            UrlRequestStatus status, long receivedContentLength)
        {
            // Called for every completed resource, images or not, and whatever its status.
            onImageLoadComplete?.Invoke(request.Url);

            // 1,572,864 is 1.5 × 1024 × 1024 bytes, so a 1,600,000-byte load is recorded and one
            // of exactly 1,572,864 is not. Any resource type counts, and a URL loaded twice is
            // added twice.
            if (receivedContentLength > eConstants.CRYPTO_SENDER_IMAGE_MAX_SIZE) { invalidEmbeddedLinks.Add(request.Url); }
            base.OnResourceLoadComplete(browserControl, browser, frame, request, response, status, receivedContentLength);
        }
    }
}
