/*
 * Starts a file or URL through Process.Start and reports success as a bool.
 */
namespace DesktopApp.Utils
{
    using System;
    using System.Diagnostics;

    internal static class eProcessUtils
    {
        /// <summary>
        /// Any exception from Process.Start, such as a missing file, is turned into false; the
        /// started Process object is not kept.
        /// </summary>
        public static bool TryStart(string _filename)
        {
            try
            {
                Process.Start(_filename);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
