/*
 * Binding converter that tells whether a numeric value is less than the converter parameter, with
 * a flag to invert the answer.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DesktopApp.Converters
{
    public class IsValueLessThanParameterConverter : IValueConverter
    {
        public bool IsInvertedValue { get; set; }

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // Missing or unset inputs give false even when IsInvertedValue is set.
            if (value == null
                || parameter == null
                || value == DependencyProperty.UnsetValue
                || parameter == DependencyProperty.UnsetValue)
            {
                return false;
            }

            double number;
            // Both sides are parsed from their string form using the current culture; non-numeric
            // input throws rather than giving false.
            if (!double.TryParse(value.ToString(), out number))
                throw new InvalidOperationException("The value could not be converted to an double");

            double compareNumber;
            if (!double.TryParse(parameter.ToString(), out compareNumber))
                throw new InvalidOperationException("The parameter could not be converted to an double");

            // E.g. value 3 with parameter "5" gives true, or false when inverted; equal numbers
            // give false.
            var result = number < compareNumber;
            if (IsInvertedValue)
                result = !result;

            return result;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
