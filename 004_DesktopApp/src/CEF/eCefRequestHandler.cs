/*
 * Request handlers for the compose browser. eComposeRequestHandler creates a new
 * eComposeResourceRequestHandler for each request and passes along the two image callbacks and the
 * shared invalid-links list. The resource handler defers to the browser's factory first and
 * reports image responses. It also records any resource whose received length exceeds 1.5 MB in
 * the list the compose browser exposes as InvalidEmbeddedLinks.
 */
namespace DesktopApp.CEF
{
	using CefSharp;
	using CefSharp.Handler;
	using System;
	using System.Collections.Generic;
	using System.Windows;

	internal class eComposeResourceRequestHandler : ResourceRequestHandler
	{
		/// <summary>
		/// This is the same list instance the owner holds, so URLs added here are visible to it at
		/// once.
		/// </summary>
		private List<string> invalidEmbeddedLinks;
		private readonly System.Action<string> onImageRequest;
		private readonly System.Action<string> onImageLoadComplete;
		public eComposeResourceRequestHandler(Action<string> _onImageRequest, Action<string> _onImageLoadComplete, List<string> _invalidEmbeddedLinks)
		{
			this.invalidEmbeddedLinks = _invalidEmbeddedLinks;
			this.onImageRequest = _onImageRequest;
			this.onImageLoadComplete = _onImageLoadComplete;
		}
		protected override IResourceHandler GetResourceHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
		{
			var result = chromiumWebBrowser.GetResourceHandlerFromFactory(browser, frame, request);
			
			if (result != null)
				return result;
			return base.GetResourceHandler(chromiumWebBrowser, browser, frame, request);
		}
		protected override bool OnResourceResponse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response)
		{
			// Only image requests raise onImageRequest, and only when their response arrives.
			if (request.ResourceType == ResourceType.Image)
			{
				onImageRequest?.Invoke(request.Url);
			
			}
			return base.OnResourceResponse(browserControl, browser, frame, request, response);
		}
		protected override void OnResourceLoadComplete(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus status, long receivedContentLength)
		{
			// Runs for every completed resource, not just images, whatever its status. The limit
			// is 1.5 × 1024 × 1024 = 1,572,864 bytes, so a 2,000,000-byte load is recorded and a
			// 1,000,000-byte one is not. A URL loaded twice is added twice.
			onImageLoadComplete?.Invoke(request.Url);
			if (receivedContentLength > 1.5 * 1024 * 1024) // more than 1.5MB
				invalidEmbeddedLinks.Add(request.Url);
			base.OnResourceLoadComplete(browserControl, browser, frame, request, response, status, receivedContentLength);
		}
	}
	internal class eComposeRequestHandler : RequestHandler
	{
		private readonly List<string> invalidEmbeddedLinks;
		private readonly System.Action<string> onImageRequest;
		private readonly System.Action<string> onImageLoadComplete;
		public eComposeRequestHandler(Action<string> _onImageRequest, Action<string> _onImageLoadComplete, List<string> _invalidEmbeddedLinks)
		{
			this.invalidEmbeddedLinks = _invalidEmbeddedLinks;
			this.onImageRequest = _onImageRequest;
			this.onImageLoadComplete = _onImageLoadComplete;
		}
		protected override IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, CefSharp.IFrame frame, IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling)
		{
			// Each request gets a fresh handler, but all of them share the same callbacks and
			// list.
			return new eComposeResourceRequestHandler(this.onImageRequest, this.onImageLoadComplete, this.invalidEmbeddedLinks);
		}
	}
}
