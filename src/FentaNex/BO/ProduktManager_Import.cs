using System;
using System.Linq;
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex.Sys;

namespace FentaNex.BO
{
	/// <summary>
	/// Finds or creates the shop product for an imported one and sets its prices, by the settings
	/// of the import source (ExternalSource.ImportProduktInner).
	/// </summary>
	public class ProduktManager_Import : ProduktManager
	{
		private readonly ExternalSource _externalSource;
		private readonly KategorieManager_Import _kategorieManager;
		private readonly TypProduktuManager_Import _typProduktuManager;
		private readonly ImageManager_Import _imageManager;

		public ProduktManager_Import(IDataManager dataSource, ExternalSource externalSource, KategorieManager_Import kategorieManager, TypProduktuManager_Import typProduktuManager, ImageManager_Import imageManager) : base(dataSource)
		{
			_externalSource = externalSource ?? throw new ArgumentNullException(nameof(externalSource));
			_kategorieManager = kategorieManager;
			_typProduktuManager = typProduktuManager;
			_imageManager = imageManager;
		}

		/// <summary>
		/// The source's own product with the imported ident; else (when the source takes them over)
		/// a product without a source with that ident; else a new one. A product of another source
		/// or of the shop with the same code or name is handled by the source's conflict strategy:
		/// left alone (a new product is created beside it), imported into (name conflict with an
		/// externally sourced product), or deleted, and then nothing is imported in this run
		/// (deleted is true, produkt null).
		/// </summary>
		public (Produkt produkt, bool bIsNew, bool deleted) FindOrCreateProdukt(IProduktImport produktImport)
		{
			if (produktImport == null) throw new ArgumentNullException(nameof(produktImport));

			var strIdent = produktImport.UniqueIdent;
			var produkt = _externalSource.Kids_Produkty.FirstOrDefault(a => a.ExternalSourceIdent == strIdent);
			if (produkt != null) return (produkt, false, false);

			if (_externalSource.VcucnoutProduktyBezExternalSource_ByExternalSourceIdent && strIdent.IsNotEmptyTrim())
			{
				produkt = _dataSource.SelectWhereArray<Produkt, string>("ExternalSourceIdent", strIdent, a => a.ExternalSourceIdent).FirstOrDefault(a => a.ExternalSourceID == 0);
				if (produkt != null) return (produkt, false, false);
			}

			if (produktImport.Code.IsNotEmptyTrim())
			{
				var conflict = _dataSource.SelectWhereArray<Produkt, string>("Code", produktImport.Code, a => a.Code).FirstOrDefault(a => a.ExternalSourceID != _externalSource.ID);
				if (conflict != null && _externalSource.ProduktCodeConflictStrategy == ExternalSource.EProduktCodeConflictStrategy.DeleteProduktAndCreateNew)
				{
					conflict.DeleteSmart();
					return (null, false, true);
				}
			}

			if (produktImport.Nazev.IsNotEmptyTrim())
			{
				var conflict = _dataSource.SelectWhereArray<Produkt, string>("Nazev", produktImport.Nazev, a => a.Nazev).FirstOrDefault(a => a.ExternalSourceID != _externalSource.ID);
				if (conflict != null)
				{
					switch (_externalSource.ProduktNameConflictStrategy)
					{
						case ExternalSource.EProduktNameConflictStrategy.ImportExternalSourced_LeaveOtherwise:
							if (conflict.ExternalSourceID != 0) return (conflict, false, false);
							break;
						case ExternalSource.EProduktNameConflictStrategy.DeleteProduktAndCreateNew:
							conflict.DeleteSmart();
							return (null, false, true);
					}
				}
			}

			return (new Produkt(_dataSource), true, false);
		}

		/// <summary>
		/// Sets the selling price (with the source's markup) in the default currency at the
		/// product's VAT rate, which ImportBasicData has set; the original price, when the import
		/// gives one, becomes the recommended price.
		/// </summary>
		public void ImportCena(IProduktImport produktImport, ProduktCombo produktCombo, CenaSetting cenaSetting)
		{
			var currency = _dataSource.Status.DefaultCurrency;
			var dph = produktCombo.Dph;

			var prodejni = produktImport.GetProdejniCena(cenaSetting);
			if (prodejni != null)
				produktCombo.SetCenaBezDPH(dph.ComputeCenaBezDPH_Presna(PripocitejMarzi(prodejni.CenaSDPH)), currency, null, dph);

			var puvodni = produktImport.GetPuvodniCena(cenaSetting);
			if (puvodni != null)
			{
				var cena = produktCombo.DoporucenaCena ?? new Cena(_dataSource);
				cena.SetCenaBezDPHWithoutSave(currency, null, dph.ComputeCenaBezDPH_Presna(PripocitejMarzi(puvodni.CenaSDPH)));
				produktCombo.DoporucenaCena = cena;
			}
		}

		/// <summary>
		/// Applies the source's price coefficient, e.g. 1.2 and 100 give 120; a coefficient below 1
		/// is refused, as in VerzeProduktuManager_Import.
		/// </summary>
		public decimal PripocitejMarzi(decimal decCena)
		{
			var decKoeficient = _externalSource.CenovyKoeficient;
			if (decKoeficient < decimal.One) throw new Exception($"Cenový koeficient nesmí být menší než 1: {decKoeficient}");
			return decKoeficient * decCena;
		}
	}
}
