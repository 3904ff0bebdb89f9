/*
 * Reads and writes the value of an IHodnotaBase whose storage is split into HodnotaText,
 * HodnotaInt, HodnotaDec and HodnotaDateTime, picking the field from Vlastnost.ETyp, with typEnum
 * sharing the text field. GetValue and SetValue switch on ETyp. The generic pair switches on the
 * requested type after CheckTypeCompatibility. The per-type getters and setters go through the
 * Check helpers, which throw when ETyp does not match. GetHodnotaJakoText renders the value with
 * the current format provider from DataSource.Status.
 */
using FentaNex.Sys;
using ME.EShop.Common;
using System;

namespace ME.EShop.DataEx
{
	public static class IHodnotaBase_Extensions
    {
		public static object GetValueLang(this IHodnotaBase hodnota) => GetValue(hodnota);
		/// <summary>
		/// Returns the active field boxed as object; an ETyp outside the handled cases throws
		/// ExceptionMessage.
		/// </summary>
		public static object GetValue(this IHodnotaBase hodnota)
        {
			switch (hodnota.Vlastnost.ETyp)
			{
				case TypVlastnosti_ETyp.typEnum:
				case TypVlastnosti_ETyp.typText:
					return hodnota.HodnotaText;
				case TypVlastnosti_ETyp.typInteger:
					return hodnota.HodnotaInt;
				case TypVlastnosti_ETyp.typDecimal:
					return hodnota.HodnotaDec;
				case TypVlastnosti_ETyp.typDateTime:
					return hodnota.HodnotaDateTime;
			}

			throw new ExceptionMessage("Neznámý typ vlastnosti: " + hodnota.Vlastnost.ETyp.ToStr());
		}
		/// <summary>
		/// A null objValue throws NullReferenceException in the text case. Numbers go through
		/// Convert, so a decimal 2.5 stored as typInteger becomes 2 because Convert rounds halves
		/// to even.
		/// </summary>
		public static void SetValue(this IHodnotaBase hodnota, object objValue)
		{
			switch (hodnota.Vlastnost.ETyp)
			{
				case TypVlastnosti_ETyp.typEnum:
				case TypVlastnosti_ETyp.typText:
					hodnota.HodnotaText = objValue.ToString();
					break;
				case TypVlastnosti_ETyp.typInteger:
					hodnota.HodnotaInt = Convert.ToInt32(objValue);
					break;
				case TypVlastnosti_ETyp.typDecimal:
					hodnota.HodnotaDec = Convert.ToDecimal(objValue);
					break;
				case TypVlastnosti_ETyp.typDateTime:
					// A string value is parsed with en-US rules, so it is read month before day.
					hodnota.HodnotaDateTime = Convert.ToDateTime(objValue, FentaNex.Sys.Globalization.Culture.enUS);
					break;
				default:
					throw new ExceptionMessage("Neznámý typ vlastnosti: " + hodnota.Vlastnost.ETyp.ToStr());
			}
		}

		/// <summary>
		/// DateTime.MinValue serves as the empty marker and comes back as null.
		/// </summary>
		public static DateTime? GetHodnotaDateTimeX(this IHodnotaBase hodnota) => (hodnota.HodnotaDateTime == DateTime.MinValue) ? null : hodnota.HodnotaDateTime;

		/// <summary>
		/// A null hodnota gives default(TYP), such as 0 for int or null for string. The double cast
		/// through object is needed because a generic TYP cannot be cast from int directly. At
		/// runtime TYP already equals the checked type, so the unboxing succeeds. Any other TYP
		/// throws NotImplementedException unless CheckTypeCompatibility throws first.
		/// </summary>
		public static TYP GetValueTyped<TYP>(this IHodnotaBase hodnota)
		{
			if (hodnota == null)
				return default;
			hodnota.Vlastnost.CheckTypeCompatibility<TYP>();
			if (typeof(TYP) == typeof(int))
				return (TYP)(object) hodnota.HodnotaInt;
			else if (typeof(TYP) == typeof(string))
				return (TYP)(object)hodnota.HodnotaText;
			else if (typeof(TYP) == typeof(decimal))
				return (TYP)(object)hodnota.HodnotaDec;
			else if (typeof(TYP) == typeof(DateTime))
				return (TYP)(object)hodnota.HodnotaDateTime;
			else
				throw new NotImplementedException();
		}

