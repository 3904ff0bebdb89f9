/*
 * Mirrors IHodnotaLangSpecData but keys the text by HodnotaVyctovaID instead of HodnotaID; both
 * the ID and the text are settable.
 */
using FentaNex.Sys;
using FentaNex.Net;
using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IHodnotaVyctovaLangSpecData : IHasLanguageID, ILangCommonData, IHasLanguage
	{
		//Hodnota vyctová
		int HodnotaVyctovaID { get; set; }
		string HodnotaText { get; set; }
	}
}
