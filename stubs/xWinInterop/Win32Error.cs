/*
 * Replacement for the in-house xWinInterop library (Windows API declarations), which is not in the
 * repository. The last Win32 error of the calling thread.
 */
using System.Runtime.InteropServices;

namespace xWinInterop
{
    public static class Win32Error
    {
        /// <summary>
        /// The value GetLastError held right after the last call declared with SetLastError = true;
        /// the runtime saves it there, because a direct call to kernel32's GetLastError could read
        /// a value that the runtime itself has overwritten in between.
        /// </summary>
        public static int GetLastError() => Marshal.GetLastWin32Error();
    }
}
