using System;
using System.Linq;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace FentaNex.BO
{
	/// <summary>
	/// Product part of an import from an external source (ExternalSource): finds or creates the
	/// product of an imported item, and sets its prices with the source's price coefficient.
	/// </summary>
	public class ProduktManager_Import
	{
		private readonly IDataManager DataSource;
		private readonly ExternalSource ExternalSource;
		private readonly KategorieManager_Import KategorieManager;
		private readonly TypProduktuManager_Import TypProduktuManager;
		private readonly ImageManager_Import ImageManager;

		public ProduktManager_Import(IDataManager dataSource, ExternalSource externalSource, KategorieManager_Import kategorieManager, TypProduktuManager_Import typProduktuManager, ImageManager_Import imageManager)
		{
			DataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
			ExternalSource = externalSource ?? throw new ArgumentNullException(nameof(externalSource));
			KategorieManager = kategorieManager;
			TypProduktuManager = typProduktuManager;
			ImageManager = imageManager;
		}

		/// <summary>
		/// The supplier's price times the source's price coefficient (ExternalSource.CenovyKoeficient).
		/// </summary>
		public decimal PripocitejMarzi(decimal decCena) => decCena * ExternalSource.CenovyKoeficient;

		/// <summary>
		/// The product that the item came from before (same source and UniqueIdent); with
		/// VcucnoutProduktyBezExternalSource_ByExternalSourceIdent also a product without a source
		/// that has the item's UniqueIdent, which is then taken over. Otherwise a new product. A
		/// product of another source with the item's code is deleted when ProduktCodeConflictStrategy
		/// says so, and then nothing is imported (deleted is true); with LeaveProduktAlone it stays
		/// and a new product is made.
		/// </summary>
		public (Produkt produkt, bool bIsNew, bool deleted) FindOrCreateProdukt(IProduktImport produktImport)
		{
			string strIdent = produktImport.UniqueIdent;
			var arrByIdent = DataSource.SelectWhereArray<Produkt, string>("ExternalSourceIdent", strIdent, a => a.ExternalSourceIdent);

			var existing = arrByIdent.FirstOrDefault(a => a.ExternalSourceID == ExternalSource.ID);
			if (existing != null) return (existing, false, false);

			if (ExternalSource.VcucnoutProduktyBezExternalSource_ByExternalSourceIdent)
			{
				var orphan = arrByIdent.FirstOrDefault(a => a.ExternalSourceID == 0);
				if (orphan != null)
				{
					orphan.ExternalSourceID = ExternalSource.ID;
					orphan.UpdateSmart();
					return (orphan, false, false);
				}
			}

			if (produktImport.Code.IsNotEmpty())
			{
				var byCode = DataSource.SelectWhereFirst<Produkt, string>("Code", produktImport.Code, a => a.Code);
				if (byCode != null && byCode.ExternalSourceID != ExternalSource.ID
					&& ExternalSource.ProduktCodeConflictStrategy == ExternalSource.EProduktCodeConflictStrategy.DeleteProduktAndCreateNew)
				{
					byCode.DeleteSmart();
					return (null, false, true);
				}
			}

			var produkt = new Produkt(DataSource)
			{
				ExternalSourceID = ExternalSource.ID,
				ExternalSourceIdent = strIdent,
				Nazev = produktImport.Nazev,
				Code = produktImport.Code,
			};
			produkt.Insert();
			return (produkt, true, false);
		}

		/// <summary>
		/// The sale price (with the coefficient) becomes the product's price in the default
		/// currency; a missing price leaves the product's price as it is.
		/// </summary>
		public void ImportCena(IProduktImport produktImport, ProduktCombo produktCombo, CenaSetting cenaSetting)
		{
			var dph = produktImport.Dph ?? produktCombo.Dph;
			var currency = DataSource.Status.DefaultCurrency;

			ICena prodejni = produktImport.GetProdejniCena(cenaSetting);
			if (prodejni != null)
				produktCombo.SetCenaBezDPH(PripocitejMarzi(prodejni.CenaBezDPH), currency, null, dph);
		}
	}

	/// <summary>
	/// Product-type part of an import from an external source.
	/// </summary>
	public class TypProduktuManager_Import
	{
		private readonly ExternalSource ExternalSource;

		public TypProduktuManager_Import(ExternalSource externalSource)
		{
			ExternalSource = externalSource;
		}
	}
}
