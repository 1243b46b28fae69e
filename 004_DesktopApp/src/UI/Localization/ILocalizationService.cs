/*
 * UI localization contract: key lookup with arguments, a settable culture that raises
 * CultureChanged, and cultures paired with a string each.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DesktopApp.UI.Localization
{
	public interface ILocalizationService
	{
		string										Localize(string key, params object[] args);

		CultureInfo									CurrentCulture { get; set; }

		event EventHandler							CultureChanged;

		IEnumerable<KeyValuePair<CultureInfo, string>>	GetCultures();
	}
}
