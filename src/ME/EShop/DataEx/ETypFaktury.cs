/*
 * Enumerates five members with implicit values 0 to 4; StandardniFaktura is 0 and the default.
 */
namespace ME.EShop.DataEx
{
	public enum ETypFaktury
	{
		StandardniFaktura,
		Dobropis,
		ZalohovaFaktura,
		ZalohovyDanovyDoklad,
		Proforma,
	}
}
