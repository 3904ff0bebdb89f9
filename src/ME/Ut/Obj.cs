/*
 * Static helpers that convert loosely typed values (boxed objects, DBNull, strings, DateTime) into
 * dates, numbers, booleans, enums and text, and back. Many readers return a default instead of
 * throwing on null, DBNull or empty input. Culture-dependent parsing and formatting uses the fixed
 * Culture.enUS and Culture.csCZ instances rather than the thread culture, apart from a few
 * ToString calls. The decimal readers first swap ',' and '.' to match the separator that the
 * lazily cached DecimalPoint property detects. The enum listing methods sort fields with one
 * shared FieldComparer. GetDataString turns values into quoted literals for database text and uses
 * GetDateStr for dates.
 */
using FentaNex.Sys.Globalization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ME.Ut
{
	public class Obj
	{
		/// <summary>
		/// Writes the DateTime as it is, with no conversion to UTC, so the "GMT" suffix is right
		/// only when the caller passes a UTC value.
		/// </summary>
		public static string DateToStringRFC1123(DateTime dtDate)
		{
			return dtDate.ToString("ddd, dd MMM yyyy HH':'mm':'ss 'GMT'", Culture.enUS);
		}

		/// <summary>
		/// Reduces RFC 1123 style text to something DateTime.Parse accepts under en-US.
		/// </summary>
		public static DateTime StringToDateRFC1123(string strDate)
		{
			//Mon, 05 Sep 2005 09:08:56 GMT
			//Tue, 24 Sep 2013 09:57:53 +0700
			if (strDate.Length > 4 && strDate[3] == ',')
				strDate = strDate.Substring(4);
			// Cuts everything from " +" onward, so a numeric offset is dropped and the clock time
			// is parsed as written.
			int nPos = strDate.IndexOf(" +");
			if (nPos >= 0)
				strDate = strDate.Substring(0, nPos);
			return DateTime.Parse(strDate, Culture.enUS);
		}

		public static string DecimalToStrCZ(decimal decValue)
		{
			return decValue.ToString(Culture.csCZ);
		}

		public static string DecimalToStrEN(decimal decValue)
		{
			return decValue.ToString(Culture.enUS);
		}

		/// <summary>
		/// Month/day/year with no zero padding, e.g. month 3, day 7 gives "3/7/" followed by the
		/// year.
		/// </summary>
		public static string DateToStringENG(DateTime dtDate)
		{
			string strDate = dtDate.Month.ToString()
				+ "/" + dtDate.Day.ToString()
				+ "/" + dtDate.Year.ToString();
			return strDate;
		}

		/// <summary>
		/// Counts whole years from a to b by comparing month and then day. For example, with a in
		/// month 5 on day 10 and b ten years later in month 5 on day 9, nDiff is 10, the months are
		/// equal, and day 9 &lt; 10, so the result is 9.
		/// </summary>
		public static int PocetCelychLet(DateTime a, DateTime b)
		{
			int nDiff = b.Year - a.Year;
			if (b.Month < a.Month)
				return nDiff - 1;
			else
				if (b.Month > a.Month)
				return nDiff;
			else
				if (b.Day < a.Day)
				return nDiff - 1;
			else
				return nDiff;
		}
		/// <summary>
		/// Both ranges must be ordered (start &lt;= end) or an exception is thrown. The comparisons
		/// are strict, so ranges that only touch, such as 8–10 and 10–12, do not count as
		/// overlapping.
		/// </summary>
		public static bool CasySePrekryvaji(DateTime aZacatek, DateTime aKonec, DateTime bZacatek, DateTime bKonec)
		{
			if (aZacatek > aKonec || bZacatek > bKonec)
				throw new Exception("Nekonzistentní datumy/časy");

			if (aZacatek < bZacatek)
				return aKonec > bZacatek;
			else
				return bKonec > aZacatek;
		}

		/// <summary>
		/// Case-insensitive comparison only when both values are strings. Any other pair falls back
		/// to object.Equals, which also treats two nulls as equal.
		/// </summary>
		public static bool EqualsNoCase(object objA, object objB)
		{
			string strA = objA as string;
			string strB;
			if (strA != null && (strB = objB as string) != null)
				return Text.EqualNoCase(strA, strB);
			else
				return object.Equals(objA, objB);
		}

		/// <summary>
		/// Odstraní přebytečnou desetinnou přesnost.
		/// </summary>
		public static decimal RoundExact(decimal decValue)
		{
			string str = decValue.ToString(Culture.enUS);
			int nPos = str.IndexOf('.');
			if (nPos < 0)
				return decValue;

			int i = str.Length - 1;
			while (i > nPos && str[i] == '0') // odtín přebytečné nuly.
				--i;
			// tady je i index posledního vlevo stojícího nenulového znaku (nebo je i == nPos)
			int nDec = i - nPos;
			decValue = Math.Round(decValue, nDec);

			return decValue;
		}

		/// <summary>
		/// '\0' means not yet detected. DecimalPoint fills this field on first read and reuses it
		/// afterwards.
		/// </summary>
		static char _cDecimalPoint = '\0';
		private static char DecimalPoint
		{
			get
			{
				// Formats 12.34 (1234 with scale 2) under en-US and looks for exactly one '.' or
				// ','. Any other result throws, so the helpers that depend on it never see an
				// unknown separator.
				if (_cDecimalPoint == 0)
				{
					string str = new decimal(1234, 0, 0, false, 2).ToString(Culture.enUS); //nemůže se volat logovatelná funkce
					int nPt = Text.CountChars(str, '.');
					int nCm = Text.CountChars(str, ',');
					if (nPt + nCm != 1)
						throw new Exception("Neznámý formát desetinné čárky");
					if (nPt == 1)
						_cDecimalPoint = '.';
					else
						_cDecimalPoint = ',';
				}
				return _cDecimalPoint;
			}
		}

		/// <summary>
		/// A private constructor, so the class is used only through its static members.
		/// </summary>
		private Obj()
		{
		}

		/// <summary>
		/// When obj is itself a runtime type object, its underlying system type is returned through
		/// reflection instead of the type of the reflection object. Null obj throws.
		/// </summary>
		public static Type GetType(object obj)
		{
			Type rs = obj.GetType();
			if (rs.FullName == "System.RuntimeType")
			{
				PropertyInfo oProp = rs.GetProperty("UnderlyingSystemType");
				rs = (Type)oProp.GetValue(obj, null);
			}

			return rs;
		}

		/// <summary>
		/// Boxes non-zero values and maps 0 to null, e.g. for optional database columns.
		/// </summary>
		public static object NullIfZero(int nVal)
		{
			if (nVal == 0)
				return null;
			else
				return nVal;
		}

		/// <summary>
		/// Cuts trailing characters up to the last non-'0' one and re-parses the text. For example,
		/// "2.50" becomes "2.5" and "3.00" becomes "3.", which parses to 3. Values with no '.' come
		/// back as they are.
		/// </summary>
		public static decimal TrimZeroes(decimal decValue)
		{
			string str = decValue.ToString(Culture.enUS); //nemůže se volat logovatelná funkce
			int nPos = str.IndexOf('.');
			if (nPos >= 0)
			{
				int i;
				for (i = str.Length - 1; i >= 0; --i)
				{
					if (str[i] != '0')
					{
						// zkrácení
						str = str.Substring(0, i + 1);
						decValue = decimal.Parse(str, Culture.enUS);
						break;
					}
				}
			}

			return decValue;

		}

		/// <summary>
		/// Returns null only when the old value was null and the new one is empty, so an untouched
		/// null field does not turn into an empty string. Otherwise strNew is passed through.
		/// </summary>
		public static string NormalizeText(string strNew, string strOld)
		{
			if (strOld == null && Text.IsEmpty(strNew))
				return null;
			else
				return strNew;
		}


		public static string ToString(object obj)
		{
			if (obj == null)
				return null;
			else
				return obj.ToString();
		}

		public static DateTime GetFirstMonthDay(DateTime dtDate)
		{
			return new DateTime(dtDate.Year, dtDate.Month, 1);
		}

		/// <summary>
		/// Null or "" yields 0. Any other text must parse as an integer or Convert throws.
		/// </summary>
		public static int ConvertToInt32(string strValue)
		{
			if (strValue == null || strValue == "")
				return 0;
			else
				return Convert.ToInt32(strValue, Culture.enUS);
		}

		/// <summary>
		/// Same empty handling as ConvertToInt32. Otherwise both ',' and '.' are rewritten to the
		/// separator DecimalPoint detected before converting with en-US.
		/// </summary>
		public static decimal ConvertToDecimal(string strValue)
		{
			if (strValue == null || strValue == "")
				return 0;
			else
			{
				switch (DecimalPoint)
				{
					case ',':
						strValue = strValue.Replace('.', ',');
						if ("0,00" == strValue)
							return 0;
						break;

					case '.':
						strValue = strValue.Replace(',', '.');
						if ("0,00" == strValue)
							return 0;
						break;
				}
				return Convert.ToDecimal(strValue, Culture.enUS);
			}
		}

		/// <summary>
		/// A "day" here is 8 hours (480 minutes), stored in the TimeSpan's day component. For
		/// example, 1000 minutes → 1000 / 480 = 2 days, remainder 40 → 0 hours, 40 minutes →
		/// TimeSpan(2, 0, 40, 0).
		/// </summary>
		public static TimeSpan GetTimeSpanFromMinutes(int nMin)
		{
			int nDay = nMin / (8 * 60);
			nMin = nMin % (8 * 60);
			int nHours = nMin / 60;
			nMin = nMin % 60;
			return new TimeSpan(nDay, nHours, nMin, 0);
		}

		/// <summary>
		/// Hours are not capped at 24 and minutes are padded to two digits, e.g. 125 gives "2:" and
		/// "5", so the result is "2:05".
		/// </summary>
		public static string MinutesToHHMM(long nMinut)
		{
			string strRet = (nMinut / 60).ToString() + ":";
			string str = (nMinut % 60).ToString();
			if (str.Length == 2) return strRet + str;
			return strRet + "0" + str;
		}

		/// <summary>
		/// Same format as MinutesToHHMM, but 0 minutes returns null.
		/// </summary>
		public static string MinutesToHHMMOrNull(int nMinut)
		{
			if (nMinut == 0)
				return null;
			string strRet = (nMinut / 60).ToString() + ":";
			string str = (nMinut % 60).ToString();
			if (str.Length == 2) return strRet + str;
			return strRet + "0" + str;
		}

		/// <summary>
		/// Check if argument contatins only digits + possibly heading - or + sign. // Kontroluje, zda-li je argument složen z číslic + případně přívodní - nebo + znaměnko.
		/// </summary>
		public static bool IsInt(string strStr)
		{
			bool bIsNumber = false;

			if (strStr == null || strStr.Length == 0)
				return (false);

			int i = 0;
			if (strStr[i] == '-' || strStr[i] == '+')
			// first character may be '-' or '+'
			{
				++i;
			}
			for (; i < strStr.Length; ++i)
			{
				if (!Char.IsDigit(strStr[i]))
					return (false);

				bIsNumber = true;
			}

			return (bIsNumber);
		}

		/// <summary>
		/// Non-string input and "" give null. Otherwise the trimmed text is returned, so
		/// whitespace-only text becomes "".
		/// </summary>
		public static string PureString(object objText)
		{
			string strText = objText as string;
			if (strText == null || strText == "")
				return null;
			else
				return strText.Trim();
		}

		/// <summary>
		/// Zaokrouhlí na 2 místa
		/// </summary>
		public static decimal WithDPH_Round2(decimal decValue, int nDPHProc)
		{
			return Obj.Round2(Obj.WithDPH_Presna(decValue, nDPHProc));
		}
		/// <summary>
		/// Přičte DPH. nDPHProc v hundradech (20 je 20%)
		/// </summary>
		public static decimal WithDPH_Presna(decimal decValue, decimal decDPHProc)
		{
			return (decValue * (100 + decDPHProc)) / 100;
		}
		/// <summary>
		/// Zaokrouhlí na dvě desetinná místa
		/// </summary>
		public static decimal Round2(decimal decValue)
		{
			// Math.Round uses banker's rounding by default, so 2.345 becomes 2.34 and 2.355
			// becomes 2.36.
			return Math.Round(decValue, 2);
		}
		/// <summary>
		/// Zaokrouhlí na celá čísla
		/// </summary>
		public static decimal Round0(decimal decValue)
		{
			var str = decValue.ToString("N0", Culture.enUS);
			return decimal.Parse(str, Culture.enUS);
		}

		/// <summary>
		/// Vrací všechny Enum fields, kromě value__ a nekladných hodnot
		/// </summary>
		public static IEnumerable<T> GetEnumFields<T>()
		{
			return typeof(T)
				.GetFields()
				.Where(a => a.Name != "value__") 
				.Select(a => (T)a.GetValue(null))
				.Where(a => (int)(object)a > 0);
		}

		/// <summary>
		/// Vrací všechny Enum fields, kromě value__ a záporných hodnot
		/// </summary>
		public static object[] GetEnumFields(Type t)
		{
			ArrayList arr = new ArrayList();

			FieldInfo[] fields = t.GetFields();
			Array.Sort(fields, FieldComparerStatic);

			foreach (FieldInfo fi in fields)
			{
				if (fi.Name != "value__")
				{
					object o = fi.GetValue(null);
					if ((int)o >= 0)
						arr.Add(o);
				}
			}

			return arr.ToArray(typeof(object)) as object[];
		}

		/// <summary>
		/// Vrací všechny Enum fields kromě value__, včetně záporných hodnot
		/// </summary>
		public static object[] GetEnumFieldsAll(Type t)
		{
			ArrayList arr = new ArrayList();

			FieldInfo[] fields = t.GetFields();
			Array.Sort(fields, FieldComparerStatic);

			foreach (FieldInfo fi in fields)
			{
				if (fi.Name != "value__")
				{
					object o = fi.GetValue(null);
					arr.Add(o);
				}
			}

			return arr.ToArray(typeof(object)) as object[];
		}

		/// <summary>
		/// Orders FieldInfo objects by the value of the static field, with value__ ranked before
		/// everything else. Equal names compare as 0 without reading any value.
		/// </summary>
		public class FieldComparer : IComparer
		{
			public int Compare(object objA, object objB)
			{
				FieldInfo fiA = objA as FieldInfo;
				FieldInfo fiB = objB as FieldInfo;
				//vrací zápornou hodnotu, pokud je objekt A menší než objekt B, 
				//nulu, pokud jsou si objekty rovny, 
				//a kladnou hodnotu, pokud je objekt A větší než objekt B.

				if (fiA.Name == fiB.Name)
					return 0;

				if (fiA.Name == "value__")
					return -1;
				if (fiB.Name == "value__")
					return 1;

				// Reads static values only (null target), so any other field besides value__ would
				// fail here.
				object objValueA = fiA.GetValue(null);
				object objValueB = fiB.GetValue(null);

				return System.Collections.Comparer.Default.Compare(objValueA, objValueB);
			}
		}
		/// <summary>
		/// One shared comparer instance, used by both enum listing methods for sorting.
		/// </summary>
		private static FieldComparer FieldComparerStatic { get; } = new FieldComparer();

		/// <summary>
		/// The date part comes from GetDateTime with the given provider. The time part is
		/// "H[:M[:S]]", and missing parts are 0, e.g. "14:30" → 14, 30, 0. A non-numeric part makes
		/// int.Parse throw.
		/// </summary>
		public static DateTime GetDateTimeDenHod(string strDen, string strHodina, IFormatProvider provider)
		{
			DateTime dtDen = GetDateTime(strDen, provider);

			int nHodiny = 0;
			int nMinuty = 0;
			int nSekundy = 0;

			string[] pa = Text.SplitToSectionsStr(strHodina, ':');
			if (pa.Length >= 1)
				nHodiny = int.Parse(pa[0]);

			if (pa.Length >= 2)
				nMinuty = int.Parse(pa[1]);

			if (pa.Length >= 3)
				nSekundy = int.Parse(pa[2]);

			return new DateTime(dtDen.Year, dtDen.Month, dtDen.Day, nHodiny, nMinuty, nSekundy);
		}

		/// <summary>
		/// Null, DBNull and "" map to DateTime.MinValue. Any other value goes to Convert.ToDateTime
		/// with the current culture.
		/// </summary>
		public static DateTime GetDateTime(object obj)
		{
			if (obj == null || obj is DBNull || obj as string == "")
				return DateTime.MinValue;

			DateTime dtRet = Convert.ToDateTime(obj);

			// A year before 1900 is taken to mean the value holds only a time of day. That time is
			// moved onto DateTime.MinValue so the date part is consistent.
			if (dtRet.Year < 1900) // jenom čaas. takže je to v DB uloženo z DataTable.
			{
				DateTime dtTime = DateTime.MinValue;
				return dtTime.AddMilliseconds(dtRet.TimeOfDay.TotalMilliseconds);
			}
			else
				return dtRet;
		}

		public static DateTime GetDateTimeCZ(object obj)
		{
			return GetDateTime(obj, Culture.csCZ);
		}

		public static DateTime GetDateTimeEN(object obj)
		{
			return GetDateTime(obj, Culture.enUS);
		}

		/// <summary>
		/// Same as the single-argument version, but it parses with the given provider and also
		/// treats the text "NULL" as empty.
		/// </summary>
		public static DateTime GetDateTime(object obj, IFormatProvider provider)
		{
			string d;
			if (obj == null || obj is DBNull || (d = obj as string) == "" || d == "NULL")
				return DateTime.MinValue;

			DateTime dtRet = Convert.ToDateTime(obj, provider);

			if (dtRet.Year < 1900) // jenom čaas. takže je to v DB uloženo z DataTable.
			{
				DateTime dtTime = DateTime.MinValue;
				return dtTime.AddMilliseconds(dtRet.TimeOfDay.TotalMilliseconds);
			}
			else
				return dtRet;
		}

		public static bool GetBool(object obj)
		{
			return Obj.GetBool(obj, false);
		}

		/// <summary>
		/// Null, DBNull and values whose en-US text is empty return bDefault. Other values go to
		/// Convert.ToBoolean, which throws on text other than true/false.
		/// </summary>
		public static bool GetBool(object obj, bool bDefault)
		{
			if (obj == null || obj is DBNull)
				return bDefault;

			string strVal = Convert.ToString(obj, Culture.enUS);
			if (Text.IsEmpty(strVal))
				return bDefault;

			return Convert.ToBoolean(obj, Culture.enUS);
		}

		/// <summary>
		/// A single character with code 8211 is read as -1. Otherwise spaces and \xA0 characters
		/// are removed before int.Parse, so "1 234" gives 1234. Null strData throws.
		/// </summary>
		public static int ParseInt(string strData)
		{
			if (strData.Length == 1 && strData[0] == 8211)
				return -1;

			strData = strData.Replace(" ", "");
			strData = strData.Replace("\xA0", "");
			return int.Parse(strData);
		}

		public static int GetInt(object obj)
		{
			return Obj.GetInt(obj, 0);
		}

		/// <summary>
		/// Same default rules as GetBool. Non-numeric text throws instead of returning nDefault.
		/// </summary>
		public static int GetInt(object obj, int nDefault)
		{
			if (obj == null || obj is DBNull)
				return nDefault;

			string strVal = Convert.ToString(obj, Culture.enUS);
			if (Text.IsEmpty(strVal))
				return nDefault;

			return Convert.ToInt32(obj, Culture.enUS);
		}

		public static object GetRefOrNull(int nVal)
		{
			if (nVal == 0)
				return null;
			else
				return nVal;
		}

		public static long GetLong(object obj)
		{
			return Obj.GetLong(obj, 0);
		}

		/// <summary>
		/// Same default rules as GetInt, converting to Int64.
		/// </summary>
		public static long GetLong(object obj, long nDefault)
		{
			if (obj == null || obj is DBNull)
				return nDefault;

			string strVal = Convert.ToString(obj, Culture.enUS);
			if (Text.IsEmpty(strVal))
				return nDefault;

			return Convert.ToInt64(obj, Culture.enUS);
		}

		/// <summary>
		/// Keeps null and DBNull as null. Every other value goes through GetDecimal, so text that
		/// cannot be parsed becomes 0, not null.
		/// </summary>
		public static decimal? GetDecimalX(object obj)
		{
			if (obj == null || obj == DBNull.Value)
				return null;
			else
				return Obj.GetDecimal(obj);
		}

		public static decimal GetDecimal(object obj)
		{
			return Obj.GetDecimal(obj, decimal.Zero);
		}

		/// <summary>
		/// Vrátí nejstručneijší zebe reprezentaci s nejvýše 10 (!TEN) desetinnýma místa.
		/// </summary>
		public static decimal GetDecimalIntelliRound(decimal decValue)
		{
			decimal decPrev = decValue;
			for (int nDecimals = 10; nDecimals >= 0; --nDecimals)
			{
				decimal decNew = decimal.Round(decValue, nDecimals);
				if (decNew != decPrev)
					return decPrev;
				decPrev = decNew;
			}

			return decPrev;
		}

		/// <summary>
		/// All failures, including conversion exceptions, fall back to decDefault.
		/// </summary>
		public static decimal GetDecimal(object obj, decimal decDefault)
		{
			try
			{
				if (obj == null || obj is DBNull)
					return decDefault;

				string strVal = Convert.ToString(obj, Culture.enUS);
				if (Text.IsEmpty(strVal))
					return decDefault;

				if (strVal != null)
				{
					// This exact placeholder text is treated as no value.
					if (strVal == "--- neurčeno ---")
						return decDefault;

					// Spaces and \xA0 are removed and both separators are rewritten to the
					// detected one, e.g. "1 234,5" → "1234.5" when DecimalPoint is '.'.
					strVal = strVal.Replace(" ", "");
					strVal = strVal.Replace("\xA0", "");
					switch (DecimalPoint)
					{
						case ',':
							strVal = strVal.Replace('.', ',');
							break;

						case '.':
							strVal = strVal.Replace(',', '.');
							break;
					}

					obj = strVal;
				}

				decimal rs = Convert.ToDecimal(obj, Culture.enUS);

				return rs;
			}
			catch (Exception)
			{
				return decDefault;
			}
		}

		/// <summary>
		/// Zkusí převést na Dec.
		/// Pokud selže, vrátí false.
		/// Velmi tolerantní: Nevyžaduje 2 desetina místa, je ok i Int nebo jen Decimal, chápe , nebo . jako desetinou čárku.
		/// </summary>
		public static bool TryDecimal(object obj, out decimal decOut)
		{
			decOut = default(decimal);

			try
			{
				if (obj == null || obj is DBNull)
					return false;

				if (obj is decimal)
				{
					decOut = (decimal)obj;
					return true;
				}
				else if (obj is int)
				{
					decOut = (int)obj;
					return true;
				}

				string strVal = Convert.ToString(obj, Culture.enUS);
				if (Text.IsEmpty(strVal))
					return false;

				if (strVal != null)
				{
					switch (DecimalPoint)
					{
						case ',':
							strVal = strVal.Replace('.', ',');
							break;

						case '.':
							strVal = strVal.Replace(',', '.');
							break;
					}
				}

				return decimal.TryParse(strVal, System.Globalization.NumberStyles.Float, Culture.enUS, out decOut);
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static decimal GetDecimal(object obj, IFormatProvider provider)
		{
			return Obj.GetDecimal(obj, decimal.Zero, provider);
		}

		/// <summary>
		/// Unlike the other GetDecimal overloads, the text is not normalized and conversion
		/// exceptions reach the caller.
		/// </summary>
		public static decimal GetDecimal(object obj, decimal decDefault, IFormatProvider provider)
		{
			if (obj == null || obj is DBNull)
				return decDefault;

			return Convert.ToDecimal(obj, provider);
		}

		public static bool IsToday(DateTime dtDate)
		{
			return Obj.DateEquals(dtDate, DateTime.Today);
		}

		public static bool DateEquals(DateTime dtA, DateTime dtB)
		{
			return dtA.Date == dtB.Date;
		}

		/// <summary>
		/// Compares down to the second only, so milliseconds and ticks are ignored.
		/// </summary>
		public static bool DateTimeSecEquals(DateTime dtA, DateTime dtB)
		{
			return dtA.Year == dtB.Year
				&& dtA.Month == dtB.Month
				&& dtA.Day == dtB.Day
				&& dtA.Hour == dtB.Hour
				&& dtA.Minute == dtB.Minute
				&& dtA.Second == dtB.Second;
		}


		/// <summary>
		/// The NonPublic flag lets this run non-public parameterless instance constructors. No
		/// arguments are passed, so the type needs a parameterless constructor.
		/// </summary>
		public static object CreateObject(Type type)
		{
			return type.InvokeMember(null
				, BindingFlags.DeclaredOnly |
				  BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.CreateInstance, null, null, null);
		}

		/// <summary>
		/// The shorter array always sorts first, whatever its contents. For equal lengths the
		/// result is the difference of the first unequal bytes, e.g. {1,2} against {1,5} gives -3.
		/// </summary>
		public static int Compare(byte[] arr1, byte[] arr2)
		{
			int nDif = arr1.Length - arr2.Length;
			if (nDif != 0) return nDif;
			int nLen = arr1.Length;
			for (int i = 0; i < nLen; i++)
			{
				nDif = arr1[i] - arr2[i];
				if (nDif != 0) return nDif;
			}

			return 0;
		}

		/// <summary>
		/// Snaps to the whole number when the fractional part is &lt;= 0.1 or &gt;= 0.99. For
		/// example, 3.05 → 3, 3.995 → 4 and 3.5 stays 3.5.
		/// </summary>
		public static decimal RoundToNice1(decimal decVal)
		{
			decimal decNorm = Math.Floor(decVal);
			decimal decDiff = decVal - decNorm;
			if (decDiff <= 0.1M)
				return decNorm;
			if (decDiff >= 0.99M)
				return decNorm + decimal.One;

			return decVal;
		}

		/// <summary>
		/// Expects "year-month" as GetMonthIdent produces it. Anything other than two parts throws,
		/// and an invalid month makes the DateTime constructor throw.
		/// </summary>
		public static DateTime GetFirstDayInMonth(string strMonthIdent)
		{
			string[] parts = Text.SplitToSectionsStr(strMonthIdent, '-');
			if (parts.Length != 2)
				throw new Exception("Nesprávný formát MonthIdent");

			int year = int.Parse(parts[0]);
			int month = int.Parse(parts[1]);

			return new DateTime(year, month, 1).Date;
		}

		/// <summary>
		/// Pads the month to two digits, so month 3 gives "-03" after the year.
		/// </summary>
		public static string GetMonthIdent(DateTime date)
		{
			string strMonth = date.Month.ToString();
			if (date.Month <= 9)
				strMonth = "0" + strMonth;

			return date.Year.ToString() + "-" + strMonth;
		}

		/// <summary>
		/// Rounds to the nearest half unit: a fraction below 0.25 goes down, below 0.75 becomes .5,
		/// and anything else goes up. For example, 2.2 → 2, 2.3 → 2.5 and 2.8 → 3.
		/// </summary>
		public static decimal RoundTo50Hal(decimal decVal)
		{
			decimal decNorm = Math.Floor(decVal);
			decimal decDiff = decVal - decNorm;
			if (decDiff < 0.25M)
				return decNorm;
			if (decDiff < 0.75M)
				return decNorm + 0.5M;

			return decNorm + decimal.One;
		}

		/// <summary>
		/// 0 gives "", four digits are returned as they are, five digits are split 3+2 (11000 →
		/// "110 00"), and any other length throws.
		/// </summary>
		public static string PSCToString(int nPSC)
		{
			if (nPSC == 0)
				return "";

			string strText = nPSC.ToString();
			if (strText.Length == 4)
				return strText;

			if (strText.Length != 5)
				throw new ArgumentException("Neexistující PSČ: " + strText);

			return strText.Substring(0, 3) + " " + strText.Substring(3);
		}

		/// <summary>
		/// Spaces are removed before conversion. Non-numeric text throws from Convert, and numbers
		/// outside 10000–99999 throw explicitly.
		/// </summary>
		public static int StringToPSC(string strText)
		{
			if (strText == null)
				throw new Exception("PSČ není definováno");

			strText = strText.Trim().Replace(" ", "");
			int nPSC = Convert.ToInt32(strText, Culture.enUS);
			if (nPSC < 10000 || 99999 < nPSC)
				throw new Exception("Chybné PSČ: " + strText);

			return nPSC;
		}

		/// <summary>
		/// Returns 0 for null or for text that Text.IsPureNumber rejects. There is no range check
		/// here, unlike StringToPSC.
		/// </summary>
		public static int StringToPSCSafe(string strText)
		{
			if (strText == null)
				return 0;

			strText = strText.Trim().Replace(" ", "");
			if (!Text.IsPureNumber(strText))
				return 0;

			return Convert.ToInt32(strText, Culture.enUS);
		}


		/// <summary>
		/// Two passes: the first sums the lengths to size one char buffer, the second copies each
		/// string in order. Every item must be a non-null string, or the foreach cast or the Length
		/// read throws.
		/// </summary>
		public static string MergeArrayToString(ArrayList arrData)
		{
			int nLength = 0;
			foreach (string str in arrData)
			{
				nLength += str.Length;
			}

			char[] arrChars = new char[nLength];
			nLength = 0;
			foreach (string str in arrData)
			{
				for (int i = 0; i < str.Length; i++)
				{
					arrChars[nLength + i] = str[i];
				}

				nLength += str.Length;
			}

			return new string(arrChars);
		}

		/// <summary>
		/// Rounds to whole units (banker's rounding) and formats with en-US "N", then cuts at '.',
		/// e.g. 1234.6 → "1,235.00" → "1,235".
		/// </summary>
		public static string DecToStringNoFrac(decimal decValue)
		{
			decValue = Math.Round(decValue, 0);

			string str = decValue.ToString("N", Culture.enUS);
			int nPos = str.IndexOf('.');
			if (nPos > 0)
			{
				str = str.Substring(0, nPos);
			}

			return str;
		}


		/// <summary>
		/// Formats with the current culture's "N" pattern after rounding to 2 places. It appends
		/// ",00" when no separator is found, or a single "0" when only one character follows the
		/// separator.
		/// </summary>
		public static string MenaToString(decimal decValue)
		{
			decValue = Math.Round(decValue, 2);

			string str = decValue.ToString("N");
			int nPos = str.IndexOf(',');
			if (nPos < 0)
				nPos = str.IndexOf('.');

			if (nPos < 0)
			{
				str = str + ",00";
			}
			else
				if (str.Length - nPos == 2)
			{
				str = str + "0";
			}

			return str;
		}

		public static string DateToString(DateTime? dt)
		{
			if (dt == null)
				return null;
			else
				return DateToString(dt.Value);
		}

		/// <summary>
		/// A default DateTime gives "". Otherwise day.month.year is written without zero padding.
		/// </summary>
		public static string DateToString(DateTime dt)
		{
			if (dt == new DateTime()) return "";
			return dt.Day + "." + dt.Month + "." + dt.Year;
		}

		public static string DateToStringCZ(DateTime dt)
		{
			if (dt == new DateTime()) return "";
			return dt.Day.ToString() + "." + dt.Month.ToString() + "." + dt.Year.ToString();
		}

		/// <summary>
		/// A default DateTime gives "". Month and day are zero-padded to two digits through
		/// ToStringFill.
		/// </summary>
		public static string DateToStringRev(DateTime dt)
		{
			if (dt == new DateTime()) return "";
			return dt.Year + "-" + ToStringFill(dt.Month, 2) + "-" + ToStringFill(dt.Day, 2);
		}

		public static string ToHHMMSS(TimeSpan span)
		{
			return ToStringFill(span.Hours, 2) + ":" + ToStringFill(span.Minutes, 2) + ":" + ToStringFill(span.Seconds, 2);
		}

		/// <summary>
		/// Left-pads with '0' up to nMinSize characters. Longer numbers are returned as they are,
		/// e.g. 7 with size 2 → "07" and 123 with size 2 → "123".
		/// </summary>
		public static string ToStringFill(int nNumber, int nMinSize)
		{
			string str = nNumber.ToString();
			int nShort = nMinSize - str.Length;
			if (nShort > 0)
			{
				string str2 = new string('0', nShort);
				return str2 + str;
			}
			else
				return str;

		}

		/// <summary>
		/// Parses "d.m.y". Two-digit years below 20 land in the 2000s and 20–99 in the 1900s, so 07
		/// → 2007 and 85 → 1985. Any parse or range failure is rethrown as an Exception with the
		/// input text.
		/// </summary>
		public static DateTime StringToDate(string str)
		{
			if (Text.IsEmpty(str))
			{
				return new DateTime();
			}

			str = str.Trim();

			ArrayList arr = Text.SplitToSections(str, '.');
			if (arr.Count != 3)
				throw new Exception("Datum " + str + " je nesprávně zadáno");

			try
			{
				int nDay = Convert.ToInt32(arr[0], Culture.enUS);
				int nMesic = Convert.ToInt32(arr[1], Culture.enUS);
				int nRok = Convert.ToInt32(arr[2], Culture.enUS);
				if (nRok < 20)
					nRok += 2000;
				else
					if (nRok < 100)
					nRok += 1900;
				return new DateTime(nRok, nMesic, nDay);
			}
			catch
			{
				throw new Exception("Datum " + str + "je nesprávně zadáno");
			}
		}

		/// <summary>
		/// Only a null string returns the default. Any other unknown name still throws from the
		/// overload below.
		/// </summary>
		public static ValueType StringToEnum(Type t, string strValue, ValueType objDefault)
		{
			if (strValue == null)
				return objDefault;

			return StringToEnum(t, strValue);
		}

		public static T StringToEnum<T>(string strValue)
		{
			Type t = typeof(T);
			return (T)(object)StringToEnum(t, strValue);
		}

		/// <summary>
		/// Matches the field name exactly and case-sensitively, and throws when nothing matches.
		/// </summary>
		public static ValueType StringToEnum(Type t, string strValue)
		{
			FieldInfo[] arr = t.GetFields();
			foreach (FieldInfo fi in arr)
			{
				if (fi.Name == strValue)
					return (ValueType)fi.GetValue(null);
			}

			throw new Exception(string.Format("Can't convert {0} to {1}", strValue, t.ToString()));
		}

		/// <summary>
		/// Získá hodnotu vlastnosti daného jména
		/// </summary>
		public static object GetProperty(object obj, string strPropName)
		{
			Type t = obj.GetType();
			return t.InvokeMember(strPropName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, obj, null);
		}

		/// <summary>
		/// Nastaví hodnotu vlastnosti daného jména
		/// </summary>
		public static void SetProperty(object obj, string strPropName, object propValue)
		{
			Type t = obj.GetType();
			t.InvokeMember(strPropName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty, null, obj, new object[] { propValue });
		}

		/// <summary>
		/// Získá hodnotu fieldu daného jména
		/// </summary>
		public static object GetField(object obj, string strFieldName)
		{
			Type t = obj.GetType();
			return t.InvokeMember(strFieldName, BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField, null, obj, null);
		}

		/// <summary>
		/// Nastaví hodnotu fieldu daného jména
		/// </summary>
		public static void SetField(object obj, string strFieldName, object fieldValue)
		{
			Type t = obj.GetType();
			t.InvokeMember(strFieldName, BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetField, null, obj, new object[] { fieldValue });
		}

		/// <summary>
		/// No zero padding, so month 3 and day 7 give "-3-7" after the year.
		/// </summary>
		public static string GetYYYYMMDD(DateTime dt)
		{
			return dt.Year.ToString() + "-" + dt.Month.ToString() + "-" + dt.Day.ToString();
		}

		/// <summary>
		/// Adds the time only when hours, minutes or seconds are non-zero. Milliseconds are ignored
		/// and no parts are padded.
		/// </summary>
		public static string GetDateStr(DateTime dt)
		{
			if (dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0)
				return dt.Day.ToString() + "/" + dt.Month.ToString() + "/" + dt.Year.ToString();
			else
				return dt.Day.ToString() + "/" + dt.Month.ToString() + "/" + dt.Year.ToString() + " "
					+ dt.Hour.ToString() + ":" + dt.Minute.ToString() + ":" + dt.Second.ToString();
		}


		public static string GetDateStrEN(DateTime dt)
		{
			if (dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0)
				return dt.Month.ToString() + "/" + dt.Day.ToString() + "/" + dt.Year.ToString();
			else
				return dt.Month.ToString() + "/" + dt.Day.ToString() + "/" + dt.Year.ToString() + " "
					+ dt.Hour.ToString() + ":" + dt.Minute.ToString() + ":" + dt.Second.ToString();
		}

		/// <summary>
		/// DateTime.MinValue gives "". Otherwise this follows GetDateStr, but with '.' between the
		/// date parts.
		/// </summary>
		public static string GetDateTimeString(DateTime dt)
		{
			if (dt == DateTime.MinValue)
				return "";
			if (dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0)
				return dt.Day.ToString() + "." + dt.Month.ToString() + "." + dt.Year.ToString();
			else
				return dt.Day.ToString() + "." + dt.Month.ToString() + "." + dt.Year.ToString() + " "
					+ dt.Hour.ToString() + ":" + dt.Minute.ToString() + ":" + dt.Second.ToString();
		}


		public static string GetPropertyDB(object obj, string strPropName)
		{
			object objValue = Obj.GetProperty(obj, strPropName);
			return Obj.GetDataString(objValue, true);
		}

		/// <summary>
		/// Wraps the GetDateStr text in a CDate('...') expression.
		/// </summary>
		public static string ConvertForDB(DateTime dtValue)
		{
			return "CDate('" + Obj.GetDateStr(dtValue) + "')";
		}

		public static string GetDataString(object objValue)
		{
			return Obj.GetDataString(objValue, true);
		}

		/// <summary>
		/// Builds literal text for a database statement: null and DBNull give "null", strings and
		/// enums are quoted, a default DateTime gives "null", and a decimal can have ',' swapped
		/// for '.'.
		/// </summary>
		public static string GetDataString(object objValue, bool bReplaceCarka)
		{
			if (objValue != null)
			{
				string strType = null;
				if (objValue != null)
					strType = objValue.GetType().Name;

				// Enums have their own type name, so they are mapped to one switch label and
				// quoted like strings.
				if (IsEnumType(objValue))
					strType = "System.Enum";

				switch (strType)
				{
					case "DBNull":
						return "null";

					case "String":
					case "System.Enum":
						string doc = Convert.ToString(objValue, Culture.enUS);
						int nDvoj = Text.CountChars(doc, '\"');
						int nJedn = Text.CountChars(doc, '\'');
						// When both quote kinds occur, double quotes become single quotes so the
						// text can safely be wrapped in double quotes. Text containing only double
						// quotes is wrapped in single quotes instead, e.g. He said "hi" → 'He said
						// "hi"'.
						if (nDvoj > 0 && nJedn > 0)
						{
							doc = doc.Replace('\"', '\'');
							nDvoj = 0;
						}

						if (nDvoj > 0)
							return "'" + Convert.ToString(doc, Culture.enUS) + "'";
						else
							return "\"" + Convert.ToString(doc, Culture.enUS) + "\"";

					case "DateTime":
						DateTime dt = (DateTime)objValue;
						if (dt == new DateTime())
							return "null";
						doc = Obj.GetDateStr(dt);
						return "\"" + doc + "\"";

					// decimal.ToString uses the current culture here, so a ',' separator is
					// possible. bReplaceCarka turns it into '.'.
					case "Decimal":
						if (bReplaceCarka)
							return objValue.ToString().Replace(',', '.');
						else
							return objValue.ToString();

					default:
						return Convert.ToString(objValue, Culture.enUS);
				}
			}
			else
				return "null";
		}
		/// <summary>
		/// Walks the base-type chain and matches by the name "Enum" only. A null objValue throws.
		/// </summary>
		public static bool IsEnumType(object objValue)
		{
			for (Type t = objValue.GetType(); t != null; t = t.BaseType)
			{
				if (t.Name == "Enum")
					return true;
			}

			return false;
		}
	};
}
