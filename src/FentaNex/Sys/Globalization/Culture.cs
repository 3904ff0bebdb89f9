using System.Globalization;

namespace FentaNex.Sys.Globalization
{
	/// <summary>
	/// Cultures the program formats and parses with: csCZ for Czech user text, enUS for exchanged
	/// data (decimal point), Invariant for culture-free text.
	/// </summary>
	public static class Culture
	{
		public static readonly CultureInfo csCZ = CultureInfo.GetCultureInfo("cs-CZ");
		public static readonly CultureInfo enUS = CultureInfo.GetCultureInfo("en-US");
		public static readonly CultureInfo deDE = CultureInfo.GetCultureInfo("de-DE");
		public static readonly CultureInfo esES = CultureInfo.GetCultureInfo("es-ES");
		public static readonly CultureInfo huHU = CultureInfo.GetCultureInfo("hu-HU");
		public static readonly CultureInfo ruRU = CultureInfo.GetCultureInfo("ru-RU");
		public static readonly CultureInfo skSK = CultureInfo.GetCultureInfo("sk-SK");
		public static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
	}
}
