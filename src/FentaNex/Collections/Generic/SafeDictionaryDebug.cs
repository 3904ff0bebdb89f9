using System;
using System.Diagnostics;

namespace FentaNex.Collections.Generic
{
    /// <summary>
    /// SafeDictionary rozšířený o debugování: each value set is written to the debug output.
    /// </summary>
    [Serializable]
    public class SafeDictionaryDebug<TKey, TValue> : SafeDictionary<TKey, TValue>
    {
        public override TValue this[TKey key]
        {
            get { return base[key]; }
            set
            {
                Debug.WriteLine(string.Format("SafeDictionaryDebug[{0}] = {1}", key, value));
                base[key] = value;
            }
        }
    }
}
