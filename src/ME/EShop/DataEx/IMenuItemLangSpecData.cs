/*
 * Holds settable Nazev and Title for one language together with its Language.
 */
using System.Data.SqlClient;


namespace ME.EShop.DataEx
{
	public interface IMenuItemLangSpecData : ILangCommonData, IHasLanguage
	{
		string Nazev { get; set; }
		string Title { get; set; }
	}
}
