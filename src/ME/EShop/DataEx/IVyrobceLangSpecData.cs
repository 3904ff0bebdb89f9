/*
 * Holds settable Nazev, Web and Popis for one language, with Language and Url inherited.
 */
using System.Data.SqlClient;

using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IVyrobceLangSpecData : ILangCommonData, IHasLanguage, IHasUrl
	{
		string Nazev { get; set; }
		string Web { get; set; }
		string Popis { get; set; }
	}
}
