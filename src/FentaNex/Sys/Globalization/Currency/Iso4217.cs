using System;

namespace FentaNex.Sys.Globalization.Currency
{
	/// <summary>
	/// ISO 4217 currency codes the shop knows (those Currency.CheckMe seeds).
	/// </summary>
	public enum Iso4217
	{
		AED, ALL, AMD, ARS, AUD, AZM, BGL, BHD, BND, BOB, BRL, BYB, BZD, CAD, CHF, CLP, CNY, COP, CRC, CSD, CZK, DKK, DOP, DZD, EEK, EGP, EUR, GBP, GEL, GTQ, HKD, HNL, HRK, HUF, IDR, ILS, INR, IQD, IRR, ISK, JMD, JOD, JPY, KES, KGS, KRW, KWD, KZT, LBP, LTL, LVL, LYD, MAD, MKD, MNT, MOP, MVR, MXN, MYR, NIO, NOK, NZD, OMR, PAB, PEN, PHP, PKR, PLN, PYG, QAR, ROL, RUB, RUR, SAR, SEK, SGD, SIT, SYP, THB, TND, TRL, TTD, TWD, UAH, USD, UYU, UZS, VEB, VND, YER, ZAR, ZWD
	}

	public static class Iso4217_Extensions
	{
		/// <summary>
		/// The three-letter code, e.g. "CZK".
		/// </summary>
		public static string Iso4217EnumToText(this Iso4217 iso4217) => iso4217.ToString();

		/// <summary>
		/// The currency of the code (case is ignored); null for a code the enum does not know.
		/// </summary>
		public static Iso4217? Iso4217TextToEnum(string strCode)
		{
			if (strCode != null && Enum.TryParse(strCode.Trim(), true, out Iso4217 iso) && Enum.IsDefined(typeof(Iso4217), iso))
				return iso;
			return null;
		}
	}
}
