/*
 * Exposes one read-only property whose name matches its type, DrobeckovaNavigaceItem.
 */
using System.Data.SqlClient;

using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IDrobeckovaNavigaceItem
	{
		DrobeckovaNavigaceItem DrobeckovaNavigaceItem { get; }
	}
}
