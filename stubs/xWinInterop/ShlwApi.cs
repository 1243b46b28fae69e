/*
 * Replacement for the in-house xWinInterop library (Windows API declarations), which is not in the
 * repository. shlwapi.dll: file-association queries and a path check.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace xWinInterop
{
    public static class ShlwApi
    {
        /// <summary>
        /// ASSOCF flags.
        /// </summary>
        [Flags]
        public enum AssocF : uint
        {
            None = 0x00000000,
        }

        /// <summary>
        /// ASSOCSTR values; ClsidHandler is ASSOCSTR_SHELLEXTENSION: the CLSID of the handler whose
        /// interface IID is passed as pszExtra.
        /// </summary>
        public enum AssocStr
        {
            ClsidHandler = 16,
        }

        /// <summary>
        /// Returns an HRESULT; 0 (S_OK) on success.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern uint AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra, StringBuilder pszOut, ref uint pcchOut);

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PathFileExists(StringBuilder pszPath);
    }
}
