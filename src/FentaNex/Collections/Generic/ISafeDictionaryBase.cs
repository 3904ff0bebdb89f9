namespace FentaNex.Collections.Generic
{
    /// <summary>
    /// Common base of SafeDictionary of any value type, with the key type only, so that
    /// dictionaries of different value types can be held together.
    /// </summary>
    public interface ISafeDictionaryBase<TKey>
    {
    }
}
