/*
 * Holds script text for the browsers: an HTML template that places composed body content in a
 * document, and helpers that wrap a function call, with or without one argument, in an immediately
 * invoked function.
 */
using CefSharp;
using CefSharp.Wpf;

using DesktopApp.Utils;

namespace DesktopApp.CEF.Scripts {
	static class eCefScripts {

		internal const string COMPOSE_EMAIL_SEND_TEMPLATE = "<html><head></head><body>{0}</body></html>";

		internal static string GET_SCRIPT_SELF_EXECUTED(string _functionName) {

			return $"(function() {{{_functionName}(); }})()";
		}

		internal static string GET_SCRIPT_SELF_EXECUTED(string _functionName, string _parameter) {

			// For example, ("show", "1") gives "(function() {show(1); })()"; the argument is
			// inserted as given.
			return $"(function() {{{_functionName}({_parameter}); }})()";
		}
	}
}
