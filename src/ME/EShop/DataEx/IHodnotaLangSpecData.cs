/*
 * Holds one language's HodnotaText for the value named by the settable HodnotaID, with the
 * language given both as LanguageID and as Language.
 */
using FentaNex.Sys;
using FentaNex.Net;
using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IHodnotaLangSpecData : IHasLanguageID, ILangCommonData, IHasLanguage
	{
		int HodnotaID { get; set; }
		string HodnotaText { get; set; }
	}
}
