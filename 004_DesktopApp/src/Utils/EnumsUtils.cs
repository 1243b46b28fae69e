/*
 * Enumerates every value of an enum type; the struct constraint cannot demand an enum, so a
 * runtime check throws for other types.
 */
using System;
using System.Collections.Generic;

namespace DesktopApp.Utils
{
    internal static class EnumsUtils
    {
        public static IEnumerable<T> Loop<T>() where T : struct
        {
            // Because this is an iterator, the check runs on the first enumeration step, not at
            // the call itself.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enum");
            }

            foreach (T item in Enum.GetValues(typeof(T)))
            {
                yield return item;
            }
        }
    }
}
