/*
 * Inserts SOFT_WRAP_CHAR into strings so long links can wrap, and strips it out on the way back;
 * non-strings pass through unchanged.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace DesktopApp.Converters
{
    public class LinkSoftWrapConverter : IValueConverter
    {
        private const char SOFT_WRAP_CHAR = (char) 173;

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            var result = (value as string);

            if (result != null)
                return Regex.Replace(result, @".{5}", "$0" + SOFT_WRAP_CHAR);

            return value;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            var result = (value as string);

            if (result != null)
                return result.Replace("" + SOFT_WRAP_CHAR, "");

            return value;
        }
    }
}
