/*
 * Exposes a read-only Url, inherited by several LangSpecData interfaces.
 */
using System.Data.SqlClient;

using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IHasUrl
	{
		Url Url { get; }
	}
}
