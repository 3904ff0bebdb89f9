/*
 * Selects among three options passed to IDrobeckovaNavigace.GetDrobeckovaNavigace; Default is 0,
 * so it is also default(EDrobeckovaNavigaceSelect).
 */
namespace ME.EShop.DataEx
{
	public enum EDrobeckovaNavigaceSelect
	{
		Default,
		Longest,
		Menu,
	}
}
