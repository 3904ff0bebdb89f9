/*
 * Composes the selling-unit, price, stock and ordering contracts into one interface with identity
 * and naming accessors, the owning Produkt and an Update method; IZbozi_Sklad and
 * IZbozi_SellingUnit arrive by several paths but add each member once.
 */
using FentaNex.Data.Sql;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public interface IZbozi : FentaNex.Sys.IHasUpdateSmart, FentaNex.Sys.IHasID, IHasIDataManager, IZbozi_SellingUnit, IZbozi_Cena, IZbozi_Sklad, IZbozi_ObjednavkovySystem
	{
		string Identifikator { get; }
		string KodProduktu { get; }
		string NazevDoObjednavkyLang { get; }
		Produkt OwnerProdukt { get; }

		/// <summary>
		/// Update sits beside UpdateSmart from IHasUpdateSmart, so implementations provide both.
		/// </summary>
		void Update();
	}
}
