/*
 * Crash-report dialog; SendAutomatically reads the toggle switch, treating an unset state as
 * false.
 */
using WpfUIHelpers.Fluent;

namespace DesktopApp.Windows
{
	public partial class SendCrashReporterDialog : ContentDialog
	{

		public SendCrashReporterDialog()
		{
			InitializeComponent();
		}

		public bool SendAutomatically => this.toggleSwitch.IsChecked ?? false;

	}
}
