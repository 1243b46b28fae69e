/*
 * Packs a WPF color into a 32-bit ARGB value, for example A=255, R=16, G=32, B=48 gives
 * 0xFF102030.
 */
using System.Windows.Media;

namespace DesktopApp.Utils
{
    internal static class eColorUtils
    {
        internal static uint ColorToUInt(Color _color)
        {
            return ((uint)_color.A << 24) | ((uint)_color.R << 16) | ((uint)_color.G << 8) | (_color.B);
        }
    }
}
