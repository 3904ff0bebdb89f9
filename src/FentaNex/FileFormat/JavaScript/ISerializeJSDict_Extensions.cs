using System;
using System.Globalization;
using FentaNex.Collections.Generic;

namespace FentaNex.FileFormat.JavaScript
{
    public static class ISerializeJSDict_Extensions
    {
        /// <summary>
        /// Na klíči ID, hodnota je <see cref="ISerializeJSDict.SerializeToJSDict"/> položky.
        /// </summary>
        public static JSDict SerializeToJSDict<T>(this SafeDictionary<int, T> dict) where T : ISerializeJSDict
        {
            JSDict result = new JSDict(dict.Count);
            foreach (var pair in dict)
                result[pair.Key] = pair.Value?.SerializeToJSDict();
            return result;
        }

        /// <summary>
        /// Opak <see cref="SerializeToJSDict{T}"/>: každou položku vytvoří funCreate a naplní ji z jejího slovníku.
        /// </summary>
        public static SafeDictionary<int, T> DeserializeSafeDictionaryInt<T>(this JSDict dict, Func<T> funCreate) where T : ISerializeJSDict
        {
            SafeDictionary<int, T> result = new SafeDictionary<int, T>();
            foreach (var pair in dict)
            {
                T item = funCreate();
                item.DeserializeFromJSDict(pair.Value as JSDict);
                result[Convert.ToInt32(pair.Key, CultureInfo.InvariantCulture)] = item;
            }
            return result;
        }
    }
}
