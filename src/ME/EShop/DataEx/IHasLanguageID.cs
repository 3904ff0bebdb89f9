/*
 * Exposes the language as a settable int, unlike IHasLanguage, which returns the Language object.
 */
using System.Data.SqlClient;

using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IHasLanguageID
	{
		int LanguageID { get; set; }
	}
}
