using Microsoft.Win32;

namespace WpfUIHelpers.Utils
{
    public static class OSVersionHelper
    {
        /// <summary>
        /// True on Windows 10 and later. Read from the registry, because on .NET Framework
        /// Environment.OSVersion reports 6.2 to a program whose manifest does not name Windows 10.
        /// CurrentMajorVersionNumber exists from Windows 10 on.
        /// </summary>
        public static bool IsWindows10 { get; } =
            Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentMajorVersionNumber", null) is int major
            && major >= 10;
    }
}
