/*
 * Implements the localization service on top of a provider, passing lookups and the culture list
 * through. When the culture changes, it applies the provider's culture to the current thread and
 * to the defaults for new threads, then raises CultureChanged. The constructor does this once if
 * the stored culture differs from the thread's UI culture, so startup uses the saved language.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using LocalizationService = DesktopApp.UI.Localization.ILocalizationService;

namespace DesktopApp.Localization {
	public class LocalizationManager : LocalizationService {

		private readonly ILocalizationProvider provider;

		public static LocalizationManager Instance => (LocalizationManager)App.GetService<LocalizationService>();

		public LocalizationManager(ILocalizationProvider _provider) {

			provider = _provider;

			if (provider != null && !IsCurrentCultureEqual(provider.CurrentCulture)) {
				RaiseCultureChanged();
			}
		}

		public event EventHandler CultureChanged;

		public IEnumerable<CultureInfo> Cultures => provider?.Cultures ?? Enumerable.Empty<CultureInfo>();

		public IEnumerable<KeyValuePair<CultureInfo, string>> GetCultures() {
			
			var cultures = Cultures.Select(c => new KeyValuePair<CultureInfo, string>(
				c, Utils.eStringUtilscs.ToUpperFirstLetter(c.NativeName))).ToList();

			// A culture with an empty name, which is the invariant culture, is put first with the
			// default-language label, so the list always has at least one entry.
			cultures.Insert(0, new KeyValuePair<CultureInfo, string>(
				CultureInfo.GetCultureInfo(""), Properties.Resources.Localization_DefaultName));

			return cultures;
		}

		public CultureInfo CurrentCulture {
			
			get => provider.CurrentCulture;
			set {

				// The value is compared with the thread's UI culture, not the provider's value;
				// setting the active language again neither saves nor raises the event.
				if (IsCurrentCultureEqual(value)) {
					
					return;
				}

				provider.CurrentCulture = value;
				this.RaiseCultureChanged();
			}
		}

		public string Localize(string key, params object[] args) {

			// An empty key yields "[NULL]", and an unresolved key yields the key in brackets, e.g.
			// "[Title]", so missing texts stay visible.
			if (String.IsNullOrEmpty(key)) return "[NULL]";

			var localized = provider?.Localize(key, args);

			return localized ?? $"[{key}]";
		}

		private bool IsCurrentCultureEqual(CultureInfo info) {

			return object.Equals(info, System.Threading.Thread.CurrentThread.CurrentUICulture);
		}

		private void RaiseCultureChanged() {

			var thread = System.Threading.Thread.CurrentThread;
			// This reads CurrentCulture from the provider, so the provider must already hold the
			// new value.
			thread.CurrentCulture = this.CurrentCulture;
			thread.CurrentUICulture = this.CurrentCulture;

			CultureInfo.DefaultThreadCurrentCulture = this.CurrentCulture;
			CultureInfo.DefaultThreadCurrentUICulture = this.CurrentCulture;

			this.CultureChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
