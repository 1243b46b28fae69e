/*
 * Validation helpers for user-entered strings, plus a localized text lookup for enum-like values.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using DesktopApp.Properties;
using DesktopApp.Services;

namespace DesktopApp.Extensions
{
    public static class TextboxExtensions
    {
     
        public static bool IsValidDomainAddress(this string domain)
        {
            // Only a length of at least four and the presence of a dot are checked, so "a.bc"
            // passes.
            if (domain == null || domain.Length < 4) return false;
            var dotInd = domain.IndexOf('.');
            if (dotInd < 0) return false;
            return true;
        }

        public static bool CheckNewPasswordComplexity(this string password)
        {
            var cur = string.IsNullOrEmpty(password);
            // The password needs a digit, at least eight characters, and both cases, since
            // lowering or raising it must change it. "Passw0rd" passes and "passw0rd" fails.
            if (cur || password.IndexOfAny("0123456789".ToCharArray()) == -1)
                return false;

            if (cur || password.Length < 8) return false;
            if (cur || password.ToLower() == password) return false;
            if (cur || password.ToUpper() == password) return false;

            return true;

        }

        /// <summary>
        /// The lookup tries the Process_ resource, then the Err_ resource, then the member's
        /// DescriptionAttribute, then falls back to the raw ToString name.
        /// </summary>
        public static string GetResource<T>(this T value, params object[] args)
        {
            var manager = DesktopApp.Properties.Resources.ResourceManager;
            var culture = App.GetService<ISettingsService>().Localization;
            var name = value.ToString();
            //сначала ищем для enum
            string text = null;
            // A blank culture name, as with the invariant culture, calls GetString without a
            // culture, so the current UI culture is used.
            if (string.IsNullOrWhiteSpace(culture.Name))
                text = manager.GetString($"Process_{name}");
            else
                text = manager.GetString($"Process_{name}", culture);
            //потом для ошибки
            if (text == null)
            {
                if (string.IsNullOrWhiteSpace(culture.Name))
                    text = manager.GetString($"Err_{name}");
                else
                    text = manager.GetString($"Err_{name}", culture);
            }

            //Если и там нет ищем description
            if (text == null)
            {
                var type = value.GetType();
                // GetMember looks up the member named by ToString, which for an enum value is its
                // member name.
                var memInfo = type.GetMember(name);

                if (memInfo != null && memInfo.Any())
                {
                    var attr = memInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                    if (attr != null && attr.Length > 0)
                        text = ((System.ComponentModel.DescriptionAttribute)attr[0]).Description;
                }
            }

            // When args are given, the text that was found serves as a format string, so "{0}
            // files" with 3 gives "3 files".
            if (args != null && args.Length > 0)
                return string.Format(text ?? name, args);
            return text ?? name;
        }
    }
}
