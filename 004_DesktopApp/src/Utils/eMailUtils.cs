/*
 * Turns a mail subject into a reply subject.
 */
using System;

namespace DesktopApp.Utils
{
    internal static class eMailUtils
    {
        const string SUBJECT_APPENDER_REPLY = "Re:";

        /// <summary>
        /// Examples: "Hello" gives "Re: Hello", "RE: Hello" is kept as is because the prefix check
        /// ignores case, and null or empty gives "Re:".
        /// </summary>
        internal static string ToReplySubject(this string _subject)
        {
            if (string.IsNullOrEmpty(_subject))
                return SUBJECT_APPENDER_REPLY;

            if (_subject.StartsWith(SUBJECT_APPENDER_REPLY, StringComparison.InvariantCultureIgnoreCase))
                return _subject;

            return SUBJECT_APPENDER_REPLY + ' ' + _subject;
        }
    }
}
