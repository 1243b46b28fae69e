/*
 * Formats elapsed time for display and converts between DateTime and Unix seconds counted from the
 * UTC epoch.
 */
using System;

namespace DesktopApp.Utils
{
    internal static class eTimeUtils
    {
        internal static readonly DateTime UNIX_EPOCH_START_DATETIME = new DateTime(1970, 01, 01, 0, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 42 s gives "42s", 75 s gives "1m:15s", and 3725 s gives "1h:02m:05s"; hours are not
        /// wrapped at 24.
        /// </summary>
        internal static string FormatBruteForce(this TimeSpan _timeSpan)
        {
            if (_timeSpan.TotalMinutes < 1)
            {
                return string.Format("{0}s", _timeSpan.Seconds);
            }
            if (_timeSpan.TotalHours < 1)
            {
                return string.Format("{0}m:{1:D2}s", _timeSpan.Minutes, _timeSpan.Seconds);
            }
            return string.Format("{0}h:{1:D2}m:{2:D2}s", (int)_timeSpan.TotalHours, _timeSpan.Minutes, _timeSpan.Seconds);
        }

        public static DateTime ConvertFromUnixTimestamp(this double timestamp)
        {
            return UNIX_EPOCH_START_DATETIME.AddSeconds(timestamp);
        }

        public static double ConvertToUnixTimestamp(this DateTime date)
        {
            // ToUniversalTime treats an Unspecified kind as local time, and Floor drops fractional
            // seconds.
            return Math.Floor((date.ToUniversalTime() - UNIX_EPOCH_START_DATETIME).TotalSeconds);
        }
    }
}