		public static void SetValueTyped<TYP>(this IHodnotaBase hodnota, TYP value)
		{
			hodnota.Vlastnost.CheckTypeCompatibility<TYP>();
			if (typeof(TYP) == typeof(int))
					hodnota.HodnotaInt = (int)(object)value;
			else if (typeof(TYP) == typeof(string))
				hodnota.HodnotaText = (string)(object)value;
			else if (typeof(TYP) == typeof(decimal))
				hodnota.HodnotaDec = (decimal)(object)value;
			else if (typeof(TYP) == typeof(DateTime))
				hodnota.HodnotaDateTime = (DateTime)(object)value;
			else
				throw new NotImplementedException();
		}
		/// <summary>
		/// Treats null, an empty string and a zero int, decimal or long as zero; any other value,
		/// including a DateTime, counts as nonzero.
		/// </summary>
		public static bool GetJeNenulova(this IHodnotaBase hodnota)
        {
			object val = hodnota.Value;
			if (val == null)
				return false;
			if (val as string == "")
				return false;
			if (val is int && ((int)val) == 0)
				return false;
			if (val is decimal && ((decimal)val) == 0)
				return false;
			if (val is long && ((long)val) == 0)
				return false;

			// bool neni potreba rusit

			return true;
		}
		/// <summary>
		/// Appends the unit abbreviation after a space only when it is non-empty, so 5 with unit kg
		/// gives "5 kg" and 5 without a unit gives "5".
		/// </summary>
		public static string GetHodnotaSJednotkou(this IHodnotaBase hodnota)
        {
			String str = hodnota.Vlastnost.JednotkaZkratka;
			if (str.IsNotEmpty())
				return hodnota.GetHodnotaJakoText() + " " + str;
			else
				return hodnota.GetHodnotaJakoText();
		}
		/// <summary>
		/// The decimal case applies RoundOptimal before formatting. The DateTime and enum cases can
		/// return null through the ?. operators, and an unlisted ETyp throws.
		/// </summary>
		public static string GetHodnotaJakoText(this IHodnotaBase hodnota)
		{
			IFormatProvider fp = hodnota.DataSource.Status.CurrentFormatProvider;
			switch (hodnota.Vlastnost.ETyp)
			{
				case TypVlastnosti_ETyp.typInteger:
					return hodnota.HodnotaInt.ToString(fp);
				case TypVlastnosti_ETyp.typDecimal:
					return hodnota.HodnotaDec.RoundOptimal().ToString(fp);
				case TypVlastnosti_ETyp.typText:
					return hodnota.HodnotaText;
				case TypVlastnosti_ETyp.typDateTime:
					return hodnota.HodnotaDateTimeX?.ToString(fp);
				case TypVlastnosti_ETyp.typEnum:
					return hodnota.HodnotaVyctova?.Value?.ToString();
			}
			throw new Exception("Nedefinovaný typ: " + hodnota.Vlastnost.ETyp.ToStr());
		}

		public static int GetInt(this IHodnotaBase hodnota) => CheckInt(hodnota).HodnotaInt;
		public static void SetInt(this IHodnotaBase hodnota, int nValue) => CheckInt(hodnota).HodnotaInt = nValue;

		/// <summary>
		/// The getter returns RoundOptimal of the stored value while the setter stores it
		/// unrounded, so a value read back may differ from the one written.
		/// </summary>
		public static decimal GetDecimal(this IHodnotaBase hodnota) => CheckDecimal(hodnota).HodnotaDec.RoundOptimal();
		public static void SetDecimal(this IHodnotaBase hodnota, decimal decValue) => CheckDecimal(hodnota).HodnotaDec = decValue;

		/// <summary>
		/// The text accessors also accept typEnum, since CheckText allows both types.
		/// </summary>
		public static string GetText(this IHodnotaBase hodnota) => CheckText(hodnota).HodnotaText;
		public static void SetText(this IHodnotaBase hodnota, String strValue) => CheckText(hodnota).HodnotaText = strValue;

		public static DateTime GetDateTime(this IHodnotaBase hodnota) => CheckDateTime(hodnota).HodnotaDateTime;
		public static void SetDateTime(this IHodnotaBase hodnota, DateTime dtValue) => CheckDateTime(hodnota).HodnotaDateTime = dtValue;
		public static void SetDateTimeX(this IHodnotaBase hodnota, DateTime? dtValue) => SetDateTime(hodnota, FentaNex.Sys.DateTimeExtension.FromDateTimeX(dtValue));

		public static DateTime? GetDateTimeX(this IHodnotaBase hodnota) => CheckDateTime(hodnota).HodnotaDateTime.ToDateTimeX();

		/// <summary>
		/// Each Check helper returns the same hodnota so it can be chained into the accessor. On a
		/// type mismatch it throws a plain Exception naming Vlastnost.Nazev.
		/// </summary>
		private static IHodnotaBase CheckInt(this IHodnotaBase hodnota)
        {
			if (hodnota.Vlastnost.ETyp != TypVlastnosti_ETyp.typInteger)
				throw new Exception("Vlastnost není typu celé číslo: " + hodnota.Vlastnost.Nazev);
			return hodnota;
        }
		private static IHodnotaBase CheckDecimal(this IHodnotaBase hodnota)
        {
			if (hodnota.Vlastnost.ETyp != TypVlastnosti_ETyp.typDecimal)
				throw new Exception("Vlastnost není typu desetinné číslo: " + hodnota.Vlastnost.Nazev);
			return hodnota;
        }
		private static IHodnotaBase CheckText(this IHodnotaBase hodnota)
		{
			if (hodnota.Vlastnost.ETyp != TypVlastnosti_ETyp.typText && hodnota.Vlastnost.ETyp != TypVlastnosti_ETyp.typEnum)
				throw new Exception("Vlastnost není typu text ani enum: " + hodnota.Vlastnost.Nazev);
			return hodnota;
		}
		private static IHodnotaBase CheckDateTime(this IHodnotaBase hodnota)
		{
			if (hodnota.Vlastnost.ETyp != TypVlastnosti_ETyp.typDateTime)
				throw new Exception("Vlastnost není typu datum a čas: " + hodnota.Vlastnost.Nazev);
			return hodnota;
		}
	}
}
