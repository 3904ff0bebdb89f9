/*
 * Converts .NET sequences and string-keyed dictionaries into the JSArray and JSDict types of the
 * JavaScript file format.
 */
using System.Collections.Generic;
using System.Linq;

namespace FentaNex.FileFormat.JavaScript
{
    public static class JSExtensions
    {
        /// <summary>
        /// null dává null (ne prázdné pole).
        /// </summary>
        public static JSArray ToJSArray<T>(this IEnumerable<T> arrItems) => arrItems == null ? null : new JSArray(arrItems.Cast<object>());

        public static JSDict ToJSDict(this IDictionary<string, object> dict)
        {
            // A null dictionary is not passed through as in ToJSArray: reading dict.Count throws.
            JSDict result = new JSDict(dict.Count);
            foreach (var pair in dict)
                result[pair.Key] = pair.Value;
            return result;
        }
    }
}
