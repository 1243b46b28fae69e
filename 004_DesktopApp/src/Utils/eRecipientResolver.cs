/*
 * Splits typed text into addresses that pass IsValidAddress and a leftover string made of
 * everything else. The text is scanned for comma, semicolon or space; each token between
 * delimiters is checked, and failing tokens are joined into the leftover without their delimiters.
 * The token after the last delimiter is either checked too (_toEnd) or kept as leftover unchecked,
 * so a partly typed address can stay in the input.
 */
using DesktopApp.Extensions;
using DesktopApp.Structs;
using System;
using System.Collections.Generic;
using System.Text;

namespace DesktopApp.Utils
{
    internal static class eRecipientResolver
    {

        private static readonly char[] RECIPIENTS_DELIMITERS = new char[]
        {
            ',',
            ';',
            ' '
        };

        internal static eRecipientResolveResult Resolve(string _text, int _index, int _count, bool _toEnd)
        {
            if (string.IsNullOrEmpty(_text))
            {
                return new eRecipientResolveResult(_text, new List<string>());
            }

            var notResolvedString = new StringBuilder();
            var resolved = new List<string>();

            void ResolveInternal(string _recip)
            {
                if (_recip.IsValidAddress())
                {
                    resolved.Add(_recip);
                    return;
                }
                notResolvedString.Append(_recip);
            }

            int start = -1;
            // _count is used as an exclusive end position in _text, not as a number of characters
            // after _index.
            for (int i = _index; i < _count; i++)
            {
                char ch = _text[i];
                bool isDelimiter = Array.IndexOf(RECIPIENTS_DELIMITERS, ch) != -1;
                if (isDelimiter)
                {
                    int length = (start + 1);
                    string recipiend = _text.Substring(start + 1, i - length);
                    ResolveInternal(recipiend);
                    start = i;
                }
            }

            if (_toEnd)
            {
                string last = _text.Substring(start + 1);
                ResolveInternal(last);
            }
            else
            {
                // With _toEnd false the tail after the last delimiter is appended unchecked.
                notResolvedString.Append(_text.Substring(start + 1));
            }

            return new eRecipientResolveResult(notResolvedString.ToString(), resolved);
        }
        internal static eRecipientResolveResult Resolve(string _text, bool _toEnd = true)
        {
            if (string.IsNullOrEmpty(_text))
            {
                return new eRecipientResolveResult(_text, new List<string>());
            }
            return Resolve(_text, 0, _text.Length, _toEnd);
        }
    }
}
