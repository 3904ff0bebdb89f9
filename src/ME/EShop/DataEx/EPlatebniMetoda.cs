/*
 * Enumerates five members numbered 0 to 4; Nedefinovaná comes first and is the default, and C#
 * accepts the accented identifiers.
 */
using System.Web;
using FentaNex.Data.Sql;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public enum EPlatebniMetoda
	{
		Nedefinovaná,
		PlatbaKartouGPWebpay,
		Dobírka,
		Hotovost,
		BankovníPřevod,
	}
}
