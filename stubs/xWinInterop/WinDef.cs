/*
 * Replacement for the in-house xWinInterop library (Windows API declarations), which is not in the
 * repository. Types from windef.h.
 */
using System.Runtime.InteropServices;

namespace xWinInterop
{
    public static class WinDef
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int _left, int _top, int _right, int _bottom)
            {
                Left = _left;
                Top = _top;
                Right = _right;
                Bottom = _bottom;
            }
        }
    }
}
