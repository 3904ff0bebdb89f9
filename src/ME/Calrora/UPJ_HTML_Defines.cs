namespace ME.Calrora
{
	using System;

	/// <summary>
	/// Nedefinováno is -1, so the members after it take 0, 1 and 2.
	/// </summary>
	public enum EImageShowType
	{
		Nedefinováno = -1	// Use default settings, system settings, administrator settings. Or undefined.
		, Nezvětšovat		// Not using popup window
		, ObrázekVNovémOkně	// Classic popup window
		, ObrázekModerně	// Using own developed interface
	}

	/// <summary>
	/// Every value is set explicitly, and Undefined (-1) is distinct from None (0).
	/// </summary>
	public enum ETextStyleType
	{
		Undefined = -1,
		None	   = 0,
		//Top
		Normal     = 1,
		Header_1   = 2,
		Header_2   = 3,
		Header_3   = 4,
		Header_4   = 5,
		Em         = 6,
		Strong     = 7,
		Cite       = 8,
		Sub        = 9,
		Sup        = 10,
		//Section
		Image      = 11,
		/// <summary>
		/// Disc through LowerGreek match CSS list-style-type keywords.
		/// </summary>
		Disc       = 12,
		Circle     = 13,
		Square     = 14,
		Decimal    = 15,
		DecimalLeadingZero = 16,
		LowerRoman = 17,
		UpperRoman = 18,
		Hebrew     = 19,
		Georgian   = 20,
		Armenian   = 21,
		CjkIdeographic = 22,
		Hiragana       = 23,
		Katakana       = 24,
		HiraganaIroha  = 25,
		KatakanaIroha  = 26,
		LowerLatin     = 27,
		UpperLatin     = 28,
		LowerGreek     = 29,
		TableCell      = 30
	}
}
