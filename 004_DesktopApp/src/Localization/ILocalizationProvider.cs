/*
 * Localization source: a settable current culture, the available cultures, and key lookup with
 * format arguments.
 */
using System.Collections.Generic;
using System.Globalization;

namespace DesktopApp.Localization
{
	public interface ILocalizationProvider
	{
		CultureInfo								CurrentCulture { get; set; }
		IEnumerable<CultureInfo>				Cultures { get; }

		string									Localize(string key, params object[] args);
	}
}
