using System.Collections.Generic;

namespace ME
{
    /// <summary>
    /// Counts per key (FormEdit/Anchor: how many categories share a name).
    /// </summary>
    public class CounterInt<T>
    {
        readonly Dictionary<T, int> dict = new Dictionary<T, int>();

        public void Add(T key, int nCount)
        {
            dict.TryGetValue(key, out int n);
            dict[key] = n + nCount;
        }

        /// <summary>
        /// The count of the key; 0 for a key never added.
        /// </summary>
        public int Get(T key)
        {
            dict.TryGetValue(key, out int n);
            return n;
        }
    }
}
