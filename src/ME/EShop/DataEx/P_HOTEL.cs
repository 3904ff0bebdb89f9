/*
 * Wraps hotel room types, room properties and order items in editable shells for forms. Each shell
 * loads its record by ID through the data manager and clones it, or creates a new record when the
 * ID is 0 or not found, so edits stay on the shell's own copy until UpdateSmart writes them back.
 * The two room shells also keep per-language name records in a dictionary keyed by language ID,
 * adding one the first time a non-default language is used. The order-item shell pairs an item
 * with a purchase price shell and a sale price shell, and converts to and from transfer data
 * objects.
 */
using System.Collections.Generic;
using FentaNex.Net;

namespace ME.EShop.DataEx
{
	//================================================================================================
	#region HotelTypPokojeShell = bez spojení na další tabulky - obsahuje jen jednoduche promenne

	public class HotelTypPokojeShell : WinForm.IDataObjectBase, WinForm.IShell
	{
		private ME.EShop.Common.IDataManager DataSource { get; }
		/// <summary>
		/// The cloned or newly created record; every edit made through this shell lands here and is
		/// saved by UpdateSmart.
		/// </summary>
		private HotelTypPokoje TypPokoje { get; }
		public HotelTypPokoje HotelTypPokoje
		{
			get
			{
				return this.TypPokoje;
			}
		}

		/// <summary>
		/// Returns true if the main record or any language record held in ArrLangSpec reports a
		/// change, checking the main record first.
		/// </summary>
		public bool HasChanged( )
		{
			if (this.TypPokoje.HasChanged( )) return true;


			foreach (HotelTypPokojeLangSpec lang in this.ArrLangSpec.Values)
				if (lang.HasChanged( )) return true;

			return false;
		}
		/// <summary>
		/// The getter returns the current language's own name when that record exists and its name
		/// is not empty, and otherwise the main record's Nazev. For the default language
		/// GetLangSpec returns null, so both getter and setter use the main record. Reading this
		/// for a non-default language adds a language record as a side effect.
		/// </summary>
		public string NazevLang
		{
			get
			{
				HotelTypPokojeLangSpec langSpec = GetLangSpec(this.DataSource.Status.CurrentLanguage);
				if (null != langSpec && ME.Ut.Text.IsNotEmpty(langSpec.Nazev))
					return langSpec.Nazev;
				return this.TypPokoje.Nazev;
			}
			set
			{
				HotelTypPokojeLangSpec langSpec = GetLangSpec(this.DataSource.Status.CurrentLanguage);
				if (null != langSpec)
					langSpec.Nazev = value;
				else
					this.TypPokoje.Nazev = value;
			}
		}



		public HotelTypPokojeShell(ME.EShop.Common.IDataManager dataSource, HotelTypPokoje typ)
			: this(dataSource, (typ != null) ? typ.ID : 0)
		{
		}
		/// <summary>
		/// Language records keyed by language ID; GetLangSpec treats a null from the indexer as a
		/// missing entry.
		/// </summary>
		private readonly FentaNex.Collections.Generic.SafeDictionary<int, HotelTypPokojeLangSpec> ArrLangSpec = new FentaNex.Collections.Generic.SafeDictionary<int, HotelTypPokojeLangSpec>( );
		/// <summary>
		/// ID 0 or an unknown ID yields a new record; a found record is cloned. Existing language
		/// children are indexed by their LanguageID.
		/// </summary>
		public HotelTypPokojeShell(ME.EShop.Common.IDataManager dataSource, int nTypPokojeID)
		{
			this.DataSource = dataSource;
			TypPokoje = dataSource.SelectByID<HotelTypPokoje>(nTypPokojeID);
			if (TypPokoje != null)
				TypPokoje = TypPokoje.Clone( );
			else
			{
				this.TypPokoje = new HotelTypPokoje(dataSource);
			}
			foreach (HotelTypPokojeLangSpec lang in TypPokoje.Kids_HotelTypPokojeLangSpec)
				this.ArrLangSpec.Add(lang.LanguageID, lang);
		}

