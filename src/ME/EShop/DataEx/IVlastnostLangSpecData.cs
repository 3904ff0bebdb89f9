/*
 * Adds a settable Nazev to ID, language-object and common language data; IHasLanguage is reachable
 * through ILangObject as well.
 */
using FentaNex.Sys;
using FentaNex.Data.Sql;
using System.Data.SqlClient;
using ME.EShop.Common;
using FentaNex.FileFormat.JavaScript;


namespace ME.EShop.DataEx
{
	public interface IVlastnostLangSpecData : IHasID, ILangObject, IHasIDataManager, IHasLanguage, ILangCommonData
	{
		string Nazev { get; set; }
	}
}
