// Plain stand-in for a mail provider's OAuth2 sign-in service (which is not rebuilt): a page on a free
// loopback port asks the user for the address to add, then sends the browser on to the redirect with a
// code and that address. It sends the browser only to loopback addresses.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace xClientWithEmail
{
    public sealed class CoreSignIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public CoreSignIn()
        {
            Address = LoopbackAddress("authorize");
            listener.Prefixes.Add(Address);
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        /// <summary>The sign-in page.</summary>
        public string Address { get; }

        /// <summary>http://localhost:port/path/ on a port that is free now.</summary>
        public static string LoopbackAddress(string path)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://localhost:" + port + "/" + path + "/";
        }

        private void OnRequest(IAsyncResult result)
        {
            try
            {
                HttpListenerContext context = listener.EndGetContext(result);
                listener.BeginGetContext(OnRequest, null);
                Answer(context);
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException || e is IOException)
            {
                // The listener was closed, or the browser went away.
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string redirect = context.Request.QueryString["redirect_uri"], email = context.Request.QueryString["email"];
            HttpListenerResponse response = context.Response;
            if (!Uri.TryCreate(redirect, UriKind.Absolute, out Uri target) || !target.IsLoopback)
            {
                response.StatusCode = (int)HttpStatusCode.BadRequest;
            }
            else if (CoreEmailAccounts.IsValidEmail(email))
            {
                response.Redirect(redirect + "?code=" + Guid.NewGuid().ToString("N") + "&email=" + Uri.EscapeDataString(email));
            }
            else
            {
                byte[] page = Encoding.UTF8.GetBytes("<!DOCTYPE html><html><body><form method=\"get\">"
                    + "<input type=\"hidden\" name=\"redirect_uri\" value=\"" + WebUtility.HtmlEncode(redirect) + "\">"
                    + "<label>Email address <input type=\"email\" name=\"email\" value=\""
                    + WebUtility.HtmlEncode(context.Request.QueryString["login_hint"]) + "\"></label>"
                    + "<button type=\"submit\">Sign in</button></form></body></html>");
                response.ContentType = "text/html; charset=utf-8";
                response.OutputStream.Write(page, 0, page.Length);
            }
            response.Close();
        }

        public void Dispose() => listener.Close();
    }
}
