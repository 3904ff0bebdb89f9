/*
 * Explicit values 1 and 2, so default(TypSlevovehoKodu) is 0, which matches neither member.
 */
namespace ME.EShopCore.DataEx
{
	public enum TypSlevovehoKodu
	{
		Procento = 1,
		SumaPeněz = 2,
	}
}
