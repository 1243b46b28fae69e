/*
 * Supplies texts and cultures from the application's resource strings and stores the chosen
 * culture in the settings service. The culture list comes from a pipe-separated resource entry,
 * and the sequence is cached after first use. The current culture is read lazily from settings and
 * written back with an immediate save whenever it changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DesktopApp.Services;
using DesktopApp.Utils;

namespace DesktopApp.Localization {
	class ResxLocalizationProvider: ILocalizationProvider {

		private IEnumerable<CultureInfo> cultures;
		private CultureInfo current;

		private readonly ISettingsService settings;

		public ResxLocalizationProvider(ISettingsService _settings) {

			settings = _settings;
		}

		public IEnumerable<CultureInfo> Cultures => this.cultures ?? (this.cultures = this.LoadCultures());

		public CultureInfo CurrentCulture {
			
			get => this.current ?? (this.current = this.settings.Localization);
			set {

				if (object.Equals(value, this.current)) {

					return;
				}

				this.current = value;

				this.settings.Localization = value;
				this.settings.Save();
			}
		}

		public string Localize(string key, params object[] args) {

			// A missing key or a resource that is not a string gives null.
			var value = Properties.Resources.ResourceManager.GetObject(key) as string;

			if (value != null && args != null && args.Any()) {
				return string.Format(value, args);
			}

			return value;
		}

		public IEnumerable<CultureInfo> LoadCultures() {

			var cultures = Properties.Resources.Localization_Cultures;
			
			// For example, a value of "en|de" yields two cultures. The Select is deferred, so
			// CultureInfo objects are built each time the sequence is enumerated.
			return cultures.Split('|').Select(c => new CultureInfo(c));
		}
	}
}
