using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.Collections.Generic
{
    /// <summary>
    /// Slovník, který pod jedním klíčem drží více hodnot (v pořadí přidání). A null key is allowed.
    /// </summary>
    public class MultiDictionary<TKey, TValue>
    {
        private readonly SafeDictionary<TKey, List<TValue>> DictData = new SafeDictionary<TKey, List<TValue>>();

        public void Add(TKey key, TValue value)
        {
            DictData.FindOrCreate(key, () => new List<TValue>()).Add(value);
        }

        /// <summary>
        /// Removes one occurrence of value under key; a key left without values is dropped.
        /// </summary>
        public bool Remove(TKey key, TValue value)
        {
            List<TValue> list = DictData[key];
            if (list == null || !list.Remove(value))
                return false;
            if (list.Count == 0)
                DictData.Remove(key);
            return true;
        }

        public void Clear()
        {
            DictData.Clear();
        }

        public IEnumerable<TKey> Keys => DictData.Keys;

        /// <summary>
        /// Values under key as a new array; an unknown key gives an empty array.
        /// </summary>
        public TValue[] this[TKey key] => DictData[key]?.ToArray() ?? new TValue[0];

        public IEnumerable<KeyValuePair<TKey, TValue[]>> ValuesToArrays()
        {
            foreach (TKey key in DictData.Keys)
                yield return new KeyValuePair<TKey, TValue[]>(key, DictData[key].ToArray());
        }

        public SafeDictionary<TKey, TValue[]> ToSafeDictionaryValuesToArrays()
        {
            var dict = new SafeDictionary<TKey, TValue[]>();
            foreach (var pair in ValuesToArrays())
                dict[pair.Key] = pair.Value;
            return dict;
        }
    }
}
