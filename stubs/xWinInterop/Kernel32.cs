/*
 * Replacement for the in-house xWinInterop library (Windows API declarations), which is not in the
 * repository. kernel32.dll: time conversion and short (8.3) path names.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace xWinInterop
{
    public static class Kernel32
    {
        /// <summary>
        /// SYSTEMTIME.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SystemTime
        {
            public ushort Year;
            public ushort Month;
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort Milliseconds;
        }

        /// <summary>
        /// lpFileTime points to a FILETIME, which has the layout of a 64-bit count of 100 ns ticks.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FileTimeToSystemTime(ref long lpFileTime, out SystemTime lpSystemTime);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, int cchBuffer);
    }
}
