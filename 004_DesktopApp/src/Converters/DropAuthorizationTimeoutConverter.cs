/*
 * Turns drop authorization timeout enum values into binding output: the value itself, or a
 * localized label when the parameter is "DisplayText". Labels come from one pipe-separated
 * resource string. It is parsed into a static dictionary shared by every instance and cleared on
 * culture change, so the next lookup re-reads it.
 */
using DesktopApp.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using xClientInterfaces;

namespace DesktopApp.Converters
{
    public class DropAuthorizationTimeoutConverter : IValueConverter
    {
        /// <summary>
        /// Null until first needed, then rebuilt lazily by DisplayTexts.
        /// </summary>
        static Dictionary<eDropAuthorizationTimeout, string> displayTexts;


        public DropAuthorizationTimeoutConverter()
        {
            // A weak handler keeps the singleton manager from holding each converter alive.
            WeakEventManager<LocalizationManager, EventArgs>.AddHandler(LocalizationManager.Instance, "CultureChanged", OnCultureChanged);
        }

        private void OnCultureChanged(object sender, EventArgs e)
        {
            displayTexts = null;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            eDropAuthorizationTimeout data = (eDropAuthorizationTimeout)value;

            if ("DisplayText".Equals(parameter))
            {
                // A value with no entry in the resource shows as empty text.
                if (!DisplayTexts.ContainsKey(data))
                    return string.Empty;


                return DisplayTexts[data];
            }


            return data;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (eDropAuthorizationTimeout)value;
        }

        private static Dictionary<eDropAuthorizationTimeout, string> DisplayTexts
        {
            get
            {
                return displayTexts ?? (displayTexts = ParseDropAuthorizationTimeoutDisplayText(Properties.Resources.DropAuthorizationTimeout_DisplayText));
            }
        }


        private static Dictionary<eDropAuthorizationTimeout, string> ParseDropAuthorizationTimeoutDisplayText(string content)
        {
            Dictionary<eDropAuthorizationTimeout, string> result = new Dictionary<eDropAuthorizationTimeout, string>();
            string[] parts = Properties.Resources.DropAuthorizationTimeout_DisplayText.Split('|');

            // Tokens alternate between enum name and label. A token that parses as a name takes
            // the next token as its label, and ++i skips that label. A token that does not parse
            // is skipped alone. A name listed twice makes Add throw.
            for (int i = 0; i < parts.Length; i++)
            {
                eDropAuthorizationTimeout parsedType = eDropAuthorizationTimeout.ON_15_MIN;
                if (!Enum.TryParse(parts[i], out parsedType))
                    continue;

                result.Add(parsedType, parts[++i]);
            }

            return result;
        }
    }
}
