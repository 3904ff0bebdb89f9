/*
 * Extends Dictionary so that a null key can be stored and reading a missing key returns
 * default(TValue) instead of throwing. The null-key entry lives in two side fields outside the
 * base table, and ContainsKey, TryGetValue, the indexer, Count, Keys, Values, Remove and Clear all
 * consult them. These members hide the non-virtual base members rather than override them, so code
 * holding a Dictionary or IDictionary reference gets base behaviour. Plain foreach over the
 * dictionary uses the base enumerator, so it skips the null-key entry, which shows up only through
 * Keys and Values.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace FentaNex.Collections.Generic
{
    [Serializable]
    public class SafeDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ISafeDictionaryBase<TKey>
    {
        public SafeDictionary() { }
        public SafeDictionary(int capacity) : base(capacity) { }
        public SafeDictionary(Func<TKey, int> fceGetID) : base(new ComparerByID<TKey>(fceGetID)) { }
        public SafeDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) { }
        /// <summary>
        /// Entries go through the indexer, so a repeated key keeps its last value and a null key
        /// goes to the side fields.
        /// </summary>
        public SafeDictionary(IEnumerable<KeyValuePair<TKey, TValue>> arrSrc)
        {
            foreach (KeyValuePair<TKey, TValue> pair in arrSrc)
                this[pair.Key] = pair.Value;
        }
        public SafeDictionary(IEqualityComparer<TKey> comparer) : base(comparer) { }
        public SafeDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer) : base(dictionary, comparer) { }
        public SafeDictionary(int capacity, IEqualityComparer<TKey> comparer) : base(capacity, comparer) { }
        /// <summary>
        /// Restores only what the base class serialized, and the null-key fields are not part of
        /// that data.
        /// </summary>
        public SafeDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        public SafeDictionary(SortedList arrSrc)
        {
            foreach (DictionaryEntry pair in arrSrc)
            {
                // A null value becomes default(TValue) instead of being cast, because unboxing
                // null would throw for a value-type TValue; a key or value of the wrong type
                // throws InvalidCastException.
                if (pair.Value != null)
                    this[(TKey)pair.Key] = (TValue)pair.Value;
                else
                    this[(TKey)pair.Key] = default(TValue);
            }
        }


        #region Null key

        private TValue ValForNullKey;
        /// <summary>
        /// Tells a stored default value apart from having no null-key entry at all.
        /// </summary>
        private bool ValForNullKeyIsHere;
        public virtual bool ContainsKey(TKey key)
        {
            if (key == null)
                return this.ValForNullKeyIsHere;
            else
                return base.ContainsKey(key);
        }
        public virtual void Clear()
        {
            base.Clear();
            this.ValForNullKey = default(TValue);
            this.ValForNullKeyIsHere = false;
        }
        public virtual bool TryGetValue(TKey key, out TValue value)
        {
            if (key == null)
            {
                value = this.ValForNullKey;
                return this.ValForNullKeyIsHere;
            }
            else
                return base.TryGetValue(key, out value);
        }
        public virtual TValue this[TKey key]
        {
            get
            {
                if (key == null)
                    return ValForNullKey;
                else
                {
                    TValue resVal;
                    // The return value is ignored: a missing key leaves resVal at default(TValue),
                    // so reading never throws KeyNotFoundException.
                    TryGetValue(key, out resVal);
                    return resVal;
                }
            }
            set
            {
                if (key == null)
                {
                    this.ValForNullKey = value;
                    this.ValForNullKeyIsHere = true;
                }
                else
                {
                    try
                    {
                        // Removing first turns the base Add into an overwrite, since Add throws on
                        // an existing key.
                        if (base.ContainsKey(key))
                            base.Remove(key);
                        base.Add(key, value);
                    }
                    catch (Exception exc)
                    {
                        // Any base failure is rethrown as a plain Exception whose message adds
                        // this dictionary's ToString, the key and the value.
                        string msg = string.Format("{0}\nBase = {1}, Key = {2}, Value = {3}", exc.Message, this, key, value);
                        throw new Exception(msg);
                    }
                }
            }
        }
        public virtual int Count
        {
            get
            {
                // The null-key entry counts as one more item; for example, two base entries plus a
                // null key gives 3.
                if (ValForNullKeyIsHere)
                    return base.Count + 1;
                return base.Count;
            }
        }
        #endregion

        #region Methods

        public virtual void Add(TKey key, TValue value)
        {
            this[key] = value;
        }
        public virtual void AddIfNew(TKey key, TValue value)
        {
            if (!ContainsKey(key))
                this[key] = value;
        }
        public virtual void AddNoOverwrite(TKey key, TValue value)
        {
            // Throws ArgumentException naming the key when it is already present, so nothing is
            // replaced.
            if (ContainsKey(key))
                throw new ArgumentException(string.Format("Pokus o přepsání hodnoty slovníku: {0}", key));
            this[key] = value;
        }
        public virtual IEnumerable<TKey> Keys
        {
            get
            {
                // The null-key entry comes first as default(TKey); the iterator is lazy and
                // reflects the dictionary as it is when enumerated.
                if (ValForNullKeyIsHere)
                    yield return default(TKey);
                // The cast reaches the base Keys property, because this.Keys here would recurse
                // into this iterator.
                foreach (TKey key in ((Dictionary<TKey, TValue>)this).Keys)
                    yield return key;
            }
        }
        public virtual IEnumerable<TValue> Values
        {
            get
            {
                if (ValForNullKeyIsHere)
                    yield return ValForNullKey;
                foreach (TValue value in ((Dictionary<TKey, TValue>)this).Values)
                    yield return value;
            }
        }

        public virtual int RemoveRange(params TKey[] arrKeys)
        {
            // Select is lazy and Count forces it, so every key is tried and only the successful
            // removals are counted; for example, keys a, b, a with only a present gives 1.
            return arrKeys.Select<TKey, bool>(a => this.Remove(a)).Where(a => a == true).Count();
        }
        public virtual bool Remove(TKey key)
        {
            if (key == null)
            {
                bool bRes = ValForNullKeyIsHere;
                this.ValForNullKey = default(TValue);
                this.ValForNullKeyIsHere = false;
                return bRes;
            }
            else
                return base.Remove(key);
        }
        public virtual void AddRange(IEnumerable<TValue> arrData, Func<TValue, TKey> funGetKey, bool bOverwrite = true)
        {
            foreach (TValue oneData in arrData)
            {
                TKey key = funGetKey(oneData);
                // With bOverwrite false the first item for a key wins; with true the last one
                // does.
                if (!bOverwrite && this.ContainsKey(key))
                    continue;
                this[key] = oneData;
            }
        }
        public virtual void AddRange(IDictionary<TKey, TValue> arrPairs)
        {
            foreach (KeyValuePair<TKey, TValue> pair in arrPairs)
            {
                this[pair.Key] = pair.Value;
            }
        }
        public virtual void AddRangeNoOverwrite(IDictionary<TKey, TValue> arrPairs)
        {
            foreach (KeyValuePair<TKey, TValue> pair in arrPairs)
            {
                this.AddNoOverwrite(pair.Key, pair.Value);
            }
        }
        public virtual void AddDictionary(IDictionary<TKey, TValue> dict, bool bOverwrite = true)
        {
            // A null dictionary is ignored here, whereas AddRange fails on null input.
            if (dict == null)
                return;
            foreach (KeyValuePair<TKey, TValue> pair in dict)
            {
                if (!bOverwrite && this.ContainsKey(pair.Key))
                    continue;
                this[pair.Key] = pair.Value;
            }
        }
        public virtual SortedList ToSortedList()
        {
            SortedList resVal = new SortedList();
            // The base enumerator skips a null-key entry, and SortedList needs keys it can compare
            // with each other, or it throws.
            foreach (KeyValuePair<TKey, TValue> pair in this)
            {
                resVal[pair.Key] = pair.Value;
            }
            return resVal;
        }
        public virtual void LoadFrom<SKey, SValue>(SafeDictionary<SKey, SValue> arrSrc)
        {
            foreach (KeyValuePair<SKey, SValue> pair in arrSrc)
            {
                TKey key = default(TKey);
                TValue value = default(TValue);
                // Casting through object converts between the type parameters at run time, so a
                // mismatched type throws InvalidCastException and null falls back to default; the
                // source's null-key entry is not enumerated.
                if (pair.Key != null)
                    key = (TKey)(object)pair.Key;
                if (pair.Value != null)
                    value = (TValue)(object)pair.Value;
                this.Add(key, value);
            }
        }
        public virtual void RemoveNullValues()
        {
            // The snapshot lets Remove run without changing the collection being enumerated; it
            // comes from the base enumerator, so a null-key value is never checked.
            KeyValuePair<TKey, TValue>[] arrPairs = this.ToArray();
            foreach (KeyValuePair<TKey, TValue> pair in arrPairs)
                if (pair.Value == null)
                    this.Remove(pair.Key);
        }

        /// <summary>
        /// Odstraní z tohoto slovníku všechny klíče, které se takž nevyskytují v seznamu arrSecond
        /// </summary>
        public virtual void RemoveAllThatIsNotIn(IEnumerable<TKey> arrSecond)
        {
            Mnozina<TKey> arrB = new Mnozina<TKey>();
            arrB.AddRange(arrSecond);
            // Keys includes the null-key entry and is copied to an array before any removal.
            TKey[] arrKeysA = this.Keys.ToArray();
            foreach (TKey key in arrKeysA)
                if (!arrB.Contains(key))
                    Remove(key);
        }
        #endregion

        #region Operators
        public static SafeDictionary<TKey, TValue> operator -(SafeDictionary<TKey, TValue> dictA, SafeDictionary<TKey, TValue> dictB)
        {
            // The result uses the default comparer rather than dictA's, and dictA's null-key entry
            // is never enumerated, so it is not copied.
            SafeDictionary<TKey, TValue> dictResult = new SafeDictionary<TKey, TValue>();
            foreach (KeyValuePair<TKey, TValue> pair in dictA)
                if (!dictB.ContainsKey(pair.Key))
                    dictResult[pair.Key] = pair.Value;
            return dictResult;
        }
        public virtual bool AllKeysEqual(SafeDictionary<TKey, TValue> arrB)
        {
            // Values are ignored: {1,2} against {1,3} passes the count check but fails because 2
            // is absent from arrB.
            if (this.Count != arrB.Count)
                return false;
            foreach (TKey key in this.Keys)
                if (!arrB.ContainsKey(key))
                    return false;
            foreach (TKey key in arrB.Keys)
                if (!this.ContainsKey(key))
                    return false;
            return true;
        }
        #endregion

        /// <summary>
        /// Vrací proměnné tak jak je požadují zadané parametry
        /// </summary>
        public virtual IEnumerable<TValue> ValuesByNames(IEnumerable<TKey> arrKeys)
        {
            // Each value comes from the indexer, so a missing key yields default(TValue).
            foreach (TKey strKey in arrKeys)
                yield return this[strKey];
        }

        public virtual TValue FindOrCreate(TKey key, Func<TValue> funCreateValue)
        {
            // funCreateValue runs only when the key is absent, and its result is stored before it
            // is returned, so later calls reuse it.
            if (this.ContainsKey(key))
                return this[key];
            TValue t = funCreateValue();
            this[key] = t;
            return t;
        }
    }
}
