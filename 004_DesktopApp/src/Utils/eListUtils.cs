/*
 * Extension helpers for collections: an emptiness test, removal of the first match, and lookup by
 * exact runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DesktopApp.Utils
{
    internal static class eListUtils
    {
        /// <summary>
        /// Uses Count when the sequence is a collection, so nothing is enumerated; otherwise Any
        /// reads at most one element. A null sequence makes Any throw ArgumentNullException.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> _list)
        {
            var list = _list as ICollection<T>;
            if (list != null)
                return (list.Count == 0);

            return !_list.Any();
        }

        internal static bool RemoveFirst<T>(this IList<T> _list, Predicate<T> _predicate)
        {
            T removedItem;
            return RemoveFirst(_list, _predicate, out removedItem);
        }

        /// <summary>
        /// Scans from the start, removes only the first item the predicate accepts, returns it
        /// through _removedItem and reports true. With no match the list is unchanged, the out
        /// value is default(T) and the result is false.
        /// </summary>
        internal static bool RemoveFirst<T>(this IList<T> _list, Predicate<T> _predicate, out T _removedItem)
        {
            if (_list == null)
                throw new ArgumentNullException("_list");
            if (_predicate == null)
                throw new ArgumentNullException("_predicate");

            _removedItem = default(T);

            for (var idx = 0; idx < _list.Count; idx ++)
            {
                var item = _list[idx];
                if (_predicate(item))
                {
                    _list.RemoveAt(idx);
                    _removedItem = item;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches the exact runtime type, so subclasses of T are skipped. A null list, or no
        /// match, returns null.
        /// </summary>
        internal static T FirstOfType<T>(this IEnumerable<object> _list) where T : class
        {
            if (_list != null)
            {
                foreach (var item in _list)
                {
                    var type = item.GetType();
                    if (type == typeof(T))
                        return item as T;
                }
            }

            return null;
        }
    }
}
