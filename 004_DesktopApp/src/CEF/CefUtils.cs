/*
 * Starts the embedded Chromium runtime for the process. It also holds the URL constants that the
 * request handlers treat as internal pages, and a helper that asks a browser's own
 * resource-request factory for a resource handler. Start sets the working directory, turns on the
 * CefSharp global flags, and initializes with the application cache and session storage switched
 * off.
 */
namespace DesktopApp.CEF
{
	using CefSharp;
	using CefSharp.Wpf;
	using System;
	using System.IO;
	using System.Reflection;
	using System.Windows;
	
	internal static class CefUtils
	{
		public const string DATA_HTML_URL = @"data:text/html";
		public const string CEF_EMPTY_PAGE_URL = "about:blank";
		public const string CEF_DUMMY_BLOB_URL = "blob:http://pridetia.com/";
		public const string CEF_DUMMY_URL = "http://pridetia.com/_________dummy_url__________/";
		public const string CEF_PDF_EXTENSION_URL = "chrome-extension://mhjfbmdgcfjbbpaeojofohoefgiehjai/index.html";
		public static void Start()
		{
			// The working directory is set to the folder that holds the executing assembly, so
			// relative paths resolve there however the process was launched.
			var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			Directory.SetCurrentDirectory(dir);
			var path = Environment.CurrentDirectory;

			CefSharpSettings.SubprocessExitIfParentProcessClosed = true;
			CefSharpSettings.LegacyJavascriptBindingEnabled = true;
			CefSharpSettings.WcfEnabled = true;
			var settings = new CefSharp.Wpf.CefSettings();
			settings.CefCommandLineArgs.Add("disable-application-cache", "1");
			settings.CefCommandLineArgs.Add("disable-session-storage", "1");
			
			Cef.Initialize(settings);
		}
		/// <summary>
		/// Extension method. It asks the browser's ResourceRequestHandlerFactory for a request
		/// handler, treating the request as both a navigation and a download, then returns that
		/// handler's resource handler. It returns null when there is no factory or the factory
		/// returns no handler, so callers fall back to their base handling.
		/// </summary>
		public static IResourceHandler GetResourceHandlerFromFactory(this IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request)
		{
			var factory = chromiumWebBrowser.ResourceRequestHandlerFactory;

			if (factory != null)
			{
				bool disableDefaultHandling = true;
				var handler = factory.GetResourceRequestHandler(chromiumWebBrowser, browser, frame, request,
					isNavigation: true, isDownload: true, requestInitiator: null, disableDefaultHandling: ref disableDefaultHandling);
				if (handler != null)
				{
					return handler.GetResourceHandler(chromiumWebBrowser, browser, frame, request);
				}
			}
			return null;
		}
	}
}
