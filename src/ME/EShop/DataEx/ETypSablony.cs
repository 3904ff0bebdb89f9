/*
 * Enumerates fifteen members with implicit values 0 to 14; Stránka is 0 and the default, and
 * Novinka is 14, so appending keeps existing numbers while inserting shifts every later member.
 */
namespace ME.EShop.DataEx
{
	public enum ETypSablony
	{
		Stránka,
		Menu,
		PolozkaMenu,
		Výrobce,
		Komponent,
		Mail,
		DetailProduktu,
		NahledProduktu,
		ProduktovaRada,
		PDF,
		PDF_DarkovyPoukaz,
		Mail_DarkovyPoukazSKuponem,
		Mail_DarkovyPoukazBezKuponu,
		PDF_Akce_MujProgram,
		Novinka,
	}
}
