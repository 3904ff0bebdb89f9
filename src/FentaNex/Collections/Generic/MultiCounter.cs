using System;
using System.Collections.Generic;

namespace FentaNex.Collections.Generic
{
    /// <summary>
    /// Counts how many times each item was passed in. Items are told apart by the ID that fceGetID
    /// gives (as in Mnozina), so two references to the same element count as one item.
    /// </summary>
    public class MultiCounter<T>
    {
        private readonly Dictionary<T, int> DictCounts;

        public MultiCounter(Func<T, int> fceGetID)
        {
            DictCounts = new Dictionary<T, int>(new ComparerByID<T>(fceGetID));
        }

        /// <summary>
        /// Adds one to the count of every item; an item listed twice gains two.
        /// </summary>
        public void Inc(IEnumerable<T> arrItems)
        {
            foreach (T item in arrItems)
            {
                DictCounts.TryGetValue(item, out int n);
                DictCounts[item] = n + 1;
            }
        }

        /// <summary>Number of distinct items counted.</summary>
        public int Count => DictCounts.Count;

        public IEnumerable<int> Values => DictCounts.Values;

        /// <summary>Each distinct item (the first reference passed in) with its count.</summary>
        public IEnumerable<KeyValuePair<T, int>> Pairs => DictCounts;
    }
}
