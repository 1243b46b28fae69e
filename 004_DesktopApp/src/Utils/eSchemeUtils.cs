using DesktopApp.Structs;
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Web;

namespace DesktopApp.Utils
{
    internal static class eSchemeUtils
    {
        private const string SCHEME_MAIL_TO = "mailto:";
        public const string SCHEME_QUERY_BEGIN = "?";

        public static bool IsMailTo(this string _url)
        {
            if (_url == null)
            {
                return false;
            }
            return _url.StartsWith(SCHEME_MAIL_TO);
        }
        public static eMailItemInfo ParseMailToScheme(this string _url)
        {
            eMailItemInfo item = new eMailItemInfo();
            // A URL no longer than "mailto:" returns an item with no recipients, body or subject
            // set.
            if (_url.Length > SCHEME_MAIL_TO.Length)
            {
                int queryPos = _url.IndexOf(SCHEME_QUERY_BEGIN);
                int endOfEmail = queryPos == -1 ? _url.Length : queryPos;
                int startOfEmail = SCHEME_MAIL_TO.Length;
                string to = _url.Substring(startOfEmail, endOfEmail - startOfEmail);
                to = DecodeUrl(to);

                item.Recipients = new eRecipientContainer
                {
                    To = ParseRecipients(to)
                };

                // CC, BCC, body and subject are assigned only when there is text after "?";
                // otherwise they keep the item's defaults.
                if (queryPos != -1 && _url.Length > queryPos + 1)
                {
                    string query = _url.Substring(queryPos + 1);
                    NameValueCollection queryCollection = HttpUtility.ParseQueryString(query);
                    item.Recipients.CC = ParseRecipients(queryCollection["cc"]);
                    item.Recipients.BCC = ParseRecipients(queryCollection["bcc"]);
                    // Addresses from a "to" query key are merged into the path addresses, and the
                    // set drops exact duplicates.
                    item.Recipients.To.UnionWith(ParseRecipients(queryCollection["to"]));
                    item.Body = queryCollection["body"];
                    item.Subject = queryCollection["subject"];
                }
            }
            return item;
        }
        private static string DecodeUrl(string _url)
        {
            return Uri.UnescapeDataString(_url);
        }
        private static HashSet<string> ParseRecipients(string _recipientsSerialized)
        {
            // A query key that is absent gives null here, which becomes an empty set.
            if (_recipientsSerialized == null)
            {
                return new HashSet<string>();
            }
            var recipients = _recipientsSerialized.Split(new[]{',', ';'}, StringSplitOptions.RemoveEmptyEntries);
            return new HashSet<string>(recipients);
        }

    }
}
