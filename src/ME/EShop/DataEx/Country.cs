/*
 * Maps one row of the Countries table to an object and back. ReadFrom fills the properties from a
 * SqlDataReader, SaveToDict writes them out as column/value pairs, and SetValue and SetImportValue
 * set one column by name from a raw or an exported value. The reference properties and the Kids_
 * arrays query the data source again on every read, using the stored IDs. Static helpers find
 * countries by code or Czech name and collect the currencies assigned to countries. CheckMe
 * inserts any country from a fixed list whose code is missing.
 */
namespace ME.EShop.DataEx
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Web;
	using System.Data;
	using System.Data.SqlTypes;
	using System.Data.SqlClient;
	using FentaNex.Sys;
	using FentaNex.Text;
	using FentaNex.Collections;
	using FentaNex.Collections.Generic;
	using FentaNex.Data.Sql;
	using ME.EShop.Common;
	using Alvivel.Interfaces.Cms.DataEx;



	public class Country : BaseDataObjectEx<Country>, ICountry
	{
		// Konstanty
		public const string TABLE_NAME = "Countries";
		/// <summary>
		/// Column order matches the order in which SqlToTextBuilder appends values, so the two must
		/// change together.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CeskyNazev;Code;CurrencyID;ID;LanguageID;MenaProEshopID;Nazev";
		/// <summary>
		/// Limits passed to Utils__.CheckLength by the three string setters; the integer IDs have
		/// no such check.
		/// </summary>
		public const int CeskyNazev_MaxLength = 250;
		public const int Code_MaxLength = 50;
		public const int Nazev_MaxLength = 50;



		// Konstruktor
		public Country(IDataManager dataSource)
		: base(dataSource)
		{
		}





		// Vlastnosti
		protected string _strCeskyNazev;
		protected string _strCode;
		protected string _strNazev;




		// DBManager
		public override string DBTableName
		{
			get
			{
				return TABLE_NAME;
			}
		}

		/// <summary>
		/// Columns are read by name, so query column order does not matter; every value goes
		/// through the property setters, so the length checks run here too, and ReadFromFinish is
		/// called only after all seven fields are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			CeskyNazev = rd.GetString("CeskyNazev");
			Code = rd.GetString("Code");
			CurrencyID = rd.GetInt32("CurrencyID");
			ID = rd.GetInt32("ID");
			LanguageID = rd.GetInt32("LanguageID");
			MenaProEshopID = rd.GetInt32("MenaProEshopID");
			Nazev = rd.GetString("Nazev");
			ReadFromFinish();
		}

		/// <summary>
		/// A name that matches no case is ignored. Strings use "as string", so a non-string value
		/// becomes null rather than being converted; integers go through ToIntOrDefault with 0 as
		/// the default.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CeskyNazev": CeskyNazev = (objValue as string); break;
				case "Code": Code = (objValue as string); break;
				case "CurrencyID": CurrencyID = objValue.ToIntOrDefault(0); break;
				case "ID": ID = objValue.ToIntOrDefault(0); break;
				case "LanguageID": LanguageID = objValue.ToIntOrDefault(0); break;
				case "MenaProEshopID": MenaProEshopID = objValue.ToIntOrDefault(0); break;
				case "Nazev": Nazev = (objValue as string); break;
			}
		}


		/// <summary>
		/// The three foreign keys pass through NullifyZero(true), while strings are stored as they
		/// are; ID is added only when bSaveID is set, otherwise the dictionary gets six entries.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CeskyNazev"] = CeskyNazev;
			dict["Code"] = Code;
			dict["CurrencyID"] = CurrencyID.NullifyZero(true);
			dict["LanguageID"] = LanguageID.NullifyZero(true);
			dict["MenaProEshopID"] = MenaProEshopID.NullifyZero(true);
			dict["Nazev"] = Nazev;
			if (bSaveID)
				dict["ID"] = ID;
		}

		/// <summary>
		/// Uses the reader's object indexer and leaves null handling to the Utils helpers.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddString(rd["CeskyNazev"], sb);
			Utils.AddString(rd["Code"], sb);
			Utils.AddInt(rd["CurrencyID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["LanguageID"], sb);
			Utils.AddInt(rd["MenaProEshopID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}
		/// <summary>
		/// Counterpart of SqlToTextBuilder: strings go through Utils.ToStringFromExport, integers
		/// through ToIntOrDefault(0).
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CeskyNazev": CeskyNazev = Utils.ToStringFromExport(strValue); break;
				case "Code": Code = Utils.ToStringFromExport(strValue); break;
				case "CurrencyID": CurrencyID = strValue.ToIntOrDefault(0); break;
				case "ID": ID = strValue.ToIntOrDefault(0); break;
				case "LanguageID": LanguageID = strValue.ToIntOrDefault(0); break;
				case "MenaProEshopID": MenaProEshopID = strValue.ToIntOrDefault(0); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
			}
		}
		public override string[] DataMemberNames
		{
			get
			{
				return DATA_MEMBER_NAMES;
			}
		}
		/// <summary>
		/// Includes ID, which SaveToDict writes only when bSaveID is true.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = {"CeskyNazev", "Code", "CurrencyID", "ID", "LanguageID", "MenaProEshopID", "Nazev"};

		// Vlastnosti
		public virtual string CeskyNazev
		{
			get { return _strCeskyNazev; }
			// The length is checked before the field is assigned, against a limit of 250
			// characters.
			set
			{
				Utils__.CheckLength(value, "CeskyNazev", CeskyNazev_MaxLength);
				_strCeskyNazev = value;
			}
		}



		public virtual string Code
		{
			get { return _strCode; }
			set
			{
				Utils__.CheckLength(value, "Code", Code_MaxLength);
				_strCode = value;
			}
		}



		/// <summary>
		/// 0 stands for no currency, because the Currency setter stores 0 when given null.
		/// </summary>
		public virtual int CurrencyID { get; set;
		}



		public virtual int LanguageID { get; set;
		}



		/// <summary>
		/// A second currency reference with its own column, read through MenaProEshop and collected
		/// by MenyEshopu.
		/// </summary>
		public virtual int MenaProEshopID { get; set;
		}



		public virtual string Nazev
		{
			get { return _strNazev; }
			set
			{
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}


		// Odkazy

		public virtual Currency Currency
		{
			// Nothing is cached, so each read is a new SelectByID lookup with the current
			// CurrencyID.
			get { return DataSource.SelectByID<Currency>(CurrencyID); }
			set { CurrencyID = value?.ID ?? 0; }
		}


		public virtual Language Language
		{
			get { return DataSource.SelectByID<Language>(LanguageID); }
			set { LanguageID = value?.ID ?? 0; }
		}


		public virtual Currency MenaProEshop
		{
			get { return DataSource.SelectByID<Currency>(MenaProEshopID); }
			set { MenaProEshopID = value?.ID ?? 0; }
		}





		// Kids

		public virtual TypDopravyCountry[] Kids_TypDopravyCountry
		{
			// Children are queried only for a saved row with ID > 0; a new object with ID 0 gets
			// an empty array without touching the data source.
			get { return ID > 0 ? DataSource.SelectWhereArray<TypDopravyCountry,int>("CountryID", ID, am => am.CountryID) : new TypDopravyCountry[0]; }
		}
		public virtual CKDestinaceCountry[] Kids_CKDestinaceCountries
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<CKDestinaceCountry,int>("CountryID", ID, am => am.CountryID) : new CKDestinaceCountry[0]; }
		}
		public virtual TypPlatbyCountry[] Kids_TypPlatbyCountry
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<TypPlatbyCountry,int>("CountryID", ID, am => am.CountryID) : new TypPlatbyCountry[0]; }
		}
		public virtual Objednavka[] Kids_Objednavky
		{
			// Objednavka.CountryID is nullable, hence the int? type argument.
			get { return ID > 0 ? DataSource.SelectWhereArray<Objednavka,int?>("CountryID", ID, am => am.CountryID) : new Objednavka[0]; }
		}
		public virtual Adresa[] Kids_Adresy
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<Adresa,int>("CountryID", ID, am => am.CountryID) : new Adresa[0]; }
		}
		public virtual UsedCountry[] Kids_UsedCountries
		{
			get { return ID > 0 ? DataSource.SelectWhereArray<UsedCountry,int>("CountryID", ID, am => am.CountryID) : new UsedCountry[0]; }
		}
		public virtual NastaveniEshop[] Kids_NastaveniEshop
		{
			// Matches on DefaultCountryID rather than CountryID.
			get { return ID > 0 ? DataSource.SelectWhereArray<NastaveniEshop,int>("DefaultCountryID", ID, am => am.DefaultCountryID) : new NastaveniEshop[0]; }
		}


		// Kontrola prázdnoty
		protected override bool IsEmptyRaw
		{
			get
			{
				// ID is left out, so a row with only an ID set still counts as empty.
				return
					CeskyNazev.IsEmpty()
					&& Code.IsEmpty()
					&& CurrencyID.IsEmpty()
					&& LanguageID.IsEmpty()
					&& MenaProEshopID.IsEmpty()
					&& Nazev.IsEmpty()
				;
			}
		}


		/// <summary>
		/// CopyToEx runs first, then each field is overwritten, ID included.
		/// </summary>
		public override void CopyTo(Country a)
		{
			CopyToEx(a);
			a.CeskyNazev = CeskyNazev;
			a.Code = Code;
			a.CurrencyID = CurrencyID;
			a.ID = ID;
			a.LanguageID = LanguageID;
			a.MenaProEshopID = MenaProEshopID;
			a.Nazev = Nazev;
		}


		// Porovnání
		public override bool Equals(Country b) { return EqualsDataEx(b); }
		/// <summary>
		/// EqualsEx is checked first, then each field in turn; the first difference returns false.
		/// </summary>
		public override bool EqualsDataEx(Country b)
		{
			if (b == null)
				return false;

			if (!EqualsEx(b))
				return false;
			if (!CeskyNazev.EqualsNotNull(b.CeskyNazev))
				return false;
			if (!Code.EqualsNotNull(b.Code))
				return false;
			if (CurrencyID != b.CurrencyID)
				return false;
			if (ID != b.ID)
				return false;
			if (LanguageID != b.LanguageID)
				return false;
			if (MenaProEshopID != b.MenaProEshopID)
				return false;
			if (!Nazev.EqualsNotNull(b.Nazev))
				return false;
			return true;
		}

		public const string Code_CeskaRepublika = "CZ";
		public const string Code_Slovensko = "SK";

		/// <summary>
		/// Case-sensitive, unlike IsCZ, so a Code of "cz" makes IsCZ true but IsCzechRepublic
		/// false.
		/// </summary>
		public bool IsCzechRepublic() { return Code == Code_CeskaRepublika; }
		public bool IsSlovakia() { return Code == Code_Slovensko; }

		public string Get_ISO_3166_A2() { return ISO_3166_A2; }
		public string ISO_3166_A2
		{
			get
			{
				// Only CZ and SK are mapped; any other code, such as "DE", throws
				// NotImplementedException.
				switch (Code)
				{
					case Code_CeskaRepublika: return Code_CeskaRepublika;
					case Code_Slovensko: return Code_Slovensko;
					default: throw(new NotImplementedException());
				}
			}
		}



		// Metody
		public static Country FindByCode(string strCode, IDataManager dataSource)
		{ return dataSource.SelectWhereFirst<Country,string>("Code", strCode, am => am.Code); }
		/// <summary>
		/// Returns the first match only.
		/// </summary>
		public static Country FindByCeskyNazev(string strNazev, IDataManager dataSource)
		{ return dataSource.SelectWhereFirst<Country, string>("CeskyNazev", strNazev, am => am.CeskyNazev); }



		public static Country CZ(IDataManager dataSource)
		{
			return FindByCode(Code_CeskaRepublika, dataSource);
		}

		/// <summary>
		/// Reads MenaProEshop for every country, one lookup each, and adds non-null results to a
		/// Mnozina keyed by a =&gt; a.ID.
		/// </summary>
		public static IEnumerable<Currency> MenyEshopu(IDataManager dataSource)
		{
			var eshopy = new Mnozina<Currency>(a => a.ID);

			foreach(var b in dataSource.SelectAll<Country>())
			{
				Currency Mena = b.MenaProEshop;
				if (Mena != null)
					eshopy.Add(Mena);
			}

			// Happens when there are no countries or none has a currency that resolves, so the
			// result holds Status.DefaultCurrency.
			if (eshopy.Count == 0)
				eshopy.Add(dataSource.Status.DefaultCurrency);

			return eshopy;
		}


		public bool IsCZ { get { return Code.EqualsNoCase(Code_CeskaRepublika); }}

		/// <summary>
		/// The getter returns "" when no currency resolves; the setter looks the currency up by
		/// code, and a failed lookup stores 0 through the MenaProEshop setter.
		/// </summary>
		public string MenaProEshopCode
		{
			get
			{
				Currency Mena = MenaProEshop;
				return Mena == null ? "" : Mena.Code;
			}
			set
			{
				MenaProEshop = Currency.FindByCode(value, DataSource);
			}
		}

		public override string NazevDoComba
		{
			get
			{
				return CeskyNazev;
			}
		}

		/// <summary>
		/// Currencies and languages are checked first because the loop below looks both up by code
		/// and throws if either is missing.
		/// </summary>
		public static void CheckMe(IDataManager dataSource)
		{
			//Nejdřív poctivě zkontrolujeme mena a jazyky.
			dataSource.Status.CheckCurrencies();
			dataSource.Status.CheckLanguages();

			//A Teď country.
			var countries = new SafeDictionary<string, Country>();

			// Keyed by Code; if two rows share a code, the later one is kept, which only matters
			// for the skip test below.
			foreach(var country in dataSource.SelectAll<Country>())
				countries[country.Code] = country;

			// Columns per row: Czech name, native name, country code, language code, currency
			// code.
			var countryData = new string[,] {
				{ "Česká republika", "Česká republika", "CZ", "cz", "CZK" },
				{ "Slovensko", "Slovensko", "SK", "sk", "EUR" },
				{ "Německo", "Deutschland", "DE", "de", "EUR" },
				{ "Rakousko", "Österreich", "AT", "de", "EUR" },
				{ "Polsko", "Polska", "PL", "pl", "PLN" },
				{ "Maďarsko", "Magyarország", "HU", "hu", "HUF" },
				{ "Francie", "France", "FR", "fr", "EUR" },
				{ "Velká Británie", "United Kingdom", "GB", "en", "GBP" },
				{ "USA", "United States", "US", "en", "USD" },
				{ "Chorvatsko", "Hrvatska", "HR", "hr", "HRK" },
				{ "Holandsko", "Nederland", "NL", "nl", "EUR" },
				{ "Itálie", "Italia", "IT", "it", "EUR" },
			};

			// Row count of the table, 12 here.
			int typPlatbyCount = countryData.GetLength(0);

			// procházím postupně data, který chci mít v tabulce a přidám je, pokud tam nejsou
			for (int i = 0; i < typPlatbyCount; i++)
			{
				string strCode = countryData[i, 2];
				// Matching is by code only, so existing rows are never updated, only missing ones
				// added.
				if (countries.ContainsKey(strCode))
					continue;

				Country country = new Country(dataSource);
				country.CeskyNazev = countryData[i, 0];
				country.Nazev = countryData[i, 1];
				country.Code = strCode;

				string strLanguageCode = countryData[i, 3];
				Language language = Language.FindByCode(strLanguageCode, dataSource);
				// Throwing here leaves earlier countries in the loop already inserted, while this
				// one and later ones are not.
				if (language == null)
					throw (new Exception("Nenalezen language pro kód " + strLanguageCode));
				country.LanguageID = language.ID;

				string strCurrencyCode = countryData[i, 4];
				Currency currency = Currency.FindByCode(strCurrencyCode, dataSource);
				if (currency == null)
					throw (new Exception("Nenalezena currency pro kód " + strCurrencyCode));
				country.CurrencyID = currency.ID;

				// Inserted one by one, each as soon as its language and currency are resolved.
				country.Insert();
			}
		}
	}
}
