/*
 * Re-reads one binding's target each time the localization service reports a culture change. The
 * handler is registered through a weak event manager, so the service does not keep the listener
 * alive.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using DesktopApp.UI.Localization;

namespace DesktopApp.Localization {
	public class BindingLocalizationListener {
		
		private BindingExpressionBase BindingExpression { get; set; }

		public BindingLocalizationListener() {

			var localization = App.GetService<ILocalizationService>();
			WeakEventManager<ILocalizationService, EventArgs>.AddHandler(localization, nameof(localization.CultureChanged), this.OnCultureChanged);
		}

		public void SetBinding(BindingExpressionBase bindingExpression) {

			BindingExpression = bindingExpression;
		}

		private void OnCultureChanged(object sender, EventArgs eventArgs) {

			// Stays null until SetBinding runs, so an earlier culture change does nothing.
			BindingExpression?.UpdateTarget();
		}
	}
}
