/*
 * Writes values into a TextBuilder as a record of fields, each ending with ';', and reads some of
 * them back. Each Add method converts its object, formats it with Culture.csCZ and appends the
 * terminator. Strings first pass through EncodeForTransfer, which swaps embedded CR, LF and ';'
 * for marker characters so they cannot split a field. ToStringFromExport and ToByteArrayFromBase64
 * turn exported fields back into values. MarkImage tags an img element with image and version IDs.
 */
using System;
using System.Linq;
using System.Diagnostics;
using ME.EShopCore.DataEx;

namespace ME.EShop.DataEx
{
	using FentaNex.Text;
	using FentaNex.Sys.Globalization;
	using ME.EShop.DataEx;
	using ME.EShop.Common;
	using ME.Html;

	public static class Utils
	{
		#region fields
		/// <summary>
		/// These characters would end a field or a line; the IndexOfAny test on them lets
		/// EncodeForTransfer return most strings unchanged.
		/// </summary>
		static readonly char[] arrToBeReplaced = new char[] { '\r', '\n', ';' };
		const string strImageIDMark = "MExImageID";
		const string strImageVersionIDMark = "MExImageVersionID";

		/// <summary>
		/// Marker characters that stand in for CR, LF and ';' inside encoded strings;
		/// EncodeForTransfer turns any marker already in the input into a space, so a decoder
		/// cannot mistake it for an encoded character.
		/// </summary>
		const char cEncCR = '！';
		const char cEncLF = '＂';
		const char cEncSemicolon = '＃';
		#endregion

		#region public methods
		public static void MarkImage(Element elemImg, int nImageID, int nImageVersionID)
		{
			Debug.Assert(elemImg.TagName == "img");
			elemImg[strImageIDMark] = nImageID.ToString();
			elemImg[strImageVersionIDMark] = nImageVersionID.ToString();
		}

		public static void AddString(this object objStr, TextBuilder sb)
		{
			// Null or non-string values append only the terminator, which gives an empty field.
			string strObj = objStr as string;
			if (strObj != null)
			{
				strObj = EncodeForTransfer(strObj);
				sb.Append(strObj);
			}

			sb.Append(';');
		}

		public static string ToStringFromExport(this string strValue)
		{
			if (strValue == null)
				return null;

			strValue = Shopconnect.DecodeFromTransfer(strValue);
			return strValue;
		}

		public static void AddInt(this object objInt, TextBuilder sb)
		{
			int nInt = objInt.ToIntOrDefault();
			string str = nInt.ToString(Culture.csCZ);
			sb.Append(str).Append(';');
		}

		public static void AddIntX(object objInt, TextBuilder sb)
		{
			// When ToIntX yields no value, null goes to Append instead of a number, so a missing
			// value is written differently from zero.
			int? nInt = objInt.ToIntX();
			string str = nInt.HasValue ? nInt.Value.ToString(Culture.csCZ) : null;
			sb.Append(str).Append(';');
		}

		public static void AddLong(object objLong, TextBuilder sb)
		{
			long nLong = objLong.ToLongOrDefault();
			string str = nLong.ToString(Culture.csCZ);
			sb.Append(str).Append(';');
		}

		public static void AddDecimal(object objDecimal, TextBuilder sb)
		{
			// Input is parsed with Culture.enUS but written with Culture.csCZ, so whoever reads
			// the field must parse it with the csCZ format.
			decimal nDecimal = objDecimal.ToDecimalOrDefault(Culture.enUS);
			string str = nDecimal.ToString(Culture.csCZ);
			sb.Append(str).Append(';');
		}

		public static void AddDecimalX(object objDecimal, TextBuilder sb)
		{
			decimal? nDecimal = objDecimal.ToDecimalX(Culture.enUS);
			string str = nDecimal.HasValue ? nDecimal.Value.ToString(Culture.csCZ) : null;
			sb.Append(str).Append(';');
		}

		public static void AddBool(this object objBool, TextBuilder sb)
		{
			bool bBool = objBool.ToBoolOrDefault();
			string str = bBool.ToString(Culture.csCZ);
			sb.Append(str).Append(';');
		}

		public static void AddDateTime(this object objDateTime, TextBuilder sb)
		{
			DateTime nDateTime = objDateTime.ToDateTimeOrDefault(Culture.enUS);
			string str = nDateTime.ToString(Culture.csCZ);
			sb.Append(str).Append(';');
		}

		public static void AddDateTimeX(object objDateTime, TextBuilder sb)
		{
			DateTime? nDateTime = objDateTime.ToDateTimeX(Culture.enUS);
			string str = nDateTime.HasValue ? nDateTime.Value.ToString(Culture.csCZ) : null;

			sb.Append(str).Append(';');
		}

		public static void AddByteArray(object objByteArray, TextBuilder sb)
		{
			byte[] arr = objByteArray as byte[];
			// Base64 text holds no ';' or line breaks, so binary data needs no further encoding; a
			// null or non-byte[] value gives an empty field.
			string str = arr != null ? Convert.ToBase64String(arr) : null;
			sb.Append(str).Append(';');
		}

		public static byte[] ToByteArrayFromBase64(string strValue)
		{
			if (strValue == null)
				return null;
			// Convert.FromBase64String throws FormatException when the text is not valid Base64.
			return Convert.FromBase64String(strValue);
		}

		/// <summary>
		/// The length check of Utils__ under the names its callers use (Utils.CheckLength and
		/// value.CheckLength).
		/// </summary>
		public static void CheckLength(this string strValue, string strNazev, int nMaxLength) => Utils__.CheckLength(strValue, strNazev, nMaxLength);

		/// <summary>
		/// Expects a non-null string, because IndexOfAny on null throws; AddString calls it only
		/// after its string check. Example: "a;b\nc" becomes "a＃b＂c". Pre-existing markers are
		/// replaced by spaces before the substitution: if they were not, an input "x＃" would later
		/// decode as "x;".
		/// </summary>
		public static string EncodeForTransfer(string strValue)
		{
			if (strValue.IndexOfAny(arrToBeReplaced) < 0)
				return strValue;			

			strValue = strValue.Replace(cEncLF, ' ');
			strValue = strValue.Replace(cEncCR, ' ');
			strValue = strValue.Replace(cEncSemicolon, ' ');

			strValue = strValue.Replace('\n', cEncLF);
			strValue = strValue.Replace('\r', cEncCR);
			strValue = strValue.Replace(';', cEncSemicolon);
			

			return strValue;
		}
		#endregion
	}
}
