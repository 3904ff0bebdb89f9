/*
 * Represents an external product source (a row with ID and Nazev) and drives the import of
 * products from it. ImportProduktInner is the entry point for each incoming IProduktImport: the
 * import manager built in the constructor finds or creates the product, MakeImport copies data
 * onto a ProduktCombo in a fixed order and saves it, and the product ID is recorded.
 * DeaktivujNeimportovaneProdukty then uses those recorded IDs to deactivate this source's products
 * that were not imported. The caches for properties, VAT rates and variant images, the
 * processed-ID set and the public option fields all live on the instance, so one instance should
 * serve a whole import run.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System;
using System.Linq;

using ME.EShop.Common;
using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.Data.Sql;
using FentaNex.Data.RemoteSql;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Windows.Forms;
using FentaNex.BO;

namespace ME.EShop.DataEx
{
	//Script part: DataEx/ExternalSource.cs

	public class ExternalSource : BaseDataObjectEx<ExternalSource>
	{
		public const string TABLE_NAME = "ExternalSource";
		/// <summary>
		/// Column header for SqlToTextBuilder output, in the same order it writes the values.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Nazev";
		public const int Nazev_MaxLength = 150;

		/// <summary>
		/// Column names returned by DataMemberNames, in the same order as the header above.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev" };

		protected string _strNazev;

		public ExternalSource(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
		{
			// The import manager gets this source and its own category, product-type and image
			// managers, and is reused for every product imported through this instance.
			_produktManager_Import = new FentaNex.BO.ProduktManager_Import(dataSource, this, new KategorieManager_Import(dataSource), new TypProduktuManager_Import(this), new ImageManager_Import(DataSource, null));
		}

		public override string DBTableName => TABLE_NAME;

		public override string[] DataMemberNames => DATA_MEMBER_NAMES;

		public virtual string Nazev
		{
			get => _strNazev;
			set
			{
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}

		/// <summary>
		/// An unsaved source (ID 0 or less) returns an empty array without querying, otherwise all
		/// products whose ExternalSourceID equals this ID; the two properties below follow the same
		/// rule.
		/// </summary>
		public virtual Produkt[] Kids_Produkty => ID > 0 ? DataSource.SelectWhereArray<Produkt, int>("ExternalSourceID", ID, a => a.ExternalSourceID) : new Produkt[0];

		public virtual Kategorie[] Kids_Kategorie => ID > 0 ? DataSource.SelectWhereArray<Kategorie, int>("ExternalSourceID", ID, a => a.ExternalSourceID) : new Kategorie[0];

		public virtual TypProduktu[] Kids_TypyProduktu => ID > 0 ? DataSource.SelectWhereArray<TypProduktu, int>("ExternalSourceID", ID, a => a.ExternalSourceID) : new TypProduktu[0];

		protected override bool IsEmptyRaw => Nazev.IsEmpty();

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			// Assigns through the property setter, so the length check also runs on values read
			// from the database.
			Nazev = rd.GetString("Nazev");
			// Called after the columns are read, to let the base class finish loading.
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "ID":
					// Values that cannot be converted to an int become 0.
					ID = ObjectExtension.ToIntOrDefault(objValue, 0);
					break;
				case "Nazev":
					// Non-string values become null through the as cast.
					Nazev = objValue as string;
					break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Nazev"] = Nazev;
			// Nazev is always written, ID only when bSaveID is true.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Reads raw reader columns in SqlToTextBuilderHeader order without creating an instance.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID":
					ID = ObjectExtension.ToIntOrDefault(strValue, 0);
					break;
				case "Nazev":
					// Exported text is converted back with ToStringFromExport before going through
					// the setter.
					Nazev = Utils.ToStringFromExport(strValue);
					break;
			}
		}

		public override void CopyTo(ExternalSource a)
		{
			// Base-class state is copied first, then this class's own fields.
			CopyToEx(a);
			a.ID = ID;
			a.Nazev = Nazev;
		}

		public override bool Equals(ExternalSource b) => EqualsDataEx(b);

		public override bool EqualsDataEx(ExternalSource b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			return true;
		}

		/// <summary>
		/// Per-instance lookup caches; entries are never refreshed, so database changes made after
		/// the first lookup are not seen.
		/// </summary>
		private readonly SafeDictionary<string, Vlastnost> DictVlastnosti = new SafeDictionary<string, Vlastnost>();		
		private readonly SafeDictionary<decimal, CiselnikDPH> DictDph = new SafeDictionary<decimal, CiselnikDPH>();

		/// <summary>
		/// IDs of products imported by ImportProduktInner on this instance;
		/// DeaktivujNeimportovaneProdukty reads it.
		/// </summary>
		private readonly Mnozina<int> ProduktIDProcessed = new Mnozina<int>();


		public decimal CenovyKoeficient = 1;

		public readonly SafeDictionary<string, string> DictMappingTable = new SafeDictionary<string, string>();

		/// <summary>
		/// Variant images by source URL, filled only by ImportVerze, so a URL shared by several
		/// variants is registered once.
		/// </summary>
		private SafeDictionary<string, ImageOriginal> DictImagesBySourcePath = new SafeDictionary<string, ImageOriginal>();

		/// <summary>
		/// Returns the cached property if present, else looks it up by name and falls back to
		/// FindOrCreateByNazev with the text type, caching the result.
		/// </summary>
		public Vlastnost GetVlastnostText(string strName)
		{
			var vlastnostCached = DictVlastnosti[strName];

			if (vlastnostCached != null) return vlastnostCached;

			var vlastnost = Vlastnost.FindOneByNazev(strName, DataSource);
			if (vlastnost == null) vlastnost = Vlastnost.FindOrCreateByNazev(strName, TypVlastnosti_ETyp.typText, DataSource);

			DictVlastnosti[strName] = vlastnost;

			return vlastnost;
		}

		/// <summary>
		/// Returns the VAT row for a rate, caching it. Only rate 10 is created when missing:
		/// GetDph(10) with no row inserts one and caches it, while GetDph(15) with no row throws an
		/// exception naming the rate.
		/// </summary>
		public CiselnikDPH GetDph(decimal decVAT)
		{
			var dph = DictDph[decVAT];
			if (dph != null) return dph;

			dph = CiselnikDPH.FindByDPHProc(decVAT, DataSource);
			if (dph == null)
			{
				if(decVAT == 10)
				{
					dph = new CiselnikDPH(DataSource) { ProcentoDPH = 10 };
					dph.Insert();
				}

				if (dph == null) throw new Exception($"Nedefinovaná sazba DPH: {decVAT}");
			}

			DictDph[decVAT] = dph;
			return dph;
		}



		public enum EProduktCodeConflictStrategy { LeaveProduktAlone, DeleteProduktAndCreateNew, }
		public EProduktCodeConflictStrategy ProduktCodeConflictStrategy;

		public enum EProduktNameConflictStrategy { LeaveProduktAlone, ImportExternalSourced_LeaveOtherwise, DeleteProduktAndCreateNew }
		public EProduktNameConflictStrategy ProduktNameConflictStrategy;
		
		public SafeDictionary<string, Kategorie> DictMappedRootCaregories;

		public bool UpdateAllImages;
		public bool UpdateAllTypyProduktu;
		public bool UpdateAllFulltext;
		public bool VcucnoutProduktyBezExternalSource_ByExternalSourceIdent;

		public bool TypProduktuRequiresExactMatch;
		public bool DeleteInactivatedEmptyCategories;

		
		private readonly FentaNex.BO.ProduktManager_Import _produktManager_Import;

		/// <summary>
		/// Call only after every ImportProduktInner call of the run on this same instance, or
		/// products still waiting to be imported are deactivated. Each active product of this
		/// source whose ID was not recorded is set inactive and saved on its own.
		/// </summary>
		public void DeaktivujNeimportovaneProdukty()
		{
			var prod = Kids_Produkty.Where(a => a.Aktivni);
			foreach (var a in prod)
			{
				if (ProduktIDProcessed.Contains(a.ID)) continue; // toto je v poradku

				a.Aktivni = false;
				a.UpdateSmart();
			}
		}
		
		private void ImportEditableContent(IProduktImport produktImport, ProduktCombo produktCombo, bool bIsNew)
		{
			// Only new products get the description, so content already stored for existing
			// products is kept.
			if (!bIsNew) return;
			if (!produktImport.PopisHTML.IsNotEmptyTrim()) return;

			var ec = produktCombo.EditableContent;
			ec?.SaveFileData(produktImport.PopisHTML);
		}
		
		private void ImportImages(IProduktImport produktImport, ProduktCombo produktCombo)
		{
			// Duplicate URLs are dropped; the first remaining URL becomes the master image and the
			// rest become extra images.
			var arrUrl = produktImport.ImageURLs.Distinct().ToArray();

			if (arrUrl.Length == 0) return;

			bool bUpdateImages = false;
			if (UpdateAllImages) bUpdateImages = true;
			if (produktCombo.MasterImageID == 0) bUpdateImages = true;
			// Images also refresh when the stored count differs from the incoming one, e.g. a
			// master plus 2 extras is 3, so 4 URLs trigger an update.
			if (produktCombo.DalsiObrazky.Length + 1 != produktImport.ImageURLs.Length) bUpdateImages = true;

			if (!bUpdateImages) return;

			try
			{
				var strMainImgSourcePath = arrUrl[0];
				if (string.IsNullOrEmpty(strMainImgSourcePath)) return;

				var uri = new Uri(strMainImgSourcePath);
				var mainImg = ImageOriginal.RegisterImageByUri(uri, DataSource);
				produktCombo.MasterImage = mainImg;

				var dalsiUrlArray = arrUrl.Skip(1).ToArray();
				// The Uri constructor throws on a malformed string; the catch below then stops the
				// image import, keeping whatever was set up to that point.
				var arrDalsiId = dalsiUrlArray.Select(a => ImageOriginal.RegisterImageByUri(new Uri(a), DataSource)).ToArray();

				produktCombo.AddDalsiObrazekRange(arrDalsiId);

				// Only with UpdateAllImages are old extra images missing from the new set removed;
				// otherwise added images sit beside the old ones.
				if (UpdateAllImages)
				{
					var mnozinaIDs = arrDalsiId.Select(a => a.ID).ToMnozina();
					var arrNepouzite = produktCombo.DalsiObrazky.ToArray().Where(a => !mnozinaIDs.Contains(a.ImageID)).ToArray();

					foreach (var a in arrNepouzite) produktCombo.RemoveDalsiObrazek(a);
				}
			}
			catch (Exception)
			{
				// Any failure ends the image step silently, and the rest of MakeImport goes on.
				return;
			}
		}

		private void ImportVerze(IProduktImport produktImport, ProduktCombo produktCombo)
		{
			// When the import has no variants, the existing variants are left untouched.
			if (!produktImport.UseVerze) return;

			// Existing variants are matched to incoming ones by ExternalSourceIdent against
			// UniqueIdent; unmatched incoming ones are created.
			var dictVerze = produktCombo.VerzeCombo.ToSafeDictionary(a => a.ExternalSourceIdent);

			var setVerzeExternalSourceIdents = new Mnozina<string>();

			foreach (var verze in produktImport.VerzeArray)
			{
				var vC = dictVerze[verze.UniqueIdent];
				if (vC == null)
				{
					vC = produktCombo.CreateVerze();
					vC.ExternalSourceIdent = verze.UniqueIdent;
				}

				foreach (var attr in verze.HodnotyVerze) vC.SetHodnotaVlastnostiVerze_IfExists(attr.Key, attr.Value);

				// The variant price passes through the manager's PripocitejMarzi and is then
				// stored with the product's VAT rate.
				var priceParsed = _produktManager_Import.PripocitejMarzi(verze.CenaSDPH);

				vC.SetCenaSDPH(priceParsed, produktImport.Dph);

				vC.PocetKusuSkladem = verze.KusuSkladem;
				vC.EAN = verze.EAN;

				// The image is set when UpdateAllImages is on, or when the variant has none and a
				// URL is given; failures are swallowed and the variant keeps its previous image.
				if (UpdateAllImages || (vC.Image == null && verze.MasterImageSourceURL.IsNotEmptyTrim()))
				{
					try
					{
						var img = DictImagesBySourcePath[verze.MasterImageSourceURL];
						if (img == null)
						{
							var uri = new Uri(verze.MasterImageSourceURL);
							img = ImageOriginal.RegisterImageByUri(uri, DataSource);

							DictImagesBySourcePath[verze.MasterImageSourceURL] = img;
						}
						vC.Image = img;
					}
					catch (Exception)
					{
					}
				}

				// Records the identifiers kept by this import for the removal pass below.
				setVerzeExternalSourceIdents.Add(vC.ExternalSourceIdent);
			}

			// Variants absent from the import are removed; ToArray takes a snapshot so removal
			// does not change the collection being enumerated.
			var arrForRemove = produktCombo.VerzeCombo.ToArray().Where(a => !setVerzeExternalSourceIdents.Contains(a.ExternalSourceIdent));
			foreach (var a in arrForRemove) produktCombo.RemoveVerze(a);
		}

		private void ImportInfoHodnoty(IProduktImport produktImport, ProduktCombo produktCombo)
		{
			// Values are grouped by property name, skipping entries flagged DoNotUseThis; the last
			// Vlastnost seen for a name is the one used.
			var multDict = new MultiDictionary<string, object>();
			var vlastnostDict = new SafeDictionary<string, Vlastnost>();
			foreach (var param in produktImport.InfoHodnoty.Where(a => !a.DoNotUseThis))
			{
				var vlastnostName = param.Vlastnost.Nazev;
				var hodnota = param.Value;

				multDict.Add(vlastnostName, hodnota);
				vlastnostDict[vlastnostName] = param.Vlastnost;
			}

			var safeDict = multDict.ToSafeDictionaryValuesToArrays();

			foreach (var pair in safeDict)
			{
				var vlastnostName = pair.Key;
				var arrHodnota = pair.Value;

				var vlastnost = vlastnostDict[vlastnostName];

				// A single value, or any value of a non-string property, stores only the first
				// value. Several string values are joined distinctly, e.g. "red", "blue", "red"
				// gives "red, blue". Both branches write only when the value differs from the
				// stored one.
				if (arrHodnota.Length==1 || !vlastnost.JeStringova)
				{
					var ih = produktCombo.GetInfoHodnota(vlastnost);
					var hodnota = arrHodnota[0];
					if (!object.Equals(hodnota, ih)) produktCombo.SetInfoHodnota(vlastnost, hodnota);
				}
				else // je jich vic
				{
					var strs = arrHodnota.Select(a => a as string).Distinct().JoinStrings(", ");	
					var ih = produktCombo.GetInfoHodnota(vlastnost) as string;
					if (!object.Equals(strs, ih)) produktCombo.SetInfoHodnota(vlastnost, strs);
				}
			}
		}

		private void ImportTypProduktu(IProduktImport produktImport, ProduktCombo produktCombo)
		{
			// The product type is kept unless UpdateAllTypyProduktu is set or the product has none
			// yet.
			if (!this.UpdateAllTypyProduktu && produktCombo.TypProduktuID != 0) return;

			var typprodukui = GetTypProduktu(produktImport, TypProduktuRequiresExactMatch);

			produktCombo.SetTypProduktu(typprodukui);
		}

		private TypProduktu GetTypProduktu(IProduktImport produktImport, bool bRequiresExactMatch)
		{
			// A null InfoHodnoty list counts as no properties.
			var atrsInfo = produktImport.InfoHodnoty?.Select(a => a.Vlastnost).Distinct().ToArray() ?? Array.Empty<Vlastnost>();

			var descriptor = new TypProduktu.Descriptor(this, atrsInfo, produktImport.VlastnostiVerze, null);

			return TypProduktu.RegisterForImport(descriptor, bRequiresExactMatch, DataSource);
		}

		public void LoadKategorie(IProduktImport produktImport, ProduktCombo produktCombo)
		{
			if (produktImport == null) throw new ArgumentNullException(nameof(produktImport));
			if (produktCombo == null) throw new ArgumentNullException(nameof(produktCombo));

			// Every listed ID must exist; a missing one throws, leaving categories added before it
			// on the combo.
			foreach (int katID in produktImport.KategorieIDs)
			{
				var kategorie = DataSource.SelectByID<Kategorie>(katID);
				if (kategorie == null) throw new Exception($"Kategorie s ID nenalezena: {katID}");

				produktCombo.AddKategorie(kategorie);
			}
		}

		public void LoadCategoryMappingTable(string strFile)
		{
			// Cleared first so the file replaces any earlier mapping rather than merging with it.
			DictMappingTable.Clear();

			var strsFull = File.ReadAllText(strFile);
			var strs = strsFull.SplitToLinesTrimAll();

			foreach (var strLine in strs)
			{
				// Blank parts are dropped, so "a;;b" gives two parts. Lines without any non-blank
				// part are skipped, other counts than two throw with the offending line, and a
				// later duplicate source overwrites an earlier one.
				var strLineParts = strLine.Split(';').Where(a => a.IsNotEmptyTrim()).ToArray();
				if (strLineParts.Length == 0) continue;

				if (strLineParts.Length != 2) throw new Exception("Syntax error in file " + strFile + ", line:\n" + strLine);

				var strSource = strLineParts[0].Trim();
				var strTarget = strLineParts[1].Trim();

				DictMappingTable[strSource] = strTarget;
			}
		}

		public ProduktCombo ImportProduktInner(IProduktImport produktImport, ME.EShop.Common.IDataManager dataSource, CenaSetting cenaSetting)
		{
			if (produktImport == null) throw new ArgumentNullException(nameof(produktImport));

			if (dataSource == null) throw new ArgumentNullException(nameof(dataSource));

			var found = _produktManager_Import.FindOrCreateProdukt(produktImport);
			
			// A product the manager deleted is not imported, null is returned and its ID is not
			// recorded.
			if(found.deleted) return null;

			var combo = new ProduktCombo(found.produkt);
			MakeImport(produktImport, combo, found.bIsNew, cenaSetting);

			// Recorded only after MakeImport finishes, so a product whose import threw is not
			// counted as processed.
			ProduktIDProcessed.Add(combo.ID);

			return combo;
		}

		private void MakeImport(IProduktImport produktImport, ProduktCombo produktCombo, bool bIsNew, CenaSetting cenaSetting)
		{
			var kManager = new KategorieManager_Import(DataSource);

			// jako kritickou je treba importovat typ produktu jako prvni, protoze ten definuje verze a vlastnosti
			ImportTypProduktu(produktImport, produktCombo); 

			// Basic fields are overwritten on every import, even with null values from the source.
			ImportBasicData(produktImport, produktCombo);

			_produktManager_Import.ImportCena(produktImport, produktCombo, cenaSetting);

			ImportDostupnost(produktImport, produktCombo);

			ImportImages(produktImport, produktCombo);
			// Categories come from the import data here, and LoadKategorie adds the explicitly
			// listed category IDs later.
			kManager.ImportKategorieFromProduktImportToProduktCombo(produktImport, produktCombo);

			ImportVerze(produktImport, produktCombo);

			ImportInfoHodnoty(produktImport, produktCombo);

			ImportVyrobce(produktImport, produktCombo);

			ImportSellingUnits(produktImport, produktCombo);

			LoadKategorie(produktImport, produktCombo);

			// Everything above is saved in one call; full-text update and editable content follow
			// the save.
			produktCombo.UpdateSmart();

			if (UpdateAllFulltext) produktCombo.UpdateFulltext();

			ImportEditableContent(produktImport, produktCombo, bIsNew);
		}

		private void ImportSellingUnits(IProduktImport produktImport, ProduktCombo produktCombo)
		{
			// A blank basic unit keeps the existing one.
			if(produktImport.BasicUnit.IsNotEmptyTrim())
			{
				var basic = SellingUnit.FindOrCreateByIdent(produktImport.BasicUnit, DataSource);
				produktCombo.BasicUnit = basic;
			}

			// The selling unit is set only with a non-blank name and a count above zero; a missing
			// count counts as 0.
			if (produktImport.SellingUnit.IsNotEmptyTrim() && produktImport.SellingUnitCountInBasicUnit.GetValueOrDefault(0)> 0)
			{
				var selling = SellingUnit.FindOrCreateByIdent(produktImport.SellingUnit, DataSource);
				produktCombo.SellingUnit = selling;
				produktCombo.SellingUnitCountInBasicUnit = produktImport.SellingUnitCountInBasicUnit.GetValueOrDefault(0);
			}
		}

		private void ImportVyrobce(IProduktImport produktImport, ProduktCombo produktCombo)
		{
			// A blank manufacturer clears the product's manufacturer; otherwise the trimmed name
			// is found or registered.
			if (produktImport.Vyrobce.IsEmptyTrim())
			{
				produktCombo.Vyrobce = null;
			}
			else
			{
				var vyrobce = Vyrobce.RegisterByNazev(produktImport.Vyrobce.Trim(), DataSource);
				produktCombo.Vyrobce = vyrobce;
			}
		}

		private void ImportBasicData(IProduktImport produktImport, ProduktCombo produktCombo)
		{
			produktCombo.Aktivni = produktImport.Aktivni;

			produktCombo.Nazev = produktImport.Nazev;
			produktCombo.Code = produktImport.Code;
			produktCombo.Popis = produktImport.Popis;

			produktCombo.ExternalSourceIdent = produktImport.UniqueIdent;
			produktCombo.ExternalSource = this;

			produktCombo.Dph = produktImport.Dph;
			produktCombo.EAN = produktImport.EAN;
			produktCombo.HmotnostProDopravuKg = produktImport.HmotnostKg;

			// The nullable flags are copied only when present; JeAkce maps to JeTip and JeSleva to
			// JeZlevneno.
			if (produktImport.JeNovinka.HasValue) produktCombo.JeNovinka = produktImport.JeNovinka.Value;
			if (produktImport.JeAkce.HasValue) produktCombo.JeTip = produktImport.JeAkce.Value;
			if (produktImport.JeSleva.HasValue) produktCombo.JeZlevneno = produktImport.JeSleva.Value;

			var preference = produktImport.Preference;
			if (preference != null) produktCombo.Preference = preference.Value;
		}

		private void ImportDostupnost(IProduktImport produktImport, ProduktCombo produktCombo)
		{
			// Stock counts are changed only when the import supplies them.
			if (produktImport.ExterniSkladKusu.HasValue) produktCombo.PocetKusuExterniSklad = produktImport.ExterniSkladKusu.Value;
			if (produktImport.InterniSkladKusu.HasValue) produktCombo.PocetKusuSkladem = produktImport.InterniSkladKusu.Value;
		}

		/// <summary>
		/// Returns the source with this exact name, inserting a new one when none exists.
		/// </summary>
		public static ExternalSource RegisterByNazev(string strNazev, IDataManager dataSource)
		{
			var candidates = FindByNazev(strNazev, dataSource);
			
			var imgCollection = candidates;
			if (imgCollection == null)
			{
				imgCollection = new ExternalSource(dataSource) { Nazev = strNazev };
				imgCollection.Insert();
			}
			return imgCollection;
		}

		public static ExternalSource FindByNazev(string strName, IDataManager dataSource)
		{
			// First source whose Nazev column equals the name, or null when there is none.
			return dataSource.SelectWhereFirst<ExternalSource, string>(nameof(Nazev), strName, a => a.Nazev);
		}
	}
}
