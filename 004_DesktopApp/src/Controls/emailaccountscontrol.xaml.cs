/*
 * A user control whose code-behind only adds a bool IsPopupLayout dependency property, defaulting
 * to false, for its markup or styles to read when choosing a layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace DesktopApp.Controls
{
	public partial class EmailAccountsControl : UserControl
	{
		public EmailAccountsControl()
		{
			this.InitializeComponent();
		}

		public bool IsPopupLayout
		{
			get
			{
				return (bool)base.GetValue(IsPopupLayoutProperty);
			}
			set
			{
				base.SetValue(IsPopupLayoutProperty, value);
			}
		}

		public static readonly DependencyProperty IsPopupLayoutProperty =
			DependencyProperty.Register("IsPopupLayout", typeof(bool), typeof(EmailAccountsControl),
			new UIPropertyMetadata(false));
	}
}
