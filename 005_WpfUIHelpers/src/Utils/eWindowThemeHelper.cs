using System.Windows.Media;
using Microsoft.Win32;

namespace WpfUIHelpers.Utils
{
    /// <summary>
    /// Reads the user's theme settings where Windows keeps them in the registry.
    /// </summary>
    public static class eWindowThemeHelper
    {
        private const string PERSONALIZE_KEY = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
        private const string DWM_KEY = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\DWM";

        /// <summary>
        /// The "Choose your default app mode" setting: true for light, and true when it is not set.
        /// </summary>
        public static bool AppsUseLightTheme()
        {
            return !(Registry.GetValue(PERSONALIZE_KEY, "AppsUseLightTheme", null) is int value) || value != 0;
        }

        /// <summary>
        /// The accent colour, stored as a DWORD laid out 0xAABBGGRR; null when it is not set.
        /// </summary>
        public static Color? GetAccentColor()
        {
            if (!(Registry.GetValue(DWM_KEY, "AccentColor", null) is int value))
                return null;

            return Color.FromArgb((byte)(value >> 24), (byte)value, (byte)(value >> 8), (byte)(value >> 16));
        }
    }
}
