/*
 * Treats address strings as equal regardless of case under the invariant culture, with a matching
 * hash, so "Box@Host" and "box@host" compare and hash alike.
 */
using System;
using System.Collections.Generic;

namespace DesktopApp.Utils
{
    internal class eAddressEqulityComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            return string.Equals(x, y, StringComparison.InvariantCultureIgnoreCase);
        }

        public int GetHashCode(string _address)
        {
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(_address);
        }
    }
}
