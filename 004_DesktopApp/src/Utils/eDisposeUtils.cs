/*
 * Disposes a possibly null object and returns default, so a caller can dispose and clear a field
 * in one assignment: x = x.DisposeSafe().
 */
using System;

namespace DesktopApp.Utils
{
    internal static class eDisposeUtils
    {
        public static T DisposeSafe<T>(this T _dispose) where T: IDisposable
        {
            _dispose?.Dispose();

            return default(T);
        }
    }
}
