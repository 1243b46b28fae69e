/*
 * Supplies script text: an HTML shell for outgoing mail whose {0} takes the body content, and
 * builders that wrap a function call in an immediately invoked function expression.
 */
namespace DesktopApp.CEF
{
	internal static class eCefScripts
	{
		internal const string COMPOSE_EMAIL_SEND_TEMPLATE =
			@"<html><head></head><body>{0}</body></html>";

		internal static string GET_SCRIPT_SELF_EXECUTED(string _functionName)
		{
			return "(function() {" + _functionName + "(); })()";
		}
		/// <summary>
		/// The parameter is inserted verbatim as JavaScript, so ("f", "'a'") yields (function()
		/// {f('a'); })().
		/// </summary>
		internal static string GET_SCRIPT_SELF_EXECUTED(string _functionName, string _parameter)
		{
			return "(function() {" + _functionName + "(" + _parameter + "); })()";
		}
	}
}
