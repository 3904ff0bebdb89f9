using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// The product's language versions, linked records and helpers (the table columns are in
	/// Produkt.cs). ProduktCombo overrides the virtual members to work on its combo lists.
	/// </summary>
	public partial class Produkt
	{
		#region ILangObject
		/// <summary>
		/// The product itself is the default-language version.
		/// </summary>
		public Language Language => DataSource.Status.DefaultLanguage;

		public virtual ILangObject MasterLangVersion => this;

		public virtual ILangObject[] SlaveLangSpec => Kids_ProduktyLangSpecs;

		/// <summary>
		/// A new language version starts with the product's texts.
		/// </summary>
		public virtual ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => ProduktLangSpec.CreateAndInsert(this, lang, DataSource);

		/// <summary>
		/// Fills a language version with the product's texts.
		/// </summary>
		public void Init(ProduktLangSpec langSpec, int nLanguageID)
		{
			langSpec.ProduktID = ID;
			langSpec.LanguageID = nLanguageID;
			langSpec.Nazev = Nazev;
			langSpec.Popis = Popis;
			langSpec.Title = Title;
			langSpec.MetaDescription = MetaDescription;
		}
		#endregion

		#region IProduktLangSpecData
		public Produkt OwnerProdukt => this;

		/// <summary>
		/// The page content of the product; a missing one is created, linked and saved with the
		/// product.
		/// </summary>
		public EditableContent GetEditableContentSure()
		{
			if (EditableContent == null)
			{
				var ec = new EditableContent(DataSource);
				ec.UpdateSmart();
				EditableContent = ec;
				if (ID > 0) Update();
			}
			return EditableContent;
		}

		/// <summary>
		/// Null when the product has no web address.
		/// </summary>
		public virtual string URL
		{
			get { return Url?.URL; }
			set { Url.URL = value; }
		}
		#endregion

		#region Linked products, pictures and categories
		public virtual Produkt[] Doplnky => Kids_ProduktDoplnek_Doplnek.Select(a => a.Doplnek).Where(a => a != null).ToArray();

		public virtual ProduktImage[] DalsiObrazky => Kids_ProduktImages.OrderBy(a => a.Poradi).ToArray();

		public virtual Kategorie[] Kategorie => Kids_ProduktyKategorie.Select(a => a.Kategorie).Where(a => a != null).ToArray();

		public virtual Produkt[] PribuzneProdukty => Kids_ProduktyPribuzne_ProduktKid.Select(a => a.ProduktKid).Where(a => a != null).ToArray();

		/// <summary>
		/// Links a related product once; a second call for the same product adds nothing.
		/// </summary>
		public virtual void AddPribuzny(Produkt prodNew)
		{
			if (Kids_ProduktyPribuzne_ProduktKid.Any(a => a.ProduktKidID == prodNew.ID)) return;
			new ProduktPribuzny(DataSource) { ProduktMasterID = ID, ProduktKidID = prodNew.ID }.UpdateSmart();
		}
		#endregion

		#region Info values
		/// <summary>
		/// Sets the value of the product's property named strName; a name the product has no value
		/// for is ignored.
		/// </summary>
		public virtual void SetInfoHodnota(string strName, object objValue)
		{
			var info = Kids_InfoHodnotyProduktu.FirstOrDefault(a => a.Hodnota?.Vlastnost?.Nazev == strName);
			if (info == null) return;
			var hodnota = info.Hodnota;
			hodnota.Value = objValue;
			hodnota.UpdateSmart();
		}

		/// <summary>
		/// Checks the versions after the type's version properties changed; the plain product has
		/// nothing to check (ProduktCombo does the work).
		/// </summary>
		public virtual bool ProverVerzePoZmeneTypuVlastnosti() => false;
		#endregion

		public override string NazevDoComba => Nazev;

		#region IZbozi (the product's own values; VerzeProduktu falls back to these)
		/// <summary>
		/// For example product 12 gives "P12".
		/// </summary>
		public string Identifikator => "P" + ID;
		public string KodProduktu => Code;
		public string CodeSure => Code;
		public string NazevDoObjednavkyLang
		{
			get
			{
				string strBaleni = PriponaBaleni;
				return strBaleni.IsEmptyTrim() ? NazevLang : NazevLang + " " + strBaleni;
			}
		}

		public bool ZobrazitCenuBezDPH_ForWeb => CenaBezDPHSure > decimal.Zero;
		public bool ZobrazitCenuSDPH_ForWeb => DataSource.Nastaveni.JePlatceDPH && ZobrazitCenuBezDPH_ForWeb;
		public bool ZobrazitDoporucenouCenu => this.GetZobrazitDoporucenouCenu();
		public decimal CenaBaleniBezDPH_ForWeb => this.GetCenaBaleniBezDPH_ForWeb();
		public decimal CenaBaleniSDPH_ForWeb => this.GetCenaBaleniSDPH_ForWeb();
		public decimal CenaBaleniOdBezDPH_ForWeb => this.GetCenaBaleniOdBezDPH_ForWeb();
		public decimal CenaBaleniOdSDPH_ForWeb => this.GetCenaBaleniOdSDPH_ForWeb();
		public decimal CenaBezDPHSure => CenaBezDPH;
		public decimal CenaBezDPH_ForWeb => this.GetCenaBezDPH_ForWeb();
		public decimal CenaSDPH => this.GetCenaSDPH();
		public decimal CenaSDPH_ForWeb => this.GetCenaSDPH_ForWeb();
		public decimal CenaOdBezDPH_ForWeb => CenaBezDPH_ForWeb;
		public decimal CenaOdSDPH_ForWeb => CenaSDPH_ForWeb;
		public decimal DoporucenaCenaBezDPH => this.GetDoporucenaCenaBezDPH();
		public decimal DoporucenaCenaSDPH => this.GetDoporucenaCenaSDPH();
		public decimal DoporucenaCenaBaleniSDPH_ForWeb => this.GetDoporucenaCenaBaleniSDPH_ForWeb();
		public decimal SlevaSDPH_ForWeb => this.GetSlevaSDPH_ForWeb();
		public string CenaSDPHKomplet_ForWeb => this.GetCenaSDPHKomplet_ForWeb();
		/// <summary>
		/// The price with VAT in the default currency without a customer group.
		/// </summary>
		public decimal CenaSDPH_Default => this.GetCenaSDPH(DataSource.Status.DefaultCurrency, null);
		public decimal ProcentoDPH => Dph?.ProcentoDPH ?? decimal.Zero;
		/// <summary>
		/// Sets the price with VAT in the currency: the default currency is kept on the product
		/// (without VAT, by its VAT rate), any other in CenaEx.
		/// </summary>
		public void SetCenaSDPH(Currency currency, decimal decCenaSDPH)
		{
			if (currency.IsDefault)
				CenaBezDPH = Dph == null ? decCenaSDPH : Dph.ComputeCenaBezDPH_Presna(decCenaSDPH);
			else
			{
				if (CenaEx == null) CenaEx = new Cena(DataSource);
				decimal decBezDPH = Dph == null ? decCenaSDPH : Dph.ComputeCenaBezDPH_Presna(decCenaSDPH);
				CenaEx.SetCenaBezDPHAndSave(currency, null, decBezDPH);
			}
		}

		public bool HasSellingUnit => this.GetHasSellingUnit();
		public string BasicUnitName_ForWeb => this.GetBasicUnitName_ForWeb();
		public string PriponaBaleni => this.GetPriponaBaleni();
		public string SellingUnitName_ForWeb => this.GetSellingUnitName_ForWeb();

		public bool MohuProdavatJenSklad => ProdavejJenSklad || DataSource.Nastaveni.ProdavejJenSklad;
		public bool JeMoznoProdavat
		{
			get
			{
				if (HorniLimitKusuKeKoupi == null) return true;
				decimal horniLimit = HorniLimitKusuKeKoupi.Value;
				if (horniLimit <= decimal.Zero) return false;
				return SpodniLimitKusuKeKoupi <= horniLimit;
			}
		}
		public bool Vyprodano => !JeMoznoProdavat;
		public int PocetKusuSklademSure => PocetKusuSkladem;
		public int PocetKusuExterniSkladSure => PocetKusuExterniSklad;
		public int PocetKusuVsechnySklady => this.GetPocetKusuVsechnySklady();
		public int PocetKusuVsechnySkladySure => this.GetPocetKusuVsechnySkladySure();
		public decimal PocetKusuSklademDec { get => PocetKusuSkladem; set => PocetKusuSkladem = (int)value; }

		public int MaxPocetKusuDoKosikuSure => MaxPocetKusuDoKosiku;
		public int MinPocetKusuDoKosikuSure => MinPocetKusuDoKosiku;
		public int ModuloPocetKusuDoKosikuSure => ModuloPocetKusuDoKosiku;
		public int ModuloPocetKusuDoKosikuSureNonzero => this.GetModuloPocetKusuDoKosikuSureNonzero();
		public decimal HmotnostProDopravuKg_Decimal => HmotnostProDopravuKg.GetValueOrDefault();
		public decimal SpodniLimitKusuKeKoupi => this.GetSpodniLimitKusuKeKoupi();
		public decimal? HorniLimitKusuKeKoupi => this.GetHorniLimitKusuKeKoupi();
		/// <summary>
		/// The delivery types allowed for the product.
		/// </summary>
		public TypDopravy[] TypyDopravy => Kids_ProduktTypDopravy.Select(a => a.TypDopravy).Where(a => a != null).ToArray();
		#endregion

		#region Language texts and addresses
		private IProduktLangSpecData CurrentLangSpecData
		{
			get
			{
				var lang = DataSource.Status.CurrentLanguage;
				if (lang == null || lang.ID == Language.ID) return this;
				return Kids_ProduktyLangSpecs.FirstOrDefault(a => a.LanguageID == lang.ID);
			}
		}
		public string NazevLang => CurrentLangSpecData?.Nazev;
		public string NazevForWeb => NazevLang;
		public string PopisLang => CurrentLangSpecData?.Popis;
		public string TitleSure => Title.IsNotEmpty() ? Title : Nazev;
		public Url UrlLang => this.GetUrlLang(DataSource.Status.CurrentLanguage);
		public string URLLang => DataSource.Status.GetURLForWeb(UrlLang?.URL);
		public EditableContent EditableContentLang => CurrentLangSpecData?.GetEditableContentSure();
		/// <summary>
		/// The page contents of the product and of its language versions.
		/// </summary>
		public EditableContent[] AllEditableContents => new[] { EditableContent }.Concat(Kids_ProduktyLangSpecs.Select(a => a.EditableContent)).Where(a => a != null).ToArray();
		public object MainObject => this;
		public Template OuterTemplate => new Template(DataSource.Nastaveni.SablonaProdukt, null, "default", DataSource);
		public Template InnerTemplate => new Template(DataSource.Nastaveni.SablonaProduktContent, null, "produkt", DataSource);
		public MenuItem[] Kids_MenuItems => ID > 0 ? DataSource.SelectWhereArray<MenuItem, int>("ProduktID", ID, a => a.ProduktID) : new MenuItem[0];
		public MenuItem[] MenuItems => Kids_MenuItems;
		#endregion

		#region IMenuLike (a product listed among a category's kids)
		public Url IUrlLang => UrlLang;
		public MenuLikeType MenuLikeTyp => MenuLikeType.Produkt;
		public string MenuLikeNazev => NazevForWeb;
		public string MenuLikeURL => UrlLang?.URL;
		public bool MenuLikeOtevritVNovemOkne => false;
		public string MenuLikeID => string.Format("menu-produkt-id-{0}", ID);
		public string MenuLikeTitle => TitleSure;
		/// <summary>
		/// A product has no kids in a menu.
		/// </summary>
		public IEnumerable<IMenuLike> MenuLikeKids => new IMenuLike[0];
		#endregion

		#region Versions, variants, sets, related products, links
		public VerzeProduktu[] VerzeProduktu => Kids_VerzeProduktu;
		public ProduktVarianta[] ProduktVariantyForWeb => Kids_ProduktVarianta.OrderBy(a => a.Poradi).ToArray();
		public ProduktImage[] DalsiObrazkyNormalized
		{
			get
			{
				var arr = DalsiObrazky;
				for (int n = 0; n < arr.Length; n++) arr[n].Poradi = n + 1;
				return arr;
			}
		}
		public Produkt[] PolozkySestavy => Kids_SestavyProdukty_ProduktPolozka.Select(a => a.ProduktPolozka).Where(a => a != null).ToArray();
		public Produkt[] PribuzneProduktyAll => PribuzneProdukty;
		public Produkt[] ZpetnePribuzneProduktyAll => Kids_ProduktyPribuzne_ProduktMaster.Select(a => a.ProduktMaster).Where(a => a != null).ToArray();
		/// <summary>
		/// The links from the product's page to other pages.
		/// </summary>
		public UrlOdkaz[] Odkazy => Url?.Odkazy ?? new UrlOdkaz[0];
		#endregion

		/// <summary>
		/// The value of the product's property named strName; null when it has none.
		/// </summary>
		public object GetInfoHodnota(string strName) => Kids_InfoHodnotyProduktu.FirstOrDefault(a => a.Hodnota?.Vlastnost?.Nazev == strName)?.Hodnota?.Value;

		/// <summary>
		/// The value of the product's property; null when it has none.
		/// </summary>
		public object GetInfoHodnota(Vlastnost vlastnost) => Kids_InfoHodnotyProduktu.FirstOrDefault(a => a.Hodnota?.VlastnostID == vlastnost.ID)?.Hodnota?.Value;

		/// <summary>
		/// The property of the product's type with the name; null when the type has none.
		/// </summary>
		public Vlastnost GetVlastnostByName(string strName) => TypProduktu?.GetInfoVlastnost(strName);

		/// <summary>
		/// Rebuilds the product's fulltext index.
		/// </summary>
		public void UpdateFulltext() => FulltextWordLocation.UpdateProdukt(this);

		/// <summary>
		/// Asks first; on yes deletes the product with its parts (language versions, categories,
		/// images, versions, ...) through its combo.
		/// </summary>
		public void DeleteWithQuestion()
		{
			if (ME.Ut.Message.WarningYNC_B("Opravdu chcete smazat produkt \"" + Nazev + "\"?"))
			{
				new ProduktCombo(this).DeleteSmart();
			}
		}
	}
}