		/// <summary>
		/// The main record is saved first and then set on each language record before that record
		/// is saved. The saved records are collected by their own ID, and any child of the main
		/// record whose ID is not among them is deleted.
		/// </summary>
		public void UpdateSmart( )
		{
			TypPokoje.UpdateSmart( );
			FentaNex.Collections.Generic.SafeDictionary<int, HotelTypPokojeLangSpec> arrNewLS = new FentaNex.Collections.Generic.SafeDictionary<int, HotelTypPokojeLangSpec>( );
			foreach (HotelTypPokojeLangSpec lang in this.ArrLangSpec.Values)
			{
				lang.HotelTypPokoje = TypPokoje;
				lang.UpdateSmart( );
				arrNewLS.Add(lang.ID, lang);
			}
			foreach (HotelTypPokojeLangSpec lang in TypPokoje.Kids_HotelTypPokojeLangSpec)
				if (arrNewLS.ContainsKey(lang.ID) == false)
				{
					lang.DeleteSmart( );
				}
		}


		/// <summary>
		/// Returns null for the default language; otherwise returns the existing record for the
		/// language or creates one linked to the main record and stores it, so each language gets
		/// at most one record.
		/// </summary>
		private HotelTypPokojeLangSpec GetLangSpec(Language lang)
		{
			if (lang.IsDefaultLanguage)
				return null;
			HotelTypPokojeLangSpec langSpec = this.ArrLangSpec[lang.ID];
			if (langSpec == null)
			{
				langSpec = new HotelTypPokojeLangSpec(this.DataSource);
				langSpec.Language = lang;
				langSpec.HotelTypPokoje = TypPokoje;

				this.ArrLangSpec.Add(lang.ID, langSpec);
			}

			return langSpec;
		}

		#region IDataObjectBase s IHasInsert, IHasUpdate, IHasDelete

		/// <summary>
		/// Insert and Update both go through UpdateSmart; Delete removes only the main record.
		/// </summary>
		public void Insert( ) { this.UpdateSmart( ); }
		public void Update( ) { this.UpdateSmart( ); }
		public void Delete( ) { this.TypPokoje.Delete( ); }

		#endregion

		#region Clonable + CloneX

		/// <summary>
		/// Raises a debug assertion and returns null.
		/// </summary>
		public WinForm.IDataObjectBase CloneX( )
		{
			System.Diagnostics.Debug.Assert(false, "Unimplemented");
			return null;
		}


		#endregion

		#region IDataObjectBase

		/// <summary>
		/// Pohled na jmeno - pouziti v combech, /vyberech a wrappingu/
		/// </summary>
		public string NazevDoComba
		{
			get
			{
				return TypPokoje.NazevDoComba;
			}
		}

		public int ID
		{
			get { return TypPokoje.ID; }
			// The setter ignores the value; the ID always comes from the wrapped record.
			set { }
		}

		#endregion

	}

	#endregion
	//================================================================================================
	#region HotelVlastnostPokojeShell = bez spojení na další tabulky - obsahuje jen jednoduche promenne

	public class HotelVlastnostPokojeShell : WinForm.IDataObjectBase
	{
		private ME.EShop.Common.IDataManager DataSource { get; }
		/// <summary>
		/// Cloned or newly created property record holding all edits until UpdateSmart.
		/// </summary>
		private HotelVlastnostPokoje Vlastnost { get; }
		public HotelVlastnostPokoje HotelVlastnostPokoje
		{
			get
			{
				return this.Vlastnost;
			}
		}
		/// <summary>
		/// Same check as in HotelTypPokojeShell: main record first, then every held language
		/// record.
		/// </summary>
		public bool HasChanged( )
		{
			if (this.Vlastnost.HasChanged( )) return true;


			foreach (HotelVlastnostPokojeLangSpec lang in this.ArrLangSpec.Values)
				if (lang.HasChanged( )) return true;

			return false;
		}
		/// <summary>
		/// Language-specific name with fallback to the main record's Nazev, as in
		/// HotelTypPokojeShell; reading it for a non-default language adds a language record.
		/// </summary>
		public string NazevLang
		{
			get
			{
				HotelVlastnostPokojeLangSpec langSpec = GetLangSpec(this.DataSource.Status.CurrentLanguage);
				if (null != langSpec && ME.Ut.Text.IsNotEmpty(langSpec.Nazev))
					return langSpec.Nazev;
				return this.Vlastnost.Nazev;
			}
			set
			{
				HotelVlastnostPokojeLangSpec langSpec = GetLangSpec(this.DataSource.Status.CurrentLanguage);
				if (null != langSpec)
					langSpec.Nazev = value;
				else
					this.Vlastnost.Nazev = value;
			}
		}
		public int Poradi
		{
			get
			{
				return this.Vlastnost.Poradi;
			}
			set
			{
				this.Vlastnost.Poradi = value;
			}
		}


