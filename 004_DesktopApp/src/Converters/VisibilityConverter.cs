/*
 * Maps a bool, or a string KeyValuePair by whether its key is null, to a Visibility, with flags to
 * invert the test and to use Collapsed instead of Hidden.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DesktopApp.Converters
{
    public class VisibilityConverter : IValueConverter
    {
        public bool IsCollapseInvisible { get; set; }

        public bool IsInvertedValue { get; set; }

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // Any other value, including null, gives Hidden whatever IsCollapseInvisible says.
            var result = Visibility.Hidden;
            // as bool? matches a boxed bool, so isVisible has a value only for bool inputs.
            var isVisible = value as bool?;
            var keyValueArgs = value as KeyValuePair<string, string>?;

            if (isVisible.HasValue)
            {
                if (IsInvertedValue)
                    isVisible = !isVisible;

                result = isVisible == true
                    ? Visibility.Visible
                    : IsCollapseInvisible
                        ? Visibility.Collapsed
                        : Visibility.Hidden;
            }
            else if (keyValueArgs.HasValue)
            {
                // A pair counts as visible when its key is non-null, e.g. key "x" gives Visible
                // unless inverted.
                var visible = IsInvertedValue
                    ? keyValueArgs.Value.Key == null
                    : keyValueArgs.Value.Key != null;

                result = visible
                    ? Visibility.Visible
                    : IsCollapseInvisible
                        ? Visibility.Collapsed
                        : Visibility.Hidden;
            }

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
