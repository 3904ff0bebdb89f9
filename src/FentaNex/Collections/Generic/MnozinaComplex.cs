using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.Collections.Generic
{
    /// <summary>
    /// Množina whose items are told apart by a key of any type (fceGetKey), not only an int ID.
    /// </summary>
    public class MnozinaComplex<TKey, T> : IEnumerable<T>
    {
        private readonly Func<T, TKey> FceGetKey;
        private readonly Dictionary<TKey, T> DictItems = new Dictionary<TKey, T>();

        public MnozinaComplex(Func<T, TKey> fceGetKey)
        {
            this.FceGetKey = fceGetKey;
        }
        public MnozinaComplex(Func<T, TKey> fceGetKey, IEnumerable<T> arrSrc) : this(fceGetKey)
        {
            AddRange(arrSrc);
        }

        /// <summary>
        /// An item whose key is already present is skipped; the first one stays.
        /// </summary>
        public void AddRange(IEnumerable<T> arrSrc)
        {
            foreach (T item in arrSrc)
            {
                TKey key = FceGetKey(item);
                if (!DictItems.ContainsKey(key))
                    DictItems.Add(key, item);
            }
        }

        /// <summary>
        /// An item whose key is already present is skipped, as in AddRange.
        /// </summary>
        public void Add(T item)
        {
            AddRange(new[] { item });
        }

        /// <summary>
        /// Removes the item with the same key as item.
        /// </summary>
        public bool Remove(T item)
        {
            return DictItems.Remove(FceGetKey(item));
        }

        public void Clear()
        {
            DictItems.Clear();
        }

        /// <summary>
        /// True when an item with the same key is present.
        /// </summary>
        public bool Contains(T item)
        {
            return DictItems.ContainsKey(FceGetKey(item));
        }

        /// <summary>
        /// True when both hold the same keys.
        /// </summary>
        public bool EqualsTo(MnozinaComplex<TKey, T> arrB)
        {
            if (DictItems.Count != arrB.DictItems.Count)
                return false;
            return DictItems.Keys.All(key => arrB.DictItems.ContainsKey(key));
        }

        /// <summary>
        /// Items whose key is not in arrB.
        /// </summary>
        public IEnumerable<T> GetWhatIsNotIn(MnozinaComplex<TKey, T> arrB)
        {
            return DictItems.Where(pair => !arrB.DictItems.ContainsKey(pair.Key)).Select(pair => pair.Value).ToArray();
        }

        public IEnumerator<T> GetEnumerator() => DictItems.Values.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
