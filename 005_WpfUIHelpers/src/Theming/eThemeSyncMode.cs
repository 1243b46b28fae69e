using System;

namespace WpfUIHelpers.Theming
{
    /// <summary>
    /// What eThemeManager keeps in step with the operating system: the light or dark theme, the
    /// accent colour, or both. None is the same value as DISABLED.
    /// </summary>
    [Flags]
    public enum eThemeSyncMode
    {
        DISABLED = 0,
        None = DISABLED,
        OS_THEME = 1,
        OS_ACCENT = 2,
    }
}
