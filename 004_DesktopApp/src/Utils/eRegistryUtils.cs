/*
 * Asks the Windows shell association API for the handler CLSID registered for a file extension,
 * returning Guid.Empty when the query reports a nonzero result.
 */
using System.Runtime.InteropServices;
using System.Text;
using xWinInterop;

namespace DesktopApp.Utils
{
    internal static class eRegistryUtils
    {

        public static System.Guid GetShellObjectClsid(string ext, System.Guid desiredHandler)
        {
            var desired = desiredHandler.ToString("B");
            const ShlwApi.AssocF flags = ShlwApi.AssocF.None;
            const ShlwApi.AssocStr str = ShlwApi.AssocStr.ClsidHandler;
            // Capacity in characters, passed by ref so the call can report the length it needs.
            uint cch = 100;

            var sb = new StringBuilder((int)cch);
            uint error = ShlwApi.AssocQueryString(flags, str, ext, desired, sb, ref cch);

            if (error != 0)
            {
                return System.Guid.Empty;
            }

            string clsid = sb.ToString();
            return new System.Guid(clsid);
        }

    }
}
