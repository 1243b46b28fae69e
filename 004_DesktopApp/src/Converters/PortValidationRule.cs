/*
 * Checks port text: empty input fails with one localized message, and anything outside 1–65535
 * fails with another.
 */
using System.Globalization;
using System.Windows.Controls;
using DesktopApp.UI.Localization;

namespace DesktopApp.Converters
{
    internal class PortValidationRule : ValidationRule
    {
        private const string PORT_EMPTY = "ValidationFail_PORT_EMPTY";
        private const string PORT_INVALID = "ValidationFail_PORT_INVALID";

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var localizationService = App.GetService<ILocalizationService>();
            // Null and empty both count as empty; whitespace does not, and it then fails the
            // parse.
            if (string.IsNullOrEmpty(value?.ToString()))
                return new ValidationResult(false, localizationService.Localize(PORT_EMPTY));

            ushort result;
            // ushort parsing rejects negatives, values above 65535 and non-numbers; zero is
            // rejected separately below.
            if (!ushort.TryParse(value.ToString(), out result))
                return new ValidationResult(false, localizationService.Localize(PORT_INVALID));

            if (result == 0)
                return new ValidationResult(false, localizationService.Localize(PORT_INVALID));

            return new ValidationResult(true, value);
        }
    }
}
