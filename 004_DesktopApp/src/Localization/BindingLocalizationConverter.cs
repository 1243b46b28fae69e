/*
 * Turns a multi-binding into localized text. The second bound value is the resource key, which is
 * looked up through the shared localization service. When format arguments exist, they are filled
 * in with string.Format. Arguments come from the converter parameter if it is a sequence,
 * otherwise from the bound values after the second. The conversion is one-way.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace DesktopApp.Localization {

	public class BindingLocalizationConverter : IMultiValueConverter {

		private static readonly UI.Localization.ILocalizationService localizator = App.GetService<UI.Localization.ILocalizationService>();

		public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture) {
			
			// Two values are needed because the key is read from index 1; index 0 is never read.
			if (values == null || values.Length < 2) {
				return null;
			}

			string source = System.Convert.ToString(values[1] ?? "");
			string localized = localizator.Localize(source);
			
			string format = localized;
			if (format != null) {
				var args = (parameter as IEnumerable<object>) ?? values.Skip(2);
				object[] parameters = args.ToArray();
				// A single non-string sequence is unwrapped, so a bound list such as {"a","b"}
				// supplies two format arguments instead of one.
				if (parameters.Length == 1 && !(parameters[0] is string) && parameters[0] is IEnumerable) {
					parameters = ((System.Collections.IEnumerable)parameters[0]).Cast<object>().ToArray();
				}
				if (parameters.Any()) {
					return string.Format(format, parameters);
				}
			}

			return localized;
		}

		public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture) {
			throw new System.NotSupportedException();
		}
	}
}