		public HotelVlastnostPokojeShell(ME.EShop.Common.IDataManager dataSource, HotelVlastnostPokoje typ)
			: this(dataSource, (typ != null) ? typ.ID : 0)
		{
		}
		private readonly FentaNex.Collections.Generic.SafeDictionary<int, HotelVlastnostPokojeLangSpec> ArrLangSpec = new FentaNex.Collections.Generic.SafeDictionary<int, HotelVlastnostPokojeLangSpec>( );
		/// <summary>
		/// Loads and clones the property by ID, or creates a new one for ID 0 or an unknown ID,
		/// then indexes its language children by LanguageID.
		/// </summary>
		public HotelVlastnostPokojeShell(ME.EShop.Common.IDataManager dataSource, int nVlastnostPokojeID)
		{
			this.DataSource = dataSource;
			this.Vlastnost = dataSource.SelectByID<HotelVlastnostPokoje>(nVlastnostPokojeID);
			if (this.Vlastnost != null)
				this.Vlastnost = this.Vlastnost.Clone( );
			else
				this.Vlastnost = new HotelVlastnostPokoje(dataSource);

			foreach (HotelVlastnostPokojeLangSpec lang in this.Vlastnost.Kids_HotelVlastnostPokojeLangSpec)
			{
				this.ArrLangSpec.Add(lang.LanguageID, lang);
			}
		}

		/// <summary>
		/// Saves the main record, links and saves each language record, then deletes children of
		/// the main record whose ID is not among the saved language records.
		/// </summary>
		public void UpdateSmart( )
		{
			this.Vlastnost.UpdateSmart( );
			FentaNex.Collections.Generic.SafeDictionary<int, HotelVlastnostPokojeLangSpec> arrNewLS = new FentaNex.Collections.Generic.SafeDictionary<int, HotelVlastnostPokojeLangSpec>( );
			foreach (HotelVlastnostPokojeLangSpec lang in this.ArrLangSpec.Values)
			{
				lang.HotelVlastnostPokoje = this.Vlastnost;
				lang.UpdateSmart( );
				arrNewLS.Add(lang.ID, lang);
			}
			foreach (HotelVlastnostPokojeLangSpec lang in this.Vlastnost.Kids_HotelVlastnostPokojeLangSpec)
			{
				if (arrNewLS.ContainsKey(lang.ID) == false)
				{
					lang.DeleteSmart( );
				}
			}
		}


		/// <summary>
		/// Null for the default language; otherwise the stored record for that language, created
		/// and linked to the property on first request.
		/// </summary>
		private HotelVlastnostPokojeLangSpec GetLangSpec(Language lang)
		{
			if (lang.IsDefaultLanguage)
				return null;
			HotelVlastnostPokojeLangSpec langSpec = this.ArrLangSpec[lang.ID];
			if (langSpec == null)
			{
				langSpec = new HotelVlastnostPokojeLangSpec(this.DataSource);
				langSpec.Language = lang;
				langSpec.HotelVlastnostPokoje = this.Vlastnost;
				this.ArrLangSpec.Add(lang.ID, langSpec);
			}

			return langSpec;
		}

		#region IDataObjectBase s IHasInsert, IHasUpdate, IHasDelete

		public void Insert( ) { this.UpdateSmart( ); }
		public void Update( ) { this.UpdateSmart( ); }
		/// <summary>
		/// Delete removes only the property record; its language records are not deleted here.
		/// </summary>
		public void Delete( ) { this.Vlastnost.Delete( ); }

