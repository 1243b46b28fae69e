/*
 * Small client helpers: a lenient service-name comparison, success checks for two settings-change
 * result enums, and extraction of the redirect_uri query value from a URL.
 */
using xClientInterfaces;

namespace DesktopApp.Utils
{
    internal static class eClientUtils
    {
        internal static bool ServicesEqual(string _first, string _second)
        {
            if (_first == _second)
                return true;

            if (_first == null && _second != null)
                return false;
            else if (_first != null && _second == null)
                return false;

            // Reached only when both are non-null; surrounding whitespace and case are ignored, so
            // " Imap " equals "IMAP".
            return (_first.Trim().Equals(_second.Trim(), System.StringComparison.OrdinalIgnoreCase));
        }

        internal static bool IsSuccess(this eEAExecutorSettingsChange _result)
        {
            return _result == eEAExecutorSettingsChange.SUCCESS;
        }

        internal static bool IsSuccess(this eEAExecutorSettingsChangeStartResult _result)
        {
            return _result == eEAExecutorSettingsChangeStartResult.SUCCESS;
        }

        public static string GetOAuthRedirectUrl(string _url)
        {
            string uri_query = null;
            try
            {
                // A relative or malformed URL throws UriFormatException, which is turned into a
                // null result.
                uri_query = new System.Uri(_url).Query;
            }
            catch (System.UriFormatException)
            {
                return null;
            }

            // The value comes back percent-decoded, or null when the query has no redirect_uri.
            return System.Web.HttpUtility.ParseQueryString(uri_query).Get("redirect_uri");
        }
    }
}
