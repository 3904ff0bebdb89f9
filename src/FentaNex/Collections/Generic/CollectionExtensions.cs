using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.Collections.Generic
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// The items of the first collection whose key is not the key of any item of the second,
        /// in their order; items are matched by key, not by reference.
        /// </summary>
        public static IEnumerable<T> JustInTheFirst<T, TKey>(this IEnumerable<T> arrFirst, IEnumerable<T> arrSecond, Func<T, TKey> fceGetKey)
        {
            var setSecond = new HashSet<TKey>(arrSecond.Select(fceGetKey));
            return arrFirst.Where(a => !setSecond.Contains(fceGetKey(a)));
        }
    }
}
