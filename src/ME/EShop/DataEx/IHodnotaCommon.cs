/*
 * Extends IHodnotaBase with read-only ValueLang, Nazev and NazevLang and with VerzeProduktu links,
 * two arrays and one single item; IHasID and IHasIDataManager already come through IHodnotaBase,
 * so listing them again adds no members.
 */
using FentaNex.Sys;
using FentaNex.Data.Sql;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public interface IHodnotaCommon : IHasID, IHodnotaBase, IHasIDataManager
	{
		object ValueLang { get; }
		string Nazev { get; }
		string NazevLang { get; }
		VerzeProduktu[] Verze1Produktu { get; }
		VerzeProduktu[] Verze2Produktu { get; }
		VerzeProduktu VerzeProduktuSingle { get; }
	}
}
