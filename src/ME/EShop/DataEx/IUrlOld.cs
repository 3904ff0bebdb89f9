/*
 * Holds a settable ID and Nazev, the Url both as an object and as UrlID, and a read-only Language.
 */
using System.Data.SqlClient;

using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IUrlOld
	{
		int ID { get; set; }
		Url Url { get; set; }
		string Nazev { get; set; }
		int UrlID { get; set; }
		Language Language { get; }
	}
}
