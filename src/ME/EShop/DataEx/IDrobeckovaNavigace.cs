/*
 * Returns a DrobeckovaNavigace chosen by EDrobeckovaNavigaceSelect, with a string passed as the
 * default home name.
 */
using FentaNex.Data.Sql;

namespace ME.EShop.DataEx
{
	public interface IDrobeckovaNavigace
	{
		DrobeckovaNavigace GetDrobeckovaNavigace(EDrobeckovaNavigaceSelect eSelect, string strDefaultHomeNameCZ);
	}
}
