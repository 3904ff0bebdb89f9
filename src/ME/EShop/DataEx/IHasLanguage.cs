/*
 * Exposes a read-only Language; most LangSpecData interfaces here inherit it.
 */
using System.Data.SqlClient;

using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IHasLanguage
	{
		Language Language { get; }
	}
}
