/*
 * Delegate that starts account setup from connection settings and returns the result.
 */
using xClientInterfaces;

namespace DesktopApp.ViewModels.EmailAccount.Add
{
	delegate eEAExecutorAddSetupStartResult		SetupSettingsDelegate(iEmailConnectionSettings settings);
}