		#endregion

		#region Clonable + CloneX

		public WinForm.IDataObjectBase CloneX( )
		{
			System.Diagnostics.Debug.Assert(false, "Unimplemented");
			return null;
		}


		#endregion

		#region IDataObjectBase

		/// <summary>
		/// Pohled na jmeno - pouziti v combech, /vyberech a wrappingu/
		/// </summary>
		public string NazevDoComba
		{
			get
			{
				return this.Vlastnost.NazevDoComba;
			}
		}

		public int ID
		{
			get { return this.Vlastnost.ID; }
			// Ignores the assigned value; the ID is read from the property record.
			set { }
		}

		#endregion

	}

	#endregion
	//================================================================================================
	#region ObjednavkaPolozkaShell = polozka objednavky a 2 cenovy shelly

	/// <summary>
	/// Obalova naproti: ObjednavkaPolozka
	/// </summary>
	public class ObjednavkaPolozkaShell : WinForm.IDataObjectBase
	{
		private ME.EShop.Common.IDataManager DataSource { get; }
		#region Attributes

		/// <summary>
		/// Filled only by the ID constructor and CreateFromData; the constructor taking only the
		/// data manager leaves these three fields null.
		/// </summary>
		private ObjednavkaExPolozka polozka = null;
		private CenaShell cenaJednotkovaNakup = null;
		private CenaShell cenaJednotkovaProdej = null;
		#endregion

		#region Methods
		/// <summary>
		/// True if the item or either price shell reports a change.
		/// </summary>
		public bool HasChanged( )
		{
			if (this.polozka.HasChanged( )) return true;
			if (this.cenaJednotkovaNakup.HasChanged( )) return true;
			if (this.cenaJednotkovaProdej.HasChanged( )) return true;


			return false;
		}
		public ObjednavkaExPolozka Polozka
		{
			get
			{
				return this.polozka;
			}
		}
		//***************
		public string Nazev
		{
			get
			{
				return this.polozka.Nazev;
			}
			set
			{
				this.polozka.Nazev = value;
			}
		}
		//***************
		public decimal Pocet
		{
			get
			{
				return this.polozka.Pocet;
			}
			set
			{
				this.polozka.Pocet = value;
			}
		}
		//***************
		public ObjednavkaEx Objednavka
		{
			get
			{
				return this.polozka.Objednavka;
			}
			set
			{
				this.polozka.Objednavka = value;
			}
		}
		//***************
		public CenaShell CenaJednotkovaNakup
		{
			get
			{
				return this.cenaJednotkovaNakup;
			}
			set
			{
				this.cenaJednotkovaNakup = value;
			}
		}
		//***************
		public CenaShell CenaJednotkovaProdej
		{
			get
			{
				return this.cenaJednotkovaProdej;
			}
			set
			{
				this.cenaJednotkovaProdej = value;
			}
		}
		//***************
		public CenaShell JednotkovaCenaProdej
		{
			get
			{
				return this.cenaJednotkovaProdej;
			}
			set
			{
				this.cenaJednotkovaProdej = value;
			}
		}
		//***************
		public CenaShell JednotkovaCenaNakup
		{
			get
			{
				return this.cenaJednotkovaNakup;
			}
			set
			{
				this.cenaJednotkovaNakup = value;
			}
		}


		//***************
		public decimal CenaProdejSDPH_Default
		{
			get
			{
				return this.CenaCelkovaProdej(this.DataSource.Status.DefaultCurrency, null, true);
			}
		}
		/// <summary>
		/// Sale total with VAT in the current currency and for the current customer price group.
		/// </summary>
		public decimal CenaProdejSDPH_ForWeb
		{
			get
			{
				return this.CenaCelkovaProdej(this.DataSource.Status.CurrentCurrency, this.DataSource.Status.CurrentCenovaSkupinaZakazniku, true);
			}
		}
		/// <summary>
		/// tohle nemam cas vylepsovat, protze tahle hodnota se da vzdy pouze do CZK
		/// </summary>
		public decimal CenaProdejSDPH_CZK
		{
			get
			{
				return this.CenaProdejSDPH_Default;
			}
		}

