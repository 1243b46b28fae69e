/*
 * Makes CefSharp's JavaScript binding expose .NET members under their exact .NET names, so script
 * uses the same casing, e.g. OnAccessibilityImageGot. Names of bound members and of properties and
 * fields on returned objects are all passed through unchanged.
 */
using System.Reflection;
using CefSharp;
using CefSharp.JavascriptBinding;

namespace DesktopApp.CEF {
	internal class eJavascriptNameConverter : IJavascriptNameConverter {

        /// <summary>
        /// Converts to javascript.
        /// </summary>
        /// <param name="memberInfo">The member information.</param>
        /// <returns>converted name</returns>
        public string ConvertReturnedObjectPropertyAndFieldToNameJavascript(MemberInfo memberInfo) {
            return memberInfo.Name;
        }

		/// <summary>
        /// Converts to javascript.
        /// </summary>
        /// <param name="memberInfo">The member information.</param>
        /// <returns>converted name</returns>
        public string ConvertToJavascript(MemberInfo memberInfo) {
            return memberInfo.Name;
        }
    }
}
