/*
 * Turns port values into a nullable int in both binding directions.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DesktopApp.Converters
{
    internal class PortValueConverter : IValueConverter
    {
        object IValueConverter.Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            return ConvertToInt(value);
        }

        object IValueConverter.ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            return ConvertToInt(value);
        }

        private int? ConvertToInt(
            object value)
        {
            if (value == null)
                return null;

            // An int passes through unchanged; anything else is parsed from its ToString, so
            // "8080" gives 8080, while "abc" or a value beyond int range gives null.
            if (value.GetType() == typeof (int))
                return (int) value;

            int result;
            if (int.TryParse(value.ToString(), out result))
                return result;

            return null;
        }
    }
}
