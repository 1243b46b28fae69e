// Stand-in for the native core (which can't be had): reading a stealth link, the address that a sent
// secure mail gets from its service, of the form https://<id>.<service>: its whole identity
// stands in the scheme and host, the part of a command line that the app keeps.
using System;

namespace xClientWithEmail
{
    public static unsafe class CoreLink
    {
        /// <summary>The service of a stealth link's text, or null when the text is no such link.</summary>
        public static string ServiceOf(string text)
        {
            if (!Uri.TryCreate(text?.Trim(), UriKind.Absolute, out Uri uri) || uri.Scheme != Uri.UriSchemeHttps || uri.AbsolutePath != "/")
                return null;
            int dot = uri.Host.IndexOf('.');
            return dot > 0 && Guid.TryParse(uri.Host.Substring(0, dot), out _) ? uri.Host.Substring(dot + 1) : null;
        }

        /// <summary>Fills a native link structure from its text.</summary>
        public static void Parse(xRD.eLink* link, string text)
        {
            string service = ServiceOf(text);
            NativeString.Assign(&link->Value, text);
            NativeString.Assign(&link->ServiceId, service ?? string.Empty);
            link->Valid = (byte)(service == null ? 0 : 1);
        }

        public static void Free(xRD.eLink* link)
        {
            if (link == null) return;
            NativeString.Assign(&link->Value, null);
            NativeString.Assign(&link->ServiceId, null);
            Native.Free(link);
        }
    }
}
