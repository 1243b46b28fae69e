/*
 * Code-behind for a formatting panel whose buttons run their commands on mouse press instead of on
 * click; an attached IsActive flag, false by default, is also declared here for markup to set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CefSharp.Wpf;

namespace DesktopApp.Controls
{
	public static class EmailComposeFormatPanelEx
	{
		public static void SetIsActive(DependencyObject element, bool value)
		{
			element.SetValue(IsActiveProperty, value);
		}
		public static bool GetIsActive(DependencyObject element)
		{
			return (bool)element.GetValue(IsActiveProperty);
		}

		// Using a DependencyProperty as the backing store for IsActive.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty IsActiveProperty =
			DependencyProperty.RegisterAttached("IsActive", typeof(bool), typeof(EmailComposeFormatPanelEx), new PropertyMetadata(false));
	}

	public partial class EmailComposeFormatPanel : UserControl
	{
		public EmailComposeFormatPanel()
		{
			this.InitializeComponent();
		}

		private void AddImage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Button button = sender as Button;

			if (button == null)
				return;

			if (!button.IsEnabled || button.Command == null)
				return;

			bool hasFocus = false;

			// This is read before the press is handled, so the image command learns whether the
			// embedded browser held keyboard focus at the moment of the press.
			IInputElement currentFocus = Keyboard.FocusedElement;

			if (currentFocus is ChromiumWebBrowser)
			{
				hasFocus = true;
			}

			// Marking the preview event handled stops the button's own press handling, so it
			// neither takes focus nor raises Click; the command is queued to run after this input
			// event finishes.
			e.Handled = true;
			this.Dispatcher.InvokeAsync(() =>
			{
				button.Command.Execute(hasFocus);
			});
		}

		private void Button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			Button button = sender as Button;

			if (button == null)
				return;

			if (!button.IsEnabled || button.Command == null)
				return;

			e.Handled = true;
			this.Dispatcher.InvokeAsync(() =>
			{
				button.Command.Execute(button.CommandParameter);
			});
		}
	}
}
