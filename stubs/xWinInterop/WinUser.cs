/*
 * Replacement for the in-house xWinInterop library (Windows API declarations), which is not in the
 * repository. Values from winuser.h: hit-test codes, window messages and system commands.
 */
namespace xWinInterop
{
    public static class WinUser
    {
        /// <summary>
        /// HT* results of WM_NCHITTEST.
        /// </summary>
        public enum HT
        {
            CLIENT = 1,
            CAPTION = 2,
            LEFT = 10,
            RIGHT = 11,
            TOP = 12,
            TOPLEFT = 13,
            TOPRIGHT = 14,
            BOTTOM = 15,
            BOTTOMLEFT = 16,
            BOTTOMRIGHT = 17,
        }

        public enum WM
        {
            NCCALCSIZE = 0x0083,
            NCHITTEST = 0x0084,
            SYSCOMMAND = 0x0112,
        }

        /// <summary>
        /// SC_* values of WM_SYSCOMMAND's wParam, after masking its low four bits.
        /// </summary>
        public enum SC
        {
            MINIMIZE = 0xF020,
        }
    }
}
