/*
 * Intercepts navigation in the embedded browser. A null URL or inline data:text/html content goes
 * to the default handling. Every other navigation is cancelled, and absolute http, https or mailto
 * URLs are handed to the system through Process.Start, with any launch exception swallowed.
 */
using System;
using System.Diagnostics;
using CefSharp;
using CefSharp.Handler;

namespace DesktopApp.Views
{
    internal class ReadingCefRequestHandler : DefaultRequestHandler
    {
        public override bool OnBeforeBrowse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
        {
            if (request.Url == null || request.Url.StartsWith("data:text/html"))
                return base.OnBeforeBrowse(browserControl, browser, frame, request, userGesture, isRedirect);

            try
            {
                Uri uri;
                if (Uri.TryCreate(request.Url, UriKind.Absolute, out uri) &&
                    (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
                    Process.Start(request.Url);
            }
            catch (System.Exception)
            {
            }

            //Handled == true - REQUEST WILL BE CANCELED
            return true;
        }
    }
}
