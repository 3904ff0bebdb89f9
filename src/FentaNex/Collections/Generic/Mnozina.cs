using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.Collections.Generic
{
    /// <summary>
    /// Množina (set). Items are compared by their own equality, by a given comparer, or by the ID
    /// that fceGetID gives (items with the same ID count as one).
    /// </summary>
    [Serializable]
    public class Mnozina<T> : HashSet<T>
    {
        public Mnozina() { }
        public Mnozina(int capacity) : base(capacity) { }
        public Mnozina(IEnumerable<T> arrSrc) : base(arrSrc) { }
        public Mnozina(IEqualityComparer<T> comparer) : base(comparer) { }
        public Mnozina(Func<T, int> fceGetID) : base(new ComparerByID<T>(fceGetID)) { }
        public Mnozina(IEnumerable<T> arrSrc, Func<T, int> fceGetID) : base(arrSrc, new ComparerByID<T>(fceGetID)) { }
        protected Mnozina(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Items already in the set are skipped.
        /// </summary>
        public void AddRange(IEnumerable<T> arrSrc)
        {
            foreach (T item in arrSrc)
                Add(item);
        }

        /// <summary>
        /// Throws when an item is already in the set. Items added before that stay added.
        /// </summary>
        public void AddRangeNoOverwrite(IEnumerable<T> arrSrc)
        {
            foreach (T item in arrSrc)
                if (!Add(item))
                    throw new ArgumentException(string.Format("Pokus o přepsání hodnoty množiny: {0}", item));
        }

        public void RemoveRange(IEnumerable<T> arrSrc)
        {
            foreach (T item in arrSrc)
                Remove(item);
        }

        /// <summary>
        /// True when both sets hold the same items (by this set's comparer).
        /// </summary>
        public bool EqualsTo(IEnumerable<T> arrB)
        {
            return SetEquals(arrB);
        }

        /// <summary>
        /// Items of this set whose ID is not among the IDs of arrB.
        /// </summary>
        public IEnumerable<T> ThatIsNotIn(IEnumerable<T> arrB, Func<T, int> fceGetID)
        {
            var setIDsB = new HashSet<int>(arrB.Select(fceGetID));
            return this.Where(a => !setIDsB.Contains(fceGetID(a))).ToArray();
        }
    }

    /// <summary>
    /// Equality of items by the ID that fceGetID gives.
    /// </summary>
    [Serializable]
    public class ComparerByID<T> : IEqualityComparer<T>
    {
        private readonly Func<T, int> FceGetID;
        public ComparerByID(Func<T, int> fceGetID)
        {
            this.FceGetID = fceGetID;
        }
        public bool Equals(T x, T y)
        {
            return FceGetID(x) == FceGetID(y);
        }
        public int GetHashCode(T obj)
        {
            return FceGetID(obj);
        }
    }
}
