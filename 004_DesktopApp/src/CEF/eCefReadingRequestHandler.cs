/*
 * Keeps the reading browser on its own content. A null URL, the dummy URL, data:text/html pages,
 * the PDF extension page and dummy blob URLs navigate normally. Any other navigation is cancelled
 * and, if its scheme is http, https or mailto, opened by the system through Process.Start. Every
 * resource request goes through a handler that asks the browser's own request-handler factory
 * first.
 */
namespace DesktopApp.CEF
{
	using CefSharp;
	using CefSharp.Handler;
	using System;
	using System.Diagnostics;

	internal class eCefReadingRequestHandler : RequestHandler 
	{
		protected override IResourceRequestHandler GetResourceRequestHandler(IWebBrowser _chromiumWebBrowser, IBrowser _browser, IFrame _frame, IRequest _request, bool _isNavigation, bool _isDownload, string _requestInitiator, ref bool _disableDefaultHandling)
		{
			return new eCefReadingResourceRequestHandler();
		}
		protected override bool OnBeforeBrowse(IWebBrowser _browserControl, IBrowser _browser, IFrame _frame, IRequest _request, bool _userGesture, bool _isRedirect)
		{
			if (_request.Url == null || 
				_request.Url == CefUtils.CEF_DUMMY_URL ||
				_request.Url.StartsWith(CefUtils.DATA_HTML_URL) ||
				_request.Url == CefUtils.CEF_PDF_EXTENSION_URL ||
				_request.Url.StartsWith(CefUtils.CEF_DUMMY_BLOB_URL))
			{
				return base.OnBeforeBrowse(_browserControl, _browser, _frame, _request, _userGesture, _isRedirect);
			}

			TryStartProcess(_request.Url);

			// Returning true cancels the navigation in the browser, whether or not an external
			// process was started.
			return true;
		}
		private static void TryStartProcess(string _url)
		{
			try
			{
				// Relative or unparsable URLs and other schemes, such as file, are not started.
				// Exceptions from Process.Start are swallowed.
				if (Uri.TryCreate(_url, UriKind.Absolute, out Uri uri) &&
					(uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
				{
					Process.Start(_url);
				}
			}
			catch (Exception)
			{
			}
		}

		private class eCefReadingResourceRequestHandler : ResourceRequestHandler 
		{
			protected override IResourceHandler GetResourceHandler(IWebBrowser _chromiumWebBrowser, IBrowser _browser, IFrame _frame, IRequest _request)
			{
				// A handler from the browser's factory takes precedence; otherwise the base
				// implementation decides.
				var result = _chromiumWebBrowser.GetResourceHandlerFromFactory(_browser, _frame, _request);
				if (result != null)
					return result;
				return base.GetResourceHandler(_chromiumWebBrowser, _browser, _frame, _request);
			}
		}
	}
}
