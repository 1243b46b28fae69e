// Stand-in for the native core (which can't be had): reading a stealth link, the address that a sent
// secure mail gets from its service, of the form https://<service>/l/<id>.
using System;

namespace xClientWithEmail
{
    public static unsafe class CoreLink
    {
        /// <summary>The service of a stealth link's text, or null when the text is no such link.</summary>
        public static string ServiceOf(string text)
        {
            if (!Uri.TryCreate(text?.Trim(), UriKind.Absolute, out Uri uri) || uri.Scheme != Uri.UriSchemeHttps)
                return null;
            string[] path = uri.AbsolutePath.Trim('/').Split('/');
            return path.Length == 2 && path[0] == "l" && Guid.TryParse(path[1], out _) ? uri.Host : null;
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
