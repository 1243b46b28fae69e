/*
 * Completes a browser-based OAuth sign-in by listening locally for the redirect. AuthAsync derives
 * the redirect URL from the sign-in URL and registers it as an HttpListener prefix. It then starts
 * listening and launches the sign-in URL through eProcessUtils.TryStart. The first request to the
 * redirect address gets a static HTML page, and the main window is brought to the front on the UI
 * thread. The task then completes with the full requested URL, and any failed step gives a
 * completed task with null instead.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.IO;
using System.Text;

using MVVM;

using DesktopApp.Services.Singleton;
using DesktopApp.Utils;

namespace DesktopApp.Services.Transient
{
	class eBrowserBasedOAuth2Authentificator
		:eDisposableObject, IOAuth2Authentificator
	{
		public eBrowserBasedOAuth2Authentificator(IWindowService _windowService)
		{
			windowService = _windowService;
		}

		HttpListener httpListener;
		Stream responceStream;
		string redirectUrl;
		readonly IWindowService windowService;

		//http://oauth.net/core/1.0a/#anchor9
		bool ConstructHttpListener()
		{
			httpListener = new HttpListener();
			try
			{
				// An invalid prefix, such as one without a trailing slash, throws
				// ArgumentException and ends the sign-in with null.
				httpListener.Prefixes.Add(redirectUrl);
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}
		Task<string> DoAuthInternal(string _link)
		{
			try
			{
				httpListener.Start();
			}
			catch (HttpListenerException)
			{
				return Task.FromResult<string>(null);
			}

			// The listener is started and the wait is set up before the browser is launched.
			Task<HttpListenerContext> getContextTask = httpListener.GetContextAsync();
			var resultTask = getContextTask.ContinueWith(context =>
			{
				string responce = null;
				// After disposal no response is written and the task completes with null.
				if (!IsDisposedOrDisposing)
					responce = Responce(context.Result);

				return responce;
			});

			var started = eProcessUtils.TryStart(_link);
			if (!started)
				return Task.FromResult<string>(null);

			return resultTask;
		}
		string Responce(HttpListenerContext _context)
		{
			var htmlContentStr = HTMlUtils.GetResourceHtml("OAuthRedirect");
			if (htmlContentStr != null)
			{
				var htmlContent = Encoding.UTF8.GetBytes(htmlContentStr);
				var response = _context.Response;
				response.ContentLength64 = htmlContent.Length;
				responceStream = response.OutputStream;
				responceStream.Write(htmlContent, 0, htmlContent.Length);
				responceStream.Flush();
			}

			Application.Current.Dispatcher.InvokeAsync(() =>
			{
				if (!IsDisposedOrDisposing)
					windowService.BringMainWindowToTop();
			});

			// Returns the full requested URL, including its query string.
			return _context.Request.Url.AbsoluteUri;
		}

		protected override void CleanUpManagedResources()
		{
			if (responceStream != null)
			{
				responceStream.Dispose();
				responceStream = null;
			}

			httpListener?.Close();

			base.CleanUpManagedResources();
		}

		public Task<string> AuthAsync(string _url)
		{
			redirectUrl = eClientUtils.GetOAuthRedirectUrl(_url);
			if (string.IsNullOrEmpty(redirectUrl))
				return Task.FromResult<string>(null);

			if (!ConstructHttpListener())
				return Task.FromResult<string>(null);
			return DoAuthInternal(_url);
		}
	}
}
