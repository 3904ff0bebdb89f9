namespace ME.Utility;

public static class Text
{
	/// <summary>
	/// Used as split separators for finding words; the set is public and mutable, so changes affect
	/// every caller.
	/// </summary>
	public static char[] WhiteCharacters = new char[]{
		' ',		// space
		'\u1680',	// ogham space mark
		'\u180E',	// mongolian vowel separator
		'\u2000',	// en quad
		'\u2001',	// em quad
		'\u2002',	// en space
		'\u2003',	// em space
		'\u2004',	// three-per-em space
		'\u2005',	// four-per-em space
		'\u2006',	// six-per-em space
		'\u2007',	// figure space
		'\u2008',	// punctuation space
		'\u2009',	// thin space
		'\u200A',	// hair space
		'\u202F',	// narrow no-break space
		'\u205F',	// medium mathematical space
		'\u3000',	// ideographic space
		'\u2028',	// line separator
		'\u2029',	// paragraph separator
		'\u0009',	// horizontal tab
		'\u000A',	// line feed
		'\u000B',	// vertical tab
		'\u000C',	// form feed
		'\u000D',	// carriage return
		'\u0085',	// next line
		'\u00A0',	// no-break space
	};
}
