/*
 * Represents a JSON object as a dictionary whose values are limited to plain values, nested
 * JSDicts and JSArrays. CreateFromJSONString parses the text with Newtonsoft.Json into a token
 * tree. FromJObject and FromJToken then walk that tree recursively. Along the way, integers that
 * fit become int, fractional numbers become decimal, and date-like strings stay strings. The typed
 * getters read values through the indexer, which returns null for a missing key. The Checked
 * variants go through GetChecked, which rejects a key whose value is missing or null, so both
 * cases throw the same way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FentaNex.FileFormat.JavaScript
{
    /// <summary>
    /// JavaScript (JSON) objekt - slovník klíč/hodnota. Hodnoty jsou string, int, long, decimal,
    /// bool, null, <see cref="JSDict"/> nebo <see cref="JSArray"/>. Slouží k serializaci vzdálených
    /// volání; text JSON zpracovává Newtonsoft.Json.
    /// </summary>
    public class JSDict : Dictionary<object, object>
    {
        public JSDict() { }

        public JSDict(int INITIAL_CAPACITY) : base(INITIAL_CAPACITY) { }

        /// <summary>
        /// Neexistující klíč vrací null (nevyhazuje výjimku).
        /// </summary>
        public new object this[object key]
        {
            // A missing key and a stored null both read as null; only ContainsKey tells them
            // apart.
            get => TryGetValue(key, out object value) ? value : null;
            set => base[key] = value;
        }

        #region Create / Save

        public static JSDict CreateFromJSONString(string strJSON, int INITIAL_CAPACITY = 0)
        {
            JToken token;
            // DateParseHandling.None keeps text such as "2015-01-24 13:55:07.413" as a string, so
            // the date getters can parse it with their exact format. FloatParseHandling.Decimal
            // turns 0.1 into decimal 0.1 rather than a double approximation.
            using (var reader = new JsonTextReader(new StringReader(strJSON)) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal })
                token = JToken.ReadFrom(reader);

            // Only a top-level object is accepted; a top-level array or bare value throws
            // FormatException.
            if (!(token is JObject obj)) throw new FormatException("JSON text není objekt");
            return FromJObject(obj, INITIAL_CAPACITY);
        }

        public static JSDict CreateFromJSONBytes(byte[] arrBytes) => CreateFromJSONString(Encoding.UTF8.GetString(arrBytes));

        public static JSDict CreateFromJSONFile(string strFilePath) => CreateFromJSONString(File.ReadAllText(strFilePath, Encoding.UTF8));

        public string JSON => JsonConvert.SerializeObject(this, Formatting.None);

        public byte[] ToBytes() => Encoding.UTF8.GetBytes(JSON);

        private static JSDict FromJObject(JObject obj, int nCapacity)
        {
            // The caller's capacity is a lower bound. An object with 12 properties and a requested
            // capacity of 0 gets capacity 12.
            JSDict dict = new JSDict(Math.Max(nCapacity, obj.Count));
            foreach (var property in obj.Properties())
                dict[property.Name] = FromJToken(property.Value);
            return dict;
        }

        internal static object FromJToken(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    // Nested objects get capacity 0, which Math.Max lifts to their own property
                    // count.
                    return FromJObject((JObject)token, 0);
                case JTokenType.Array:
                    return new JSArray(token.Select(FromJToken));
                case JTokenType.Integer:
                    object value = ((JValue)token).Value;
                    // Newtonsoft reads JSON integers as long. One that fits is narrowed, so 42
                    // becomes int 42, while 5000000000 stays long. Values too large for long keep
                    // whatever type the parser produced.
                    if (value is long n && n >= int.MinValue && n <= int.MaxValue) return (int)n;
                    return value;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    // Both JSON null and undefined map to null, the same value the indexer gives
                    // for a missing key.
                    return null;
                default:
                    // Strings, booleans, decimals and other plain tokens keep the parser's value
                    // unchanged.
                    return ((JValue)token).Value;
            }
        }

        #endregion

        #region Get

        public string GetString(object key)
        {
            object value = this[key];
            // A string is returned as is; other values are formatted with the invariant culture,
            // so int 5 gives "5" and decimal 1.5 gives "1.5".
            return value == null ? null : value as string ?? Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public string GetStringChecked(object key, string strErrorMessage = null) => GetString(GetChecked(key, strErrorMessage));

        /// <summary>
        /// Convert.ToInt32 also accepts numeric strings and long values. A long outside the int
        /// range throws OverflowException.
        /// </summary>
        public int GetIntChecked(object key, string strErrorMessage = null) => Convert.ToInt32(this[GetChecked(key, strErrorMessage)], CultureInfo.InvariantCulture);

        public int? GetIntX(object key)
        {
            object value = this[key];
            return value == null ? null : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public decimal? GetDecimalX(object key)
        {
            object value = this[key];
            return value == null ? null : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }

        public decimal GetDecimalChecked(object key, string strErrorMessage = null) => Convert.ToDecimal(this[GetChecked(key, strErrorMessage)], CultureInfo.InvariantCulture);

        public bool? GetBoolX(object key)
        {
            object value = this[key];
            return value == null ? null : Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        public bool GetBoolOrDefault(object key, bool bDefault = false) => GetBoolX(key) ?? bDefault;

        public JSDict GetDict(object key) => (JSDict)this[key];

        /// <summary>
        /// The cast throws InvalidCastException when the value exists but is not a nested object.
        /// </summary>
        public JSDict GetDictChecked(object key, string strErrorMessage = null) => (JSDict)this[GetChecked(key, strErrorMessage)];

        public JSArray GetArray(object key) => (JSArray)this[key];

        public JSArray GetArrayChecked(object key, string strErrorMessage = null) => (JSArray)this[GetChecked(key, strErrorMessage)];

        /// <summary>
        /// Datum a čas ve formátu "2015-01-24 13:55:07.413"; null, když hodnota chybí.
        /// </summary>
        public DateTime? GetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(object key)
        {
            string strValue = GetString(key);
            // Both a missing value and an empty string read as no date.
            if (string.IsNullOrEmpty(strValue)) return null;
            // ParseExact requires exactly three fraction digits; text without milliseconds throws
            // FormatException.
            return DateTime.ParseExact(strValue, DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// DateTime.MinValue se uloží jako null.
        /// </summary>
        public void SetDateTimeYYYY_MM_DD_HH_MM_SS_MIL(object key, DateTime dtValue)
        {
            // MinValue is stored as null, so reading it back through
            // GetDateTimeYYYY_MM_DD_HH_MM_SS_MIL gives null rather than MinValue.
            this[key] = dtValue == DateTime.MinValue ? null : dtValue.ToString(DATE_TIME_FORMAT, CultureInfo.InvariantCulture);
        }

        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";

        /// <summary>
        /// Klíč musí být přítomen a hodnota nesmí být null.
        /// </summary>
        private object GetChecked(object key, string strErrorMessage)
        {
            // The indexer folds a missing key and a null value together, so either one triggers
            // the exception.
            if (this[key] == null)
                throw new ArgumentException(strErrorMessage ?? $"JSON: chybí hodnota '{key}'");
            // The key is returned unchanged so callers can wrap their lookup in this check.
            return key;
        }

        #endregion
    }
}