		//***************		
		public decimal CenaCelkovaProdej(Currency currency, CenovaSkupinaZakazniku skupina, bool bSDPH)
		{
			return this.CenaJednotkovaProdej.GetCena(currency, skupina, bSDPH) * this.Pocet;
		}
		public ObjednavkaExTypPolozky TypPolozky
		{
			get
			{
				return this.polozka.TypPolozky;
			}
			set
			{
				this.polozka.TypPolozky = value;
			}
		}


		/// <summary>
		/// True only when the item and both price shells are all empty.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return (this.polozka.IsEmpty && this.cenaJednotkovaNakup.IsEmpty && this.cenaJednotkovaProdej.IsEmpty);
			}
		}


		/// <summary>
		/// Defines five visible columns and a final object column holding the shell, between
		/// EnterDesignMode and FinishDesignMode. Each row's values follow that column order. The
		/// unit price column takes CenaSDPH_ForWeb from the sale price shell, while the total
		/// column takes CenaProdejSDPH_Default.
		/// </summary>
		public static void FillDataGrid(ObjednavkaPolozkaShell[] arrShell, ME.DataGridEx.DataGridView dataGrid)
		{
			dataGrid.EnterDesignMode( );
			dataGrid.AddTextColumn("Typ", 90, false, false);
			dataGrid.AddTextColumn("Název", 150, false, false);
			dataGrid.AddDecimalColumn("Jednotková cena [Kč]", 90, "N2", false, false);
			dataGrid.AddDecimalColumn("Počet:", 50, "N0", false, false);
			dataGrid.AddDecimalColumn("Celková cena [Kč]", 90, "N2", false, false);
			dataGrid.AddObjectColumn(typeof(ME.EShop.DataEx.ObjednavkaPolozkaShell));
			dataGrid.FinishDesignMode( );

			foreach (ME.EShop.DataEx.ObjednavkaPolozkaShell polozka in arrShell)
			{
				dataGrid.AddRow(new object[] {
					polozka.TypPolozky.Nazev
					,polozka.Nazev
					,polozka.CenaJednotkovaProdej.CenaSDPH_ForWeb
					,polozka.Pocet
					,polozka.CenaProdejSDPH_Default
					,polozka
				  }
				  );
			}
		}
		#endregion

		#region Constructors
		public ObjednavkaPolozkaShell(ME.EShop.Common.IDataManager dataSource)
		{
			this.DataSource = dataSource;
		}
		public ObjednavkaPolozkaShell(ME.EShop.Common.IDataManager dataSource, ObjednavkaExPolozka polozka)
			: this(dataSource, (polozka != null) ? polozka.ID : 0)
		{
		}
		/// <summary>
		/// Loads and clones the item by ID, or creates a new one, then builds both price shells
		/// from the item's unit purchase and sale prices.
		/// </summary>
		public ObjednavkaPolozkaShell(ME.EShop.Common.IDataManager dataSource, int nPolozkaID)
			: this(dataSource)
		{
			this.polozka = dataSource.SelectByID<ObjednavkaExPolozka>(nPolozkaID);
			if (this.polozka != null)
				this.polozka = this.polozka.Clone( );
			else
				this.polozka = new ObjednavkaExPolozka(dataSource);

			this.cenaJednotkovaNakup = new CenaShell(dataSource, this.polozka.JednotkovaCenaNakup);
			this.cenaJednotkovaProdej = new CenaShell(dataSource, this.polozka.JednotkovaCenaProdej);
		}
		#endregion

		#region UpdateSmart
		/// <summary>
		/// The price shells are saved first so their Cena values can be assigned to the item before
		/// the item itself is saved. DatovySoubor is cleared on every save.
		/// </summary>
		public void UpdateSmart( )
		{
			this.cenaJednotkovaNakup.UpdateSmart( );
			this.cenaJednotkovaProdej.UpdateSmart( );


			this.polozka.DatovySoubor = null;
			this.polozka.JednotkovaCenaNakup = this.cenaJednotkovaNakup.Cena;
			this.polozka.JednotkovaCenaProdej = this.cenaJednotkovaProdej.Cena;

			this.polozka.UpdateSmart( );
		}
		#endregion

		#region IHasInsert
		/// <summary>
		/// Insert, Update and Delete do nothing here; changes are written only by calling
		/// UpdateSmart.
		/// </summary>
		public void Insert( )
		{
		}
		#endregion

		#region CloneX
		/// <summary>
		/// Returns null without copying anything.
		/// </summary>
		public WinForm.IDataObjectBase CloneX( )
		{
			return null;
		}
		#endregion

		#region IDataObjectBase

		public string NazevDoComba
		{
			get
			{
				return Nazev;
			}
		}
		public void Delete( )
		{
		}
		public void Update( )
		{
		}

		public int ID
		{
			get { return this.polozka.ID; }
			// The setter ignores the value; the ID comes from the item.
			set { }
		}

		#endregion
		//===============================================================================================
		#region [Serialization] 06-12-2015 0:02

		public string SerializationNeededReason => (this.SerializationNeeded==true) ? ": !IsEmpty" : null;
		/// <summary>
		/// A missing part counts as not needing serialization. SerializationNeededReason returns ":
		/// !IsEmpty" whenever this is true and null otherwise.
		/// </summary>
		public bool SerializationNeeded
		{
			get
			{
				if (this.polozka?.SerializationNeeded ?? false ) return true;
				if (this.cenaJednotkovaNakup?.SerializationNeeded ?? false ) return true;
				if (this.cenaJednotkovaProdej?.SerializationNeeded ?? false) return true;

				return false;
			}
		}
		#endregion

		/// <summary>
		/// Returns null for a null list; otherwise produces one data object per shell, in the same
		/// order.
		/// </summary>
		public static List<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaPolozkaShell_Data> SaveToList(System.Collections.Generic.List<ObjednavkaPolozkaShell> arrPolozky)
		{
			if (arrPolozky == null)
				return null;
			System.Collections.Generic.List<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaPolozkaShell_Data> arrRet = new List<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaPolozkaShell_Data>();

			foreach( var polozka in arrPolozky)
			{
				Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaPolozkaShell_Data data = polozka.SaveToData();
				arrRet.Add(data);
			}

			return arrRet;
		}
		/// <summary>
		/// Passes null for the item or for either price shell when that part is null.
		/// </summary>
		internal Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaPolozkaShell_Data SaveToData( )
		{
			return this.DataSource.CF.Cms.VisitorStatusServices.NewObjednavkaPolozkaShell(
				Polozka?.SaveToData(),
				CenaJednotkovaNakup?.SaveToData(),
				CenaJednotkovaProdej?.SaveToData()
				);
		}

		/// <summary>
		/// Returns null for a null source; a null item in the source becomes a null entry, because
		/// CreateFromData returns null for it.
		/// </summary>
		public static System.Collections.Generic.List<ObjednavkaPolozkaShell> CreateListFrom(System.Collections.Generic.IEnumerable<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaPolozkaShell_Data> arrSrc, ME.EShop.Common.IDataManager dataSource)
		{
			if (arrSrc == null)
				return null;
			List<ObjednavkaPolozkaShell> arrRet = new List<ObjednavkaPolozkaShell>();

			foreach (var item in arrSrc)
			{
				ObjednavkaPolozkaShell shell = CreateFromData(item, dataSource);
				arrRet.Add(shell);
			}

			return arrRet;
		}

		/// <summary>
		/// Builds the shell from transfer data alone, without loading anything by ID, and sets the
		/// three fields through the object initializer.
		/// </summary>
		public static ObjednavkaPolozkaShell CreateFromData(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_ObjednavkaPolozkaShell_Data src, ME.EShop.Common.IDataManager dataSource)
		{
			if (src == null)
				return null;
			return new ObjednavkaPolozkaShell(dataSource)
			{
				polozka = ObjednavkaExPolozka.CreateFromData(src.Polozka, dataSource),
				cenaJednotkovaNakup = CenaShell.CreateFromData(src.CenaJednotkovaNakup, dataSource),
				cenaJednotkovaProdej = CenaShell.CreateFromData(src.CenaJednotkovaProdej, dataSource)
			};
		}
	}
	#endregion
	//================================================================================================
}
