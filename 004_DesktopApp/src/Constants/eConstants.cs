/*
 * Compile-time limits, counts, intervals, formats and keys shared across the desktop app. Most are
 * `const`, so their values are copied into the calling code at build time. The last two members
 * are a property and a `static readonly` field, which are read at run time instead.
 */
using System;

namespace DesktopApp.Constants
{
    internal static class eConstants
    {
        public const uint APPROVE_CODE_LENGTH_MIN = 6u;

        public const ushort EXTERNAL_USER_PHONE_NUMBER_MAX = 20;

        public const uint CHROMIUM_URL_LIMIT = 2097152u;

        /// <summary>
        /// This limit is exactly 100 less than CHROMIUM_URL_LIMIT (2097152 - 100 = 2097052).
        /// </summary>
        public const uint CHROMIUM_HTML_BASE64_MAX_SIZE_LIMIT = 2097052u;

        public const uint CRYPTO_SENDER_HTML_LIMIT_MAX = 2097152u;

        public const uint CRYPTO_SENDER_IMAGE_MAX_SIZE = 1572864u;

        public const int EMAIL_TRACKING_TIMELINE_ITEMS_COUNT_INITIAL = 5;

        public const int EMAIL_TRACKING_TIMELINE_ITEMS_COUNT_LOAD_MORE = 10;

        public const string DATETIME_FORMAT_EMAIL_TRACKING = "yyyy MMMM dd HH:mm";

        public const uint IDLE_ACTIVITY_CHECKER_INTERVAL_MS = 1000u;

        public const int CRASH_REPORTER_START_INTERVAL_MS = 3000;

        public const int AUTO_DOWNLOAD_ATTACHMENTS_SIZE_MAX = 1048576;

        public const int BIO_PROTECTION_ALLOW_FAIL_COUNT_MAX = 5;
                
        public const string EMAIL_SETTINGS_EMPTY_DOMAIN_NAME = "";
                
        public const string EMAIL_SETTINGS_EMPTY_EWS_URL = "";

        public const string GSUITE_QUERY_REDIRECT_URI_KEY = "redirect_uri";

        /// <summary>
        /// This is an expression-bodied property that returns true on every read. Unlike a `const`,
        /// callers read it at run time rather than compiling the value into their own code.
        /// </summary>
        public static bool EMAIL_TRACKING_PAGED_UI => true;

        /// <summary>
        /// This cannot be a `const`, because TimeSpan is a struct rather than a compile-time
        /// constant type, so `static readonly` is used instead.
        /// </summary>
        public static readonly TimeSpan CLIENT_NEXT_TRY_DT_EMPTY = TimeSpan.Zero;
    }
}
