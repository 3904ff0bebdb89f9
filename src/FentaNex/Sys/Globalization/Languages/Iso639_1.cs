using System;

namespace FentaNex.Sys.Globalization.Languages
{
	/// <summary>
	/// ISO 639-1 two-letter language codes of the languages the shop knows (Language.LANG_*,
	/// with Czech as "cs").
	/// </summary>
	public enum Iso639_1
	{
		cs, sk, en, de, es, fr, it, ru, pl, sv, no, fi, ro, pt, bg, hr, da, nl, et, ga, he, lv, hu, ja, el
	}

	public static class Iso639_1_Extensions
	{
		/// <summary>
		/// The language of the two-letter code (case is ignored); an unknown code throws.
		/// </summary>
		public static Iso639_1 Iso639_1ToEnum(this string strCode)
		{
			if (strCode != null && Enum.TryParse(strCode.Trim(), true, out Iso639_1 lang) && Enum.IsDefined(typeof(Iso639_1), lang))
				return lang;
			throw new ArgumentOutOfRangeException(nameof(strCode), strCode, "Neznámý kód jazyka ISO 639-1");
		}
	}
}
