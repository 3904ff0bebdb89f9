/*
 * Maps one row of the Languages table to an object and adds language-specific helpers on top of
 * the generated data plumbing. Rows come in through ReadFrom, SetValue or SetImportValue and go
 * out through SaveToDict or SqlToTextBuilder, all keyed by the same four column names. Each Kids_
 * property looks up child rows in another table by this row's ID. The static methods look up
 * records by code or Czech name, cache the allowed codes per data source, and insert any missing
 * built-in languages. The instance properties turn LangCode into an enum, a link code, a culture,
 * a currency and fixed Czech words, and cache some results on the instance.
 */
using ME.EShop.Common;
using ME.Ut;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Collections.Generic;
using FentaNex.Sys.Globalization.Languages;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME.EShop.DataEx
{
    /// <summary>Datový objekt pro tabulku Languages.</summary>
    [System.Diagnostics.DebuggerDisplay("Jazyk {LangCode}")]
    public class Language : BaseDataObjectEx<Language>
    {
        /// <summary>
        /// Strongly typed form of the supported codes, produced by the LanguageCode property; each
        /// member pairs with one LANG_ constant in that switch, so adding a language means touching
        /// the enum, the constant and the switch together.
        /// </summary>
        public enum ELanguageCode
        {
            Anglicky, Bulharsky, Chorvatsky, Česky, Dánsky, Estonsky, Finsky, Francouzsky, Hebrejsky, Holandsky,
            Irsky, Italsky, Japonsky, Litevsky, Maďarsky, Německy, Norsky, Polsky, Portugalsky, Rumunsky, Rusky, Řecky, Slovensky,
            Španělsky, Švédsky
        }

        #region GENERATED

        /// <summary>
		/// Vratí název tabulky k danému objektu pro jeho uložení v databázi,
		/// nebo null pro data neuložitelná do databáze.
		/// </summary>
        public override string DBTableName
        {
            // Returns the TABLE_NAME constant, so rows of this class are always stored in the
            // Languages table and never treated as non-storable data.
            get
            {
				return TABLE_NAME;
            }
        }   

        /// <summary>
		/// Načte data z datareaderu. Volá se z kódu generovaných základních tříd.
		/// </summary>
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			// Columns are read by name rather than by position, so the SELECT column order does
			// not matter, but every one of the four columns must be present in the reader.
			CeskyNazev = rd.GetString("CeskyNazev");
			ID = rd.GetInt32("ID");
			LangCode = rd.GetString("LangCode");
			Nazev = rd.GetString("Nazev");
			// Called after all four columns are assigned, so any base-class finishing step sees a
			// fully populated object.
			ReadFromFinish();
		}

        /// <summary>
        /// Zapíše do objektu danou hodnotu sloupce <c>strName</c>, např. po 
        /// načtení z XML lze v cyklu zapsat všechny hodnoty na základě
        /// dvojice NODEname+NODEchildvalue.
        /// </summary>
        /// <param name="strName">Název proměnné k nastavení</param>
        /// <param name="objValue">Nová hodnota proměnné.</param>
        public override void SetValue(string strName, object objValue)
        {
            // Names that match none of the four columns fall through the switch and are silently
            // ignored. Text values use "as string", so a non-string value stores null instead of
            // throwing.
            switch (strName)
            {
                case "CeskyNazev":
                    CeskyNazev = objValue as string;
                    break;
                case "ID":
                    // A value that cannot be converted yields 0 instead of an exception; an ID of
                    // 0 then makes every Kids_ property return an empty array.
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "LangCode":
                    LangCode = objValue as string;
                    break;
                case "Nazev":
                    Nazev = objValue as string;
                    break;
            }
        }    	

        /// <summary>
        /// Zapíše seznam polí třídy do daného <c>Dictionary</c>.
        /// </summary>
		/// <param name="dict">Cílový dictionary</param>
		/// <param name="bSaveID">True, pokud se má ukládat ID, jinak false.</param>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
			// The keys match DATA_MEMBER_NAMES, so a dictionary filled here can be written back
			// column by column through SetValue.
			dict["CeskyNazev"] = CeskyNazev;
			dict["LangCode"] = LangCode;
			dict["Nazev"] = Nazev;
			// ID is written only on request, so a caller building an insert can leave the key out
			// and let the database assign it.
			if (bSaveID) dict["ID"] = ID;
        }   

        #region  Uložení/načtení surových datových typů

        /// <summary>
        /// Vrací text všech hodnot v datovém readeru dané tabulky oddělených ';',
        /// generovaná metoda.
        /// <para>Šablona pro arg. hodnotu sb, který je typu <c>TextBuilder</c> je: "CeskyNazev;ID;LangCode;Nazev"</para>
        /// </summary>
        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            // The write order must stay equal to SqlToTextBuilderHeader
            // ("CeskyNazev;ID;LangCode;Nazev"); reordering these calls without the header would
            // shift values under the wrong column names.
            Utils.AddString(rd["CeskyNazev"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["LangCode"], sb);
			Utils.AddString(rd["Nazev"], sb);
        }    

        /// <summary>
        /// Šablona pro "SqlToTextBuilder" = "CeskyNazev;ID;LangCode;Nazev"
        /// </summary>
        public const string SqlToTextBuilderHeader = "CeskyNazev;ID;LangCode;Nazev";

       

        /// <summary>
        /// Zapíše danou hodnotu podle jména sloupce (metoda určena pro import záznamů).
        /// Generovaná metoda.
        /// </summary>
        /// <param name="strName">Jméno sloupce</param>
        /// <param name="strValue">hodnota získaná ToString</param>
        public override void SetImportValue(string strName, String strValue)
        {
            // Counterpart of the text export: each value arrives as a string and is decoded per
            // column type. Unknown column names are ignored, as in SetValue.
            switch (strName)
            {
                case "CeskyNazev":
                    // Text columns go through ToStringFromExport to reverse the export encoding;
                    // only ID is parsed as a number, with 0 for unparsable input.
                    CeskyNazev = strValue.ToStringFromExport();
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "LangCode":
                    LangCode = strValue.ToStringFromExport();
                    break;
                case "Nazev":
                    Nazev = strValue.ToStringFromExport();
                    break;
            }
        }    

        #endregion

        /// <summary>
        /// Názvy všech datových členů.
        /// </summary>
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        /// <summary>
        /// The order here matches the export header and the switch cases, which lets generic code
        /// walk the columns by name.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = { 
            "CeskyNazev", "ID", "LangCode", "Nazev"};
		#region Versionable sloupce se zapouzdřenými hodnotami.
    
        public virtual string CeskyNazev
        {
            get { return _strCeskyNazev; }
            // Every setter checks the length before storing, so a value longer than its _MaxLength
            // constant (50 for each of the three text columns) is rejected before the field
            // changes.
            set { Utils__.CheckLength(value, "CeskyNazev", Language.CeskyNazev_MaxLength);
				_strCeskyNazev = value; }
        }
        protected string _strCeskyNazev;    
        /// <summary>
        /// Kept equal to the database column width; changing it without the schema lets values pass
        /// the check that the table cannot hold.
        /// </summary>
        public const int CeskyNazev_MaxLength = 50;


		
		
        public virtual string LangCode
        {
            get { return _strLangCode; }
            set { Utils__.CheckLength(value, "LangCode", Language.LangCode_MaxLength);
				_strLangCode = value; }
        }
        protected string _strLangCode;    
        public const int LangCode_MaxLength = 50;


		
		
        public virtual string Nazev
        {
            get { return _strNazev; }
            set { Utils__.CheckLength(value, "Nazev", Language.Nazev_MaxLength);
				_strNazev = value; }
        }
        protected string _strNazev;    
        public const int Nazev_MaxLength = 50;


		
		#endregion

        
                /// <summary>
                /// klíč ke tabulce JednotkaLangSpecs
                /// </summary>
                public virtual JednotkaLangSpec[] Kids_JednotkyLangSpecs
			    {
			        get
			        {
			            // A record with ID 0 or less has not been saved, so no child row can point
			            // at it. An empty array is returned without a query, which every Kids_
			            // property below does the same way.
			            if (ID <= 0) return new JednotkaLangSpec[0];
					    // Selects every JednotkaLangSpec whose LanguageID equals this ID; the
					    // lambda gives the same key for in-memory filtering. A new query runs on
					    // each read, so callers should hold on to the result instead of reading
					    // the property in a loop.
					    return DataSource.SelectWhereArray<JednotkaLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce HodnotaLangSpecs
                /// </summary>
                public virtual HodnotaLangSpec[] Kids_HodnotyLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new HodnotaLangSpec[0];
					    return DataSource.SelectWhereArray<HodnotaLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce HodnotaVyctovaLangSpecs
                /// </summary>
                public virtual HodnotaVyctovaLangSpec[] Kids_HodnotyVyctoveLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new HodnotaVyctovaLangSpec[0];
					    return DataSource.SelectWhereArray<HodnotaVyctovaLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce ProduktImageLangSpecs
                /// </summary>
                public virtual ProduktImageLangSpec[] Kids_ProduktImagesLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new ProduktImageLangSpec[0];
					    return DataSource.SelectWhereArray<ProduktImageLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce VelicinaLangSpecs
                /// </summary>
                public virtual VelicinaLangSpec[] Kids_VelicinyLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new VelicinaLangSpec[0];
					    return DataSource.SelectWhereArray<VelicinaLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce VyrobceLangSpecs
                /// </summary>
                public virtual VyrobceLangSpec[] Kids_VyrobciLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new VyrobceLangSpec[0];
					    return DataSource.SelectWhereArray<VyrobceLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce Countries
                /// </summary>
                public virtual Country[] Kids_Countries
			    {
			        get
			        {
			            if (ID <= 0) return new Country[0];
					    return DataSource.SelectWhereArray<Country, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce RSSChannel
                /// </summary>
                public virtual RSSChannel[] Kids_RSSChannel
			    {
			        get
			        {
			            if (ID <= 0) return new RSSChannel[0];
					    return DataSource.SelectWhereArray<RSSChannel, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce UsedLanguages
                /// </summary>
                public virtual UsedLanguage[] Kids_UsedLanguages
			    {
			        get
			        {
			            if (ID <= 0) return new UsedLanguage[0];
					    return DataSource.SelectWhereArray<UsedLanguage, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce FotogalerieLangSpec
                /// </summary>
                public virtual FotogalerieLangSpec[] Kids_FotogalerieLangSpec
			    {
			        get
			        {
			            if (ID <= 0) return new FotogalerieLangSpec[0];
					    return DataSource.SelectWhereArray<FotogalerieLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce PrilohaLangSpec
                /// </summary>
                public virtual PrilohaLangSpec[] Kids_PrilohaLangSpec
			    {
			        get
			        {
			            if (ID <= 0) return new PrilohaLangSpec[0];
					    return DataSource.SelectWhereArray<PrilohaLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce HotelSluzbaLangSpec
                /// </summary>
                public virtual HotelSluzbaLangSpec[] Kids_HotelSluzbaLangSpec
			    {
			        get
			        {
			            if (ID <= 0) return new HotelSluzbaLangSpec[0];
					    return DataSource.SelectWhereArray<HotelSluzbaLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce EditableSectionMultiLang
                /// </summary>
                public virtual EditableSectionMultiLang[] Kids_EditableSectionMultiLang
			    {
			        get
			        {
			            if (ID <= 0) return new EditableSectionMultiLang[0];
					    return DataSource.SelectWhereArray<EditableSectionMultiLang, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce FotogalerieObrazekLangSpec
                /// </summary>
                public virtual FotogalerieObrazekLangSpec[] Kids_FotogalerieObrazekLangSpec
			    {
			        get
			        {
			            if (ID <= 0) return new FotogalerieObrazekLangSpec[0];
					    return DataSource.SelectWhereArray<FotogalerieObrazekLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce HotelTypPokojeLangSpec
                /// </summary>
                public virtual HotelTypPokojeLangSpec[] Kids_HotelTypPokojeLangSpec
			    {
			        get
			        {
			            if (ID <= 0) return new HotelTypPokojeLangSpec[0];
					    return DataSource.SelectWhereArray<HotelTypPokojeLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce ClanekLangSpecs
                /// </summary>
                public virtual ClanekLangSpec[] Kids_ClankyLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new ClanekLangSpec[0];
					    return DataSource.SelectWhereArray<ClanekLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce HotelPokojLangSpec
                /// </summary>
                public virtual HotelPokojLangSpec[] Kids_HotelPokojLangSpec
			    {
			        get
			        {
			            if (ID <= 0) return new HotelPokojLangSpec[0];
					    return DataSource.SelectWhereArray<HotelPokojLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce VlastnostLangSpecs
                /// </summary>
                public virtual VlastnostLangSpec[] Kids_VlastnostiLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new VlastnostLangSpec[0];
					    return DataSource.SelectWhereArray<VlastnostLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce PageLangSpecs
                /// </summary>
                public virtual PageLangSpec[] Kids_PagesLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new PageLangSpec[0];
					    return DataSource.SelectWhereArray<PageLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce NastaveniEshop
                /// </summary>
                public virtual NastaveniEshop[] Kids_NastaveniEshop
			    {
			        get
			        {
			            if (ID <= 0) return new NastaveniEshop[0];
					    // Unlike the other children, settings rows point at a language through
					    // DefaultLanguageID, so this returns the settings that use this language
					    // as their default.
					    return DataSource.SelectWhereArray<NastaveniEshop, int>(
			                "DefaultLanguageID", ID, a => a.DefaultLanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce HotelVlastnostPokojeLangSpec
                /// </summary>
                public virtual HotelVlastnostPokojeLangSpec[] Kids_HotelVlastnostPokojeLangSpec
			    {
			        get
			        {
			            if (ID <= 0) return new HotelVlastnostPokojeLangSpec[0];
					    return DataSource.SelectWhereArray<HotelVlastnostPokojeLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce MenuItemLangSpecs
                /// </summary>
                public virtual MenuItemLangSpec[] Kids_MenuItemsLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new MenuItemLangSpec[0];
					    return DataSource.SelectWhereArray<MenuItemLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce ProduktLangSpecs
                /// </summary>
                public virtual ProduktLangSpec[] Kids_ProduktyLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new ProduktLangSpec[0];
					    return DataSource.SelectWhereArray<ProduktLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce FulltextWord
                /// </summary>
                public virtual FulltextWord[] Kids_FulltextWord
			    {
			        get
			        {
			            if (ID <= 0) return new FulltextWord[0];
					    return DataSource.SelectWhereArray<FulltextWord, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }
                /// <summary>
                /// klíč ke tabulce KategorieLangSpecs
                /// </summary>
                public virtual KategorieLangSpec[] Kids_KategorieLangSpecs
			    {
			        get
			        {
			            if (ID <= 0) return new KategorieLangSpec[0];
					    return DataSource.SelectWhereArray<KategorieLangSpec, int>(
			                "LanguageID", ID, a => a.LanguageID);
			        }
			    }

        #endregion GENERATED

        #region Custom implementation

        /// <summary>
		/// Kontroluje, zda jsou všechny hodnoty prázdné.
        /// Generovaná metoda.
		/// </summary>
		/// <returns>true, pokud jsou všechny hodnoty prázdné.</returns>
		protected override bool IsEmptyRaw
		{
			get
			{ 
				// ID is left out, so a record that has only an ID but no text still counts as
				// empty.
				return CeskyNazev.IsEmpty() && LangCode.IsEmpty() && Nazev.IsEmpty();}
		}

        /// <summary>
        /// Vykopíruje všechny hodnoty z `this´ do daného objektu.
        /// </summary>
        /// <param name="a">Cílový objekt</param>
        public override void CopyTo(Language a)
        {   
            // Base-class data is copied first, then the four columns, ID included, so the target
            // becomes a full copy that refers to the same database row.
            CopyToEx(a);
            a.CeskyNazev = CeskyNazev;
			a.ID = ID;
			a.LangCode = LangCode;
			a.Nazev = Nazev;
        }

        /// <summary>
        /// Equality is data equality: two distinct instances with the same ID and texts compare
        /// equal.
        /// </summary>
        public override bool Equals(Language b) { return this.EqualsDataEx(b); }

        /// <summary>
        /// Porovná všechny data surových typů pro this a zadaný objekt `b´.
        /// </summary>
        /// <param name="b">Další objekt která je porovnávána s `this´</param>
        /// <returns>True, pokud this a `b´ mají stejná data</returns>
        public override bool EqualsDataEx(Language b) {
            // The base comparison runs first and can end the check before any column is compared;
            // ID is compared as a plain number and the texts through EqualsNotNull.
            if (b == null) return false;
            if (!EqualsEx(b)) return false;
            if (!CeskyNazev.EqualsNotNull(b.CeskyNazev)) return false;
			if(ID != b.ID) return false;
			if (!LangCode.EqualsNotNull(b.LangCode)) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
            return true;
        }

        /// <summary>
        /// Vrací češtinu.
        /// </summary>
        public static Language DefaultLanguage(IDataManager dataSource)
        {
            // Relies on the row with code "cz" existing. If FindByCode returns null, the next line
            // fails on the null reference before the check can run.
            Language lg = FindByCode(Language.LANG_ČESKY, dataSource);
            // The Czech row is only confirmed here, not chosen: when the settings name another
            // default language, this throws instead of returning that other language.
            if (!lg.IsDefaultLanguage) 
                throw new Exception("DefaultLanguage: Vnitřní chyba");
            return lg;
        }
        

        /// <summary>
        /// Static cache filled lazily by LanguageCodesAllowed for the data source it was read from,
        /// and never reset in this class.
        /// </summary>
        private static string[] arrCodesAllowed;
        /// <summary>
        /// Compared by reference in LanguageCodesAllowed, so a second instance of a data source
        /// over the same database still rebuilds the array.
        /// </summary>
        private static IDataManager dataSourceCodesAllowed;

        /// <summary>
        /// Vrací pole LangCode z množiny UsedLanguage.
        /// </summary>
        public static string[] LanguageCodesAllowed(IDataManager dataSource)
        {
            // The array is built once per data source: another data source builds its own, while
            // later changes to UsedLanguage through the same data source still see the first result.
            if (arrCodesAllowed == null || dataSourceCodesAllowed != dataSource) {
                // The codes come from the UsedLanguage set in the order it returns them. The field
                // and its owner are assigned in two separate steps, so readers on other threads
                // can see one without the other.
                arrCodesAllowed = UsedLanguage.Languages(dataSource).Select(a => a.LangCode).ToArray();
                dataSourceCodesAllowed = dataSource;
            }
            return arrCodesAllowed;
        }

        // Language item in db
        public static Language FindByCeskyNazev(string strCeskyNazev, IDataManager dataSource)
        {
            // Returns the first row whose CeskyNazev equals the argument, with the lambda serving
            // the in-memory path. Lookup is by the Czech display name, not by code.
            return dataSource.SelectWhereFirst<Language, string>("CeskyNazev", strCeskyNazev,
                i => i.CeskyNazev);
        }


        /// <summary>
        /// Najde záznam podle zadaného kódu jazyka.
        /// <seealso cref="Language.LANG_ANGLICKY"/>
        /// </summary>
        /// <param name="strCode">Kód jazyka</param>
        /// <param name="dataSource">Zdroj dat</param>
        /// <returns>null, pokud není nalezeno</returns>
        public static Language FindByCode(string strCode, IDataManager dataSource)
        {
            // Works with the LANG_ constants such as LANG_ANGLICKY ("en"). Whether "EN" matches
            // "en" is decided by SelectWhereFirst, not here.
            return dataSource.SelectWhereFirst<Language, string>("LangCode", strCode,
                i => i.LangCode);
        }
        
        public static void CheckMe(IDataManager dataSource)
        {
            // Indexes the existing rows by LangCode; if two rows share a code, the later one
            // replaces the earlier in the dictionary, but neither is removed.
            var hs = new SafeDictionary<string, Language>();
            foreach (var a in dataSource.SelectAll<Language>()) 
                hs[a.LangCode] = a;
            // Each row holds the native name, then the Czech name, then the code; the insert below
            // maps these to Nazev, CeskyNazev and LangCode in that order.
            object[,] arr = { 
                { "Česky", "česky", Language.LANG_ČESKY } ,
                { "Slovensky", "slovensky", Language.LANG_SLOVENSKY } ,
                { "English", "anglicky", Language.LANG_ANGLICKY } ,
                { "Deutsch", "německy", Language.LANG_NĚMECKY } ,
                { "Español", "španělsky", Language.LANG_ŠPANĚLSKY } ,
                { "Française", "francouzsky", Language.LANG_FRANCOUZSKY } ,
                { "Italiano", "italsky", Language.LANG_ITALSKY } ,
                { "Россию", "rusky", Language.LANG_RUSKY } ,
                { "Polska", "polsky", Language.LANG_POLSKY } ,
                { "Svenska", "švédsky", Language.LANG_ŠVÉDSKY } ,
                { "Norske", "norsky", Language.LANG_NORSKY } ,
                { "Suomalainen", "finsky", Language.LANG_FINSKY } ,
                { "Română", "rumunsky", Language.LANG_RUMUNSKY } ,
                { "Português", "portugalsky", Language.LANG_PORTUGALSKY } ,
                { "Български", "bulharsky", Language.LANG_BULHARSKY } ,
                { "Hrvatski", "chorvatsky", Language.LANG_CHORVATSKY } ,
                { "Danske", "dánsky", Language.LANG_DÁNSKY } ,
                { "Nederlandse", "holandsky", Language.LANG_HOLANDSKY } ,
                { "Eesti", "estonsky", Language.LANG_ESTONSKY } ,
                { "Gaeilge", "irsky", Language.LANG_IRSKY } ,
                { "עברית", "hebrejsky", Language.LANG_HEBREJSKY } ,
                { "Latvijos", "litevsky", Language.LANG_LITEVSKY } ,
                { "Magyar", "maďarsky", Language.LANG_MAĎARSKY } ,
                { "日本", "japonsky", Language.LANG_JAPONSKY } ,
                { "Ελληνικά", "řecky", Language.LANG_ŘECKY } ,
            };
            int count = arr.GetLength(0);
            for (int i = 0; i < count; i++)
            {
                string kod = arr[i, 2] as string;
                // Only codes missing from the table are inserted, so running this repeatedly adds
                // nothing new and never overwrites names already in the database.
                if (hs.ContainsKey(kod)) continue;

                // Built through the object initializer, so each value passes through its property
                // setter and its 50-character length check before the insert.
                Language zaznam = new Language(dataSource) { 
                    Nazev = arr[i, 0] as string, 
                    CeskyNazev = arr[i, 1] as string, 
                    LangCode = arr[i, 2] as string };
                // Each insert runs on its own as the loop reaches it; a failure part-way through
                // leaves the earlier languages already inserted.
                zaznam.Insert();
            }
        }

        /// <summary>
        /// Vrací kód jazyka jako tvrdý typ.
        /// </summary>
        public Language.ELanguageCode LanguageCode
        {
            get
            {
                // The match is exact and case-sensitive against the lowercase constants, unlike
                // Culture and the Czech-name properties, which upper-case LangCode first. For
                // example, "cz" gives Česky, but "CZ" falls through and throws.
                switch (LangCode)
                {
                    case LANG_ANGLICKY: return ELanguageCode.Anglicky;
                    case LANG_BULHARSKY: return ELanguageCode.Bulharsky;
                    case LANG_CHORVATSKY: return ELanguageCode.Chorvatsky;
                    case LANG_ČESKY: return ELanguageCode.Česky;
                    case LANG_DÁNSKY: return ELanguageCode.Dánsky;
                    case LANG_ESTONSKY: return ELanguageCode.Estonsky;
                    case LANG_FINSKY: return ELanguageCode.Finsky;
                    case LANG_FRANCOUZSKY: return ELanguageCode.Francouzsky;
                    case LANG_HEBREJSKY: return ELanguageCode.Hebrejsky;
                    case LANG_HOLANDSKY: return ELanguageCode.Holandsky;
                    case LANG_IRSKY: return ELanguageCode.Irsky;
                    case LANG_ITALSKY: return ELanguageCode.Italsky;
                    case LANG_JAPONSKY: return ELanguageCode.Japonsky;
                    case LANG_LITEVSKY: return ELanguageCode.Litevsky;
                    case LANG_MAĎARSKY: return ELanguageCode.Maďarsky;
                    case LANG_NĚMECKY: return ELanguageCode.Německy;
                    case LANG_NORSKY: return ELanguageCode.Norsky;
                    case LANG_POLSKY: return ELanguageCode.Polsky;
                    case LANG_PORTUGALSKY: return ELanguageCode.Portugalsky;
                    case LANG_RUMUNSKY: return ELanguageCode.Rumunsky;
                    case LANG_RUSKY: return ELanguageCode.Rusky;
                    case LANG_ŘECKY: return ELanguageCode.Řecky;
                    case LANG_SLOVENSKY: return ELanguageCode.Slovensky;
                    case LANG_ŠPANĚLSKY: return ELanguageCode.Španělsky;
                    case LANG_ŠVÉDSKY: return ELanguageCode.Švédsky;
                }   // switch
                // Any code without a case, including null-free but unknown values such as "uk",
                // ends here, so callers must be ready for this exception whenever a language
                // outside the enum is stored.
                throw new NotImplementedException("Neimplementovaný langcode: " + LangCode);
            }
        }

        /// <summary>
        /// Vrací Href kód jazyka ve formátu 'cs','sk','de','hu','en','pl','ru','es'. 
        /// </summary>
        public virtual string HRefLangCode
        {
            get { 
                // LangCode is lowered first, so "CZ" and "cz" both become "cz" and map to "cs".
                // Every other code is returned lowercased as is, so "DE" gives "de". A null
                // LangCode throws here.
                string strCode = LangCode.ToLower();
                switch (strCode)
                {
                    // Czech is the one code whose stored value differs from the link code, so it
                    // is the only explicit case.
                    case Language.LANG_ČESKY : return "cs";
                    default: return strCode;
                }
            }
        }

        /// <summary>
        /// Vrací kód jazyka ve formátu jazyka Iso639_1.
        /// </summary>
        public FentaNex.Sys.Globalization.Languages.Iso639_1 CodeISO639_1
        {
            get { 
                // Parses the link code rather than LangCode, so Czech is looked up as "cs"; codes
                // the parser does not know are handled by Iso639_1ToEnum.
                return HRefLangCode.Iso639_1ToEnum(); 
        }
        }

        /// <summary>
        /// Vrací Culture odpovídající danému jazyku. Pokud má LangCode jinou hodnotu, vrací chybu. 
        /// </summary>
        /// <exception cref="Exception"/>
        public virtual System.Globalization.CultureInfo Culture
        {
            get
            {
                // The culture is chosen on first read and kept on the instance; changing LangCode
                // afterwards does not change the cached value.
                if (culture == null)
                    switch (LangCode.ToUpper())
                    {
                        case "CZ": culture = FentaNex.Sys.Globalization.Culture.csCZ; break;
                        case "SK": culture = FentaNex.Sys.Globalization.Culture.skSK; break;
                        case "DE": culture = FentaNex.Sys.Globalization.Culture.deDE; break;
                        case "HU": culture = FentaNex.Sys.Globalization.Culture.huHU; break;
                        case "EN": culture = FentaNex.Sys.Globalization.Culture.enUS; break;
                        case "RU": culture = FentaNex.Sys.Globalization.Culture.ruRU; break;
                        case "ES": culture = FentaNex.Sys.Globalization.Culture.esES; break;
                        // Only seven codes have a culture (CZ, SK, DE, HU, EN, RU, ES); any other
                        // language throws on first access, for example "pl" or "fr".
                        default: throw new Exception("Internal error: Undefined culture for " + LangCode);
                    }
                return culture;
            }
        }
        /// <summary>
        /// Holds the culture cached by the Culture getter; it stays null until the first successful
        /// read.
        /// </summary>
        private System.Globalization.CultureInfo culture = null;

        /// <summary>
        /// Vrací format provider odpovídající danému jazyku. Pokud má LangCode jinou hodnotu, vrací chybu.
        /// </summary>
        /// <exception cref="Exception"/>
        public System.IFormatProvider FormatProvider
        {
            get
            {
                // The same seven-code table as Culture, with a separate cache, so both must be
                // extended together when a language is added.
                if (provider == null)
                    switch(LangCode.ToUpper())
                    {
                        case "CZ": provider = FentaNex.Sys.Globalization.Culture.csCZ; break;
                        case "SK": provider = FentaNex.Sys.Globalization.Culture.skSK; break;
                        case "DE": provider = FentaNex.Sys.Globalization.Culture.deDE; break;
                        case "HU": provider = FentaNex.Sys.Globalization.Culture.huHU; break;
                        case "EN": provider = FentaNex.Sys.Globalization.Culture.enUS; break;
                        case "RU": provider = FentaNex.Sys.Globalization.Culture.ruRU; break;
                        case "ES": provider = FentaNex.Sys.Globalization.Culture.esES; break;
                        default: throw new Exception("Internal error: Undefined provider for " + LangCode);
                    }
                return provider;
            }
        }
        /// <summary>
        /// Holds the provider cached by the FormatProvider getter; it is set only when LangCode is
        /// one of the seven mapped codes.
        /// </summary>
        private System.IFormatProvider provider = null;


        /// <summary>
        /// Vrací výchozí měnu pro daný jazyk.
        /// </summary>
        public Currency DefaultCurrency
        {
            get
            {
                if (defCurrency == null)
                {
                    // The currency is resolved once per instance through the data source and then
                    // reused.
                    switch (LangCode.ToUpper())
                    {
                        case "CZ": 
                            defCurrency = Currency.FindByCode("CZK", DataSource); 
                            break;
                        case "EN":
                            // English picks CZK only when IndexOf finds the marker text at a
                            // position greater than zero in the site URL; otherwise it uses EUR,
                            // like the other EUR languages.
                            if(DataSource.Status.WebURL_WithProtocol.IndexOf("sample-store.example") > 0)
                                defCurrency = Currency.FindByCode("CZK", DataSource);
                            else defCurrency = Currency.FindByCode("EUR", DataSource);
                            break;
                        case "SK": 
                        case "DE": 
                        case "RU":
                        // AT shares the EUR branch with SK, DE and RU, although no LANG_ constant
                        // or enum member exists for it.
                        case "AT":   // rakouská němčina 
                            defCurrency = Currency.FindByCode("EUR", DataSource); 
                            break;
                        case "HU": 
                            defCurrency = Currency.FindByCode("HUF", DataSource); 
                            break;
                    }
                    // Reached when no case matches, for example "pl", or when the currency lookup
                    // returns nothing. Because the cache stays null, every later read tries again
                    // and throws again.
                    if (defCurrency == null) throw new Exception("Data error: undefined currency for language + " + Nazev);
                }
                return defCurrency;
            }
        }
        private Currency defCurrency = null;

        /// <summary>
        /// Vrací true,pokud je daný objekt aktuálně nastaven.
        /// </summary>
        public virtual bool IsCurrentLanguage 
        {
            // Compares IDs, not codes, so an unsaved copy with ID 0 is never the current language
            // unless the status also reports ID 0.
            get { return ID == DataSource.Status.CurrentLanguage.ID; }
        }

        /// <summary>
        /// Vrací true, pokud je daný objekt výchozím jazykem eshopu.
        /// </summary>
        public virtual bool IsDefaultLanguage
        {
            get
            {
                // The answer is computed once per instance; later changes to the settings or to
                // LangCode do not affect an instance that has already been asked.
                if (bDefaultLanguageChecked) return bIsDefaultLanguage;

                var nse = DataSource.Status.Nastaveni;
                // A DefaultLanguageID set in the settings wins. Only when it is 0 does the check
                // fall back to comparing LangCode with "cz", ignoring case.
                if (nse.DefaultLanguageID != 0) bIsDefaultLanguage = (nse.DefaultLanguageID == ID);
                else bIsDefaultLanguage = Text.EqualNoCase(LangCode, LANG_ČESKY);        // Fallback kvůli nekompletním databázím

                // Marked as checked only after the result is stored, so an exception while reading
                // the settings leaves the next call to try again.
                bDefaultLanguageChecked = true;
                return bIsDefaultLanguage;
            }
        }
        bool bIsDefaultLanguage = false;
        bool bDefaultLanguageChecked = false;



        public string Název_Česká
        {
            get
            {
                // Fixed Czech forms exist for eight codes; "UK" has a case here although no LANG_
                // constant defines it. Upper-casing makes "cz" and "CZ" both match, and a null
                // LangCode throws.
                switch (LangCode.ToUpper())
                {
                    case "CZ":
                        return "Česká";
                    case "SK":
                        return "Slovenská";
                    case "DE":
                        return "Německá";
                    case "HU":
                        return "Maďarská";
                    case "EN":
                        return "Anglická";
                    case "RU":
                        return "Ruská";
                    case "PL":
                        return "Polská";
                    case "UK":
                        return "Ukrajinská";
                    // Any other code falls back to the stored Czech name unchanged, so these three
                    // properties return the same text for such languages.
                    default:
                        return CeskyNazev;
                }
            }
        }

        public string Název_České
        {
            get
            {
                switch (LangCode.ToUpper())
                {
                    case "CZ":
                        return "České";
                    case "SK":
                        return "Slovenské";
                    case "DE":
                        return "Německé";
                    case "HU":
                        return "Maďarské";
                    case "EN":
                        return "Anglické";
                    case "RU":
                        return "Ruské";
                    case "PL":
                        return "Polské";
                    case "UK":
                        return "Ukrajinské";
                    default:
                        return CeskyNazev;
                }
            }
        }

        public string Název_Českou
        {
            get
            {
                switch (LangCode.ToUpper())
                {
                    case "CZ":
                        return "Českou";
                    case "SK":
                        return "Slovenskou";
                    case "DE":
                        return "Německou";
                    case "HU":
                        return "Maďarskou";
                    case "EN":
                        return "Anglickou";
                    case "RU":
                        return "Ruskou";
                    case "PL":
                        return "Polskou";
                    case "UK":
                        return "Ukrajinskou";
                    default:
                        return CeskyNazev;
                }
            }
        }
        /// <summary>
        /// Vrací true, pokud je uživateli dovoleno pracovat s daným jazykem. 
        /// Pro nezarealizované cizí jazyky jen výchozí jazyk.
        /// </summary>
        public virtual bool IsAllowed
        {
            get 
            {
                // When multilingual versions are not enabled, only the default language is
                // allowed, whatever UsedLanguage contains.
                if ( ! DataSource.Status.Modules.MaCizojazycneVerze) 
                    return IsDefaultLanguage;

                // With the module enabled, the decision goes entirely to UsedLanguage, so the
                // default language is not automatically allowed here.
                return UsedLanguage.IsAllowed(this);
            }
        }

        #region Language constants
        /// <summary>"Languages"</summary>
        public const string TABLE_NAME = "Languages";

		/// <summary>"cz"</summary>
        public const string LANG_ČESKY = "cz";
		/// <summary>"sk"</summary>
        public const string LANG_SLOVENSKY = "sk";
		/// <summary>"en"</summary>
        public const string LANG_ANGLICKY = "en";
		/// <summary>"de"</summary>
        public const string LANG_NĚMECKY = "de";
		/// <summary>"es"</summary>
        public const string LANG_ŠPANĚLSKY = "es";
		/// <summary>"fr"</summary>
        public const string LANG_FRANCOUZSKY = "fr";
		/// <summary>"it"</summary>
        public const string LANG_ITALSKY = "it";
		/// <summary>"ru"</summary>
        public const string LANG_RUSKY = "ru";
		/// <summary>"pl"</summary>
        public const string LANG_POLSKY = "pl";
		/// <summary>"sv"</summary>
        public const string LANG_ŠVÉDSKY = "sv";
		/// <summary>"no"</summary>
        public const string LANG_NORSKY = "no";
		/// <summary>"fi"</summary>
        public const string LANG_FINSKY = "fi";
		/// <summary>"ro"</summary>
        public const string LANG_RUMUNSKY = "ro";
		/// <summary>"pt"</summary>
        public const string LANG_PORTUGALSKY = "pt";
		/// <summary>"bg"</summary>
        public const string LANG_BULHARSKY = "bg";
		/// <summary>"hr"</summary>
        public const string LANG_CHORVATSKY = "hr";
		/// <summary>"da"</summary>
        public const string LANG_DÁNSKY = "da";
		/// <summary>"nl"</summary>
        public const string LANG_HOLANDSKY = "nl";
		/// <summary>"et"</summary>
        public const string LANG_ESTONSKY = "et";
		/// <summary>"ga"</summary>
        public const string LANG_IRSKY = "ga";
		/// <summary>"he"</summary>
        public const string LANG_HEBREJSKY = "he";
		/// <summary>"lv"</summary>
        public const string LANG_LITEVSKY = "lv";
		/// <summary>"hu"</summary>
        public const string LANG_MAĎARSKY = "hu";
		/// <summary>"ja"</summary>
        public const string LANG_JAPONSKY = "ja";
		/// <summary>"el"</summary>
        public const string LANG_ŘECKY = "el";
    #endregion  Language constants
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="dataSource">Zdroj dat</param>
        public Language(IDataManager dataSource)
            : base(dataSource)
        {
        }

        /// <summary>
        /// Vrací název s předponou kódu jazyka.
        /// </summary>
        public string GetUpdatedNazev(string strNazev) { return LangCode.ToUpper()+" - "+strNazev; }

        /// <summary>
        /// Vrací true, pokud existuje právo k modifikaci daného objektu.
        /// </summary>
        /// <returns></returns>
        public override bool CanWrite()
        {
            // A missing user group counts as no right: the null-conditional access yields null and
            // the ?? turns it into false.
            return DataSource.Status.CurrentUserGroup?.IsAdmin ?? false;
        }

        #region custom implementation

        /// <summary>
        /// Converts the specified value to string using the format of this language;
        /// other languages than czech, german and english use the english format.
        /// </summary>
        /// <param name="obj">Value to convert.</param>
        public string ConvertToString(object obj)
        {
            // Null input returns null rather than an empty string, so callers can tell a missing
            // value from an empty one.
            if (obj == null) return null;

            // This switch is case-sensitive on the lowercase constants. For example, "cz" formats
            // with csCZ, but "CZ" or "sk" fall through to the English format below.
            switch (LangCode) 
            {
                case LANG_ČESKY: return Convert.ToString(obj, FentaNex.Sys.Globalization.Culture.csCZ);
                case LANG_NĚMECKY: return Convert.ToString(obj, FentaNex.Sys.Globalization.Culture.deDE);
                case LANG_ANGLICKY: return Convert.ToString(obj, FentaNex.Sys.Globalization.Culture.enUS);
            }

            // Fallback for every code without its own case, so a Slovak or Polish record formats
            // numbers and dates the same way as English.
            return Convert.ToString(obj, FentaNex.Sys.Globalization.Culture.enUS);
        }

        #endregion custom implementation
        #endregion
    }
}
