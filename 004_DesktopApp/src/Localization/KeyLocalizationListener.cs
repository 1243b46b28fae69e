/*
 * Exposes the localized text for a fixed key and optional format arguments as Value. It raises
 * PropertyChanged for Value on every culture change, so bindings re-read it in the new language.
 * The service subscription is weak and does not keep the listener alive.
 */
using System;
using System.Security.Policy;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace DesktopApp.Localization {
	class KeyLocalizationListener : INotifyPropertyChanged {

		private static readonly UI.Localization.ILocalizationService localizator = App.GetService<UI.Localization.ILocalizationService>();

		private string Key { get; }

		private object[] Args { get; }

		public KeyLocalizationListener(string key, object[] args) {

			Key = key;
			Args = args;

			WeakEventManager<UI.Localization.ILocalizationService, EventArgs>.AddHandler(localizator, nameof(localizator.CultureChanged), this.OnCultureChanged);
		}

		private void OnCultureChanged(object sender, EventArgs e) {

			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
		}

		public event PropertyChangedEventHandler PropertyChanged;


		public object Value {

			get {

				var str = localizator.Localize(Key);

				// Formatting is skipped for empty text or null Args, so placeholders such as {0}
				// are then returned untouched.
				if (!String.IsNullOrEmpty(str) && Args != null) {

					str = String.Format(str, Args);
				}

				return str;
			}
		}
	}
}
