/*
 * String helpers for display and logging: capitalising the first letter, rendering a sequence of
 * strings as a bracketed list, and keeping only digit characters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DesktopApp.Utils
{
    internal static class eStringUtilscs
    {
        internal static string ToUpperFirstLetter(this string _value)
        {
            if (_value == null)
            {
                return null;
            }
            // A one-character string is uppercased whole and an empty string stays empty.
            if (_value.Length > 1)
            {
                return char.ToUpper(_value[0]) + _value.Substring(1);
            }
            return _value.ToUpper();
        }

        /// <summary>
        /// {"a", "b"} renders as {"a"; "b"}; an empty sequence gives {EMPTY} and null gives {NULL}.
        /// </summary>
        internal static string AsString(this IEnumerable<string> strings, string delimiter = "; ")
        {
            if (strings == null)
            {
                return "{NULL}";
            }
            var sb = new StringBuilder();
            foreach (string s in strings)
            {
                // An empty builder means this is the first element, so it opens the brace instead
                // of adding a delimiter.
                if (sb.Length == 0)
                {
                    sb.Append("{");
                }
                else
                {
                    sb.Append(delimiter);
                }
                sb.Append("\"" + s + "\"");
            }

            if (sb.Length == 0)
            {
                sb.Append("{EMPTY");
            }
            return sb.Append("}").ToString();
        }

        internal static string GetNumericSubstring(this string _value)
        {
            if (_value == null)
            {
                return string.Empty;
            }
            // "a1b2" gives "12"; char.IsDigit accepts all Unicode decimal digits, not only 0 to 9.
            return string.Join("", _value.ToCharArray().Where(System.Char.IsDigit));
        }
    }
}
