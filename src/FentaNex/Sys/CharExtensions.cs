using System.Globalization;

namespace FentaNex.Sys
{
	/// <summary>Rozšíření pro třídu Char</summary>
	public static class CharExtensions
	{
		/// <summary>ASCII letter or digit ('a'-'z', 'A'-'Z', '0'-'9'); letters with diacritics are not</summary>
		public static bool IsAlphaNumeric(this char c)
			=> ('a' <= c && c <= 'z') || ('A' <= c && c <= 'Z') || ('0' <= c && c <= '9');

		/// <summary>Like char.IsUpper</summary>
		public static bool IsUppercase(this char c) => char.IsUpper(c);

		/// <summary>Like char.IsLower</summary>
		public static bool IsLowercase(this char c) => char.IsLower(c);

		/// <summary>Speciální znak: !@#$%^&amp;*()_+-=[]{}|;':"&lt;,&gt;./?</summary>
		public static bool IsSpecial(this char c) => "!@#$%^&*()_+-=[]{}|;':\"<,>./?".IndexOf(c) >= 0;

		/// <summary>'0'-'9', 'a'-'f', 'A'-'F'</summary>
		public static bool IsHexadecimal(this char c)
			=> ('0' <= c && c <= '9') || ('a' <= c && c <= 'f') || ('A' <= c && c <= 'F');

		/// <summary>Value of a hex digit: '0'-'9' give 0-9, 'a'-'f' and 'A'-'F' give 10-15; throws for other chars</summary>
		public static int HexCharValue(this char c)
		{
			if ('0' <= c && c <= '9') return c - '0';
			if ('a' <= c && c <= 'f') return c - 'a' + 10;
			if ('A' <= c && c <= 'F') return c - 'A' + 10;
			throw new System.ArgumentException("'" + c + "' není hexadecimální číslice");
		}

		/// <summary>Znak bez diakritiky ('č' → 'c', 'Ř' → 'R'); znak, který diakritiku nemá, vrátí beze změny</summary>
		public static char RemoveDiacritics(this char c)
		{
			string strDecomposed = c.ToString().Normalize(System.Text.NormalizationForm.FormD);
			return CharUnicodeInfo.GetUnicodeCategory(strDecomposed[0]) == UnicodeCategory.NonSpacingMark ? c : strDecomposed[0];
		}

		/// <summary>'\\' or '/'</summary>
		public static bool IsSomeSlash(this char c) => c == '\\' || c == '/';

		/// <summary>Like char.ToUpper</summary>
		public static char ToUpper(this char c) => char.ToUpper(c);

		/// <summary>Like char.ToLower</summary>
		public static char ToLower(this char c) => char.ToLower(c);
	}
}
