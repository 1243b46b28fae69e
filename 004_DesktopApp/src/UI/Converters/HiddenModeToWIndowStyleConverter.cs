/*
 * Maps a boolean to a window resize mode. True gives NoResize, while false, null or any
 * non-boolean gives CanResize; the mapping is one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace DesktopApp.UI.Converters {

	class HiddenModeToWIndowStyleConverter: IValueConverter {
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {

			if (value is bool val) {
				
				if (val) {
				
					return ResizeMode.NoResize;
				}
			}

			return ResizeMode.CanResize;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
}
