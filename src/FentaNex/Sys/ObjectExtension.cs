/*
 * Converts loosely typed values, such as database field values, into typed results, treating null
 * and DBNull.Value alike as having no value. Most conversions come in three forms. The plain form
 * throws when there is no value, the OrDefault form returns the supplied default, and the X form
 * returns a nullable. ToNullWhenDefault works the other way and turns a value equal to the given
 * default into null. The string helpers return null, not an empty string, when there is no value.
 */
using System;
using System.Collections.Generic;
using FentaNex.Sys.Globalization;

namespace FentaNex.Sys
{
    public static class ObjectExtension
    {
		public static List<T> ToListOfOne<T>(this T obj) => new List<T> { obj };
		public static T[] ToArrayOfOne<T>(this T obj) => new T[1] { obj };
		/// <summary>
		/// True for null, DBNull.Value or exactly ""; a whitespace-only string counts as not empty.
		/// </summary>
		public static bool IsNullOrEmptyString(this object a) => a == null || a as string == "" || a == DBNull.Value;
		public static object RemoveDBNull(this object a) => a == DBNull.Value ? null : a;
		public static bool IsNull(this object a) => a == null || a == DBNull.Value;
		/// <summary>
		/// Null yields a fixed constant instead of throwing, so a null can still be hashed.
		/// </summary>
		public static int GetHashCodeSafe(this object a) => a != null ? a.GetHashCode() : 237846;
		public static int? ToIntX(this object obj, IFormatProvider provider) => obj.IsNull() ? null : Convert.ToInt32(obj, provider);
		public static long? ToLongX(this object obj, IFormatProvider provider) => obj.IsNull() ? null : Convert.ToInt64(obj, provider);
		public static int? ToNullWhenDefault(this int nValue, int nDefaultValue = 0) => nValue == nDefaultValue ? null : nValue;
		/// <summary>
		/// Unlike the other overloads this takes a nullable input, and null stays null; with the
		/// int default 0, the value 0.00m becomes null because it compares equal to 0.
		/// </summary>
		public static decimal? ToNullWhenDefault(this decimal? decValue, int decDefaultValue = 0) => decValue != null && decValue != decDefaultValue ? decValue : null;
		public static long? ToNullWhenDefault(this long lValue, long lDefaultValue = 0) => lValue == lDefaultValue ? null : lValue;
		public static decimal? ToNullWhenDefault(this decimal decValue, decimal decDefaultValue = 0) => decValue == decDefaultValue ? null : decValue;
		public static bool? ToNullWhenDefault(this bool bValue, bool bDefaultValue = false) => bValue == bDefaultValue ? null : bValue;
		public static int? ToIntX(this object obj) => obj.IsNull() ? null : Convert.ToInt32(obj);
		/// <summary>
		/// Null and DBNull are checked here, but a value Convert cannot turn into an int, such as
		/// "abc", still throws from Convert.
		/// </summary>
		public static int ToInt(this object obj) => obj == DBNull.Value || obj == null ? throw new Exception("Nepovolená hodnota NULL") : Convert.ToInt32(obj);
		public static int ToIntOrDefault(this object obj, int nDefault = 0) => obj == DBNull.Value || obj == null ? nDefault : Convert.ToInt32(obj);
		public static bool? ToBoolX(this object obj) => obj.IsNull() ? null : Convert.ToBoolean(obj);
		public static bool ToBoolOrDefault(this object obj, bool bDefault = false) => obj == DBNull.Value || obj == null ? bDefault : Convert.ToBoolean(obj);
		/// <summary>
		/// A missing value reads as false.
		/// </summary>
		public static bool ToBoolSafe(this bool? src) => src.HasValue ? src.Value : false;
		public static bool ToBool(this object obj) => obj == DBNull.Value || obj == null ? throw new Exception("Nepovolená hodnota NULL") : Convert.ToBoolean(obj);
		public static byte ToByte(this object obj) => obj == DBNull.Value || obj == null ? throw new Exception("Nepovolená hodnota NULL") : Convert.ToByte(obj);
		public static float ToFloat(this object obj, IFormatProvider provider) => obj.IsNull() ? throw new Exception("Nepovolená hodnota NULL") : Convert.ToSingle(obj, provider);
		/// <summary>
		/// Built on ToDecimalX, so only null and DBNull raise this exception; an unconvertible
		/// value throws from Convert.
		/// </summary>
		public static decimal ToDecimal(this object obj, IFormatProvider provider) => obj.ToDecimalX(provider) ?? throw new Exception("Nepovolená hodnota NULL");
		public static decimal ToDecimalOrDefault(this object obj, IFormatProvider provider, decimal decDefault = 0) => obj.ToDecimalX(provider) ?? decDefault;
		public static decimal? ToDecimalX(this object obj, IFormatProvider provider) => obj.IsNull() ? null : Convert.ToDecimal(obj, provider);
		public static double ToDouble(this object obj, IFormatProvider provider) => obj.IsNull() ? throw new Exception("Nepovolená hodnota NULL") : Convert.ToDouble(obj, provider);
		public static DateTime ToDateTime(this object obj) => obj.IsNull() ? throw new Exception("Nepovolená hodnota NULL") : Convert.ToDateTime(obj);
		public static DateTime ToDateTime(this object obj, IFormatProvider provider) => obj.IsNull() ? throw new Exception("Nepovolená hodnota NULL") : Convert.ToDateTime(obj, provider);
		/// <summary>
		/// DateTime.MinValue also counts as no value and gives null, matching IsNotNull; anything
		/// else, strings included, goes through Convert with the provider.
		/// </summary>
		public static DateTime? ToDateTimeX(this object obj, IFormatProvider provider) => obj != null && obj != DBNull.Value && (!(obj is DateTime) || (DateTime)obj != DateTime.MinValue) ? Convert.ToDateTime(obj, provider) : default(DateTime?);
		public static short ToShort(this object obj) => obj.IsNull() ? throw new Exception("Nepovolená hodnota NULL") : Convert.ToInt16(obj);
		public static long ToLong(this object obj) => obj.IsNull() ? throw new Exception("Nepovolená hodnota NULL") : Convert.ToInt64(obj);
        /// <summary>
        /// Null and DBNull throw, but any object that is not a byte array gives null through the as
        /// cast.
        /// </summary>
        public static byte[] ToByteArr(this object obj) => obj.IsNull() ? throw new Exception("Nepovolená hodnota NULL") : obj as byte[];
		public static string ToStr(this object obj) => ToStringSafe(obj);
		public static string ToStringSafe(this object obj) => obj.IsNull() ? null : obj.ToString();
		/// <summary>
		/// Text for people: like ToStringSafe, but a decimal loses its trailing zeros (12.5000 → "12.5")
		/// and a date at midnight is written without the time.
		/// </summary>
		public static string ToStringSmart(this object obj)
		{
			if (obj.IsNull()) return null;
			if (obj is decimal dec) return dec.ToString("G29");
			// A date with no time part uses the current culture's short date pattern.
			if (obj is DateTime dt && dt.TimeOfDay == TimeSpan.Zero) return dt.ToShortDateString();
			return obj.ToString();
		}
		public static string ToStr(this object obj, IFormatProvider provider) => ToStringSafe(obj, provider);
		public static string ToStringSafe(this object obj, IFormatProvider provider) => obj.IsNull() ? null : Convert.ToString(obj, provider);
		/// <summary>
		/// These pass a fixed provider from Culture, so numbers and dates do not follow the current
		/// thread culture.
		/// </summary>
		public static string ToStringCZ(this object obj) => obj.IsNull() ? null : Convert.ToString(obj, Culture.csCZ);
		public static string ToStringEN(this object obj) => obj.IsNull() ? null : Convert.ToString(obj, Culture.enUS);
		/// <summary>
		/// DateTime.MinValue stands in for no date in non-nullable DateTime values.
		/// </summary>
		public static bool IsNotNull(this DateTime dtDate) => dtDate != DateTime.MinValue;
    }
}
