/*
 * Read-write application settings with an explicit Save. AppRecommendedVersion and
 * AutodownloadLimit are held as strings.
 */
using System.Globalization;

namespace DesktopApp.Services
{
	interface ISettingsService
	{
		bool					SingleEmailAccount { get; set; }
		CultureInfo				Localization { get; set; }
		bool					UseFingerprintVisible { get; set; }
		string					AppRecommendedVersion { get; set; }
		string					AutodownloadLimit { get; set; }

		void					Save();
	}
}
