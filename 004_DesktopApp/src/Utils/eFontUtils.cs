/*
 * Converts between the app's text size enum and the numeric HTML font sizes 1, 3, 4 and 6, in both
 * directions.
 */
namespace DesktopApp.Utils
{
    using DesktopApp.Enums;

    internal static class eFontUtils
    {
        enum eHtmlFont { SMALL = 1, NORMAL = 3, BIG = 4, HUGE = 6 }

        internal static string ToFontSize(this eTextFontSize _value)
        {
            switch (_value)
            {
                case eTextFontSize.SMALL: return ((int)eHtmlFont.SMALL).ToString();
                case eTextFontSize.NORMAL: return ((int)eHtmlFont.NORMAL).ToString();
                case eTextFontSize.BIG: return ((int)eHtmlFont.BIG).ToString();
                case eTextFontSize.HUGE: return ((int) eHtmlFont.HUGE).ToString();

                // Any value not listed falls back to normal size, so converting UNKNOWN out and
                // back in yields NORMAL.
                default:
                    return ((int)eHtmlFont.NORMAL).ToString();
            }
        }

        internal static eTextFontSize FromFontSize(int _value)
        {
            switch ((eHtmlFont) _value)
            {
                case eHtmlFont.SMALL: return eTextFontSize.SMALL;
                case eHtmlFont.NORMAL: return eTextFontSize.NORMAL;
                case eHtmlFont.BIG: return eTextFontSize.BIG;
                case eHtmlFont.HUGE: return eTextFontSize.HUGE;

                // HTML sizes without a mapping, such as 2, 5 or 7, give UNKNOWN.
                default:
                    return eTextFontSize.UNKNOWN;
            }
        }
    }
}
