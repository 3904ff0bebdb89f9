/*
 * Maps one row of the Currencies table to an object and turns amounts into rounded values and
 * display strings for that currency. ReadFrom, SetValue, SetImportValue, SaveToDict and
 * SqlToTextBuilder move the same fourteen columns between a SqlDataReader, loose values, export
 * text and a dictionary, in one alphabetical order shared with SqlToTextBuilderHeader and
 * DATA_MEMBER_NAMES. Static helpers look currencies up by upper-cased code and seed a fixed list
 * of codes. Formatting takes decimal places from DataSource.Status.CurrentCurrency, while the
 * symbol comes from this instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
//
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Sys.Globalization.Currency;
using FentaNex.Text;
using ME.EShop.Common;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Persistent currency record bound to an IDataManager (DataSource), which every lookup, child
	/// list and Insert or UpdateSmart call goes through.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("Měna {Code}")]
	public class Currency : BaseDataObjectEx<Currency>
	{

	#region Init
		public const string TABLE_NAME = "Currencies";

		public const string CODE_CZK = "CZK";
		public const string CODE_EUR = "EUR";

		public override string DBTableName
		{
			get { return TABLE_NAME; }
		}

		/// <summary>
		/// Column names joined by semicolons, in the same order as SqlToTextBuilder writes values;
		/// a column added to one must be added to the other at the same position.
		/// </summary>
		public const string SqlToTextBuilderHeader = "Code;DefaultDphID;ID;KlientPocetDesetinnychMistCenaBezDPH;KlientPocetDesetinnychMistCenaSDPH;KlientPocetDesetinnychMistDPH;KurzKHlavniMene;Nazev;PocetDesetinnychMist;PocetDesetinnychMistCenaBezDPH;PocetDesetinnychMistCenaSDPH;PocetDesetinnychMistDPH;Symbol;SymbolJeZaCenou";
		public const int Code_MaxLength = 50;
		public const int Nazev_MaxLength = 150;
		public const int Symbol_MaxLength = 20;

		/// <summary>
		/// Reads each column by name, so column order in the query does not matter, then calls
		/// ReadFromFinish last, once all properties are set. The string setters run their length
		/// checks here too.
		/// </summary>
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			Code					= rd.GetString("Code");
			DefaultDphID			= rd.GetInt32("DefaultDphID");
			ID						= rd.GetInt32("ID");
			KlientPocetDesetinnychMistCenaBezDPH			= rd.GetInt32("KlientPocetDesetinnychMistCenaBezDPH");
			KlientPocetDesetinnychMistCenaSDPH			= rd.GetInt32("KlientPocetDesetinnychMistCenaSDPH");
			KlientPocetDesetinnychMistDPH			= rd.GetInt32("KlientPocetDesetinnychMistDPH");
			KurzKHlavniMene			= rd.GetDecimal("KurzKHlavniMene");
			Nazev					= rd.GetString("Nazev");
			PocetDesetinnychMist	= rd.GetInt32("PocetDesetinnychMist");
			PocetDesetinnychMistCenaBezDPH			= rd.GetInt32("PocetDesetinnychMistCenaBezDPH");
			PocetDesetinnychMistCenaSDPH			= rd.GetInt32("PocetDesetinnychMistCenaSDPH");
			PocetDesetinnychMistDPH	= rd.GetInt32("PocetDesetinnychMistDPH");
			Symbol					= rd.GetString("Symbol");
			SymbolJeZaCenou			= rd.GetBool("SymbolJeZaCenou");
			
			ReadFromFinish();
		}

		/// <summary>
		/// Sets one property from a loose value by column name; names not listed are ignored
		/// without error. The decimal rate is parsed with the enUS culture, unlike SetImportValue.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "Code": Code = objValue as string; break;
				case "DefaultDphID": DefaultDphID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "KlientPocetDesetinnychMistCenaBezDPH": KlientPocetDesetinnychMistCenaBezDPH = objValue.ToIntOrDefault(); break;
				case "KlientPocetDesetinnychMistCenaSDPH": KlientPocetDesetinnychMistCenaSDPH = objValue.ToIntOrDefault(); break;
				case "KlientPocetDesetinnychMistDPH": KlientPocetDesetinnychMistDPH = objValue.ToIntOrDefault(); break;
				case "KurzKHlavniMene": KurzKHlavniMene = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "Nazev": Nazev = objValue as string; break;
				case "PocetDesetinnychMist": PocetDesetinnychMist = objValue.ToIntOrDefault(); break;
				case "PocetDesetinnychMistCenaBezDPH": PocetDesetinnychMistCenaBezDPH = objValue.ToIntOrDefault(); break;
				case "PocetDesetinnychMistCenaSDPH": PocetDesetinnychMistCenaSDPH = objValue.ToIntOrDefault(); break;
				case "PocetDesetinnychMistDPH": PocetDesetinnychMistDPH = objValue.ToIntOrDefault(); break;
				case "Symbol": Symbol = objValue as string; break;
				case "SymbolJeZaCenou": SymbolJeZaCenou = objValue.ToBoolOrDefault(false); break;
			}
		}

		/// <summary>
		/// Fills a dictionary keyed by column name. DefaultDphID alone goes through NullifyZero,
		/// and ID is written only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Code"] = Code;
			dict["DefaultDphID"] = DefaultDphID.NullifyZero(true);
			dict["KlientPocetDesetinnychMistCenaBezDPH"] = KlientPocetDesetinnychMistCenaBezDPH;
			dict["KlientPocetDesetinnychMistCenaSDPH"] = KlientPocetDesetinnychMistCenaSDPH;
			dict["KlientPocetDesetinnychMistDPH"] = KlientPocetDesetinnychMistDPH;
			dict["KurzKHlavniMene"] = KurzKHlavniMene;
			dict["Nazev"] = Nazev;
			dict["PocetDesetinnychMist"] = PocetDesetinnychMist;
			dict["PocetDesetinnychMistCenaBezDPH"] = PocetDesetinnychMistCenaBezDPH;
			dict["PocetDesetinnychMistCenaSDPH"] = PocetDesetinnychMistCenaSDPH;
			dict["PocetDesetinnychMistDPH"] = PocetDesetinnychMistDPH;
			dict["Symbol"] = Symbol;
			dict["SymbolJeZaCenou"] = SymbolJeZaCenou;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Appends one reader row as text, each value with its type-specific Utils helper, in the
		/// header order of SqlToTextBuilderHeader.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddString(rd["Code"], sb);
			Utils.AddInt(rd["DefaultDphID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["KlientPocetDesetinnychMistCenaBezDPH"], sb);
			Utils.AddInt(rd["KlientPocetDesetinnychMistCenaSDPH"], sb);
			Utils.AddInt(rd["KlientPocetDesetinnychMistDPH"], sb);
			Utils.AddDecimal(rd["KurzKHlavniMene"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddInt(rd["PocetDesetinnychMist"], sb);
			Utils.AddInt(rd["PocetDesetinnychMistCenaBezDPH"], sb);
			Utils.AddInt(rd["PocetDesetinnychMistCenaSDPH"], sb);
			Utils.AddInt(rd["PocetDesetinnychMistDPH"], sb);
			Utils.AddString(rd["Symbol"], sb);
			Utils.AddBool(rd["SymbolJeZaCenou"], sb);
		}

		/// <summary>
		/// Import counterpart of SetValue: strings pass through Utils.ToStringFromExport and the
		/// rate is parsed with the csCZ culture, so import and SetValue can read the same digits
		/// differently. Unknown names are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "Code": Code = Utils.ToStringFromExport(strValue); break;
				case "DefaultDphID": DefaultDphID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "KlientPocetDesetinnychMistCenaBezDPH": KlientPocetDesetinnychMistCenaBezDPH = strValue.ToIntOrDefault(); break;
				case "KlientPocetDesetinnychMistCenaSDPH": KlientPocetDesetinnychMistCenaSDPH = strValue.ToIntOrDefault(); break;
				case "KlientPocetDesetinnychMistDPH": KlientPocetDesetinnychMistDPH = strValue.ToIntOrDefault(); break;
				case "KurzKHlavniMene": KurzKHlavniMene = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
				case "PocetDesetinnychMist": PocetDesetinnychMist = strValue.ToIntOrDefault(); break;
				case "PocetDesetinnychMistCenaBezDPH": PocetDesetinnychMistCenaBezDPH = strValue.ToIntOrDefault(); break;
				case "PocetDesetinnychMistCenaSDPH": PocetDesetinnychMistCenaSDPH = strValue.ToIntOrDefault(); break;
				case "PocetDesetinnychMistDPH": PocetDesetinnychMistDPH = strValue.ToIntOrDefault(); break;
				case "Symbol": Symbol = Utils.ToStringFromExport(strValue); break;
				case "SymbolJeZaCenou": SymbolJeZaCenou = strValue.ToBoolOrDefault(false); break;
			}
		}

		/// <summary>
		/// Same fourteen names and order as SqlToTextBuilderHeader.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = {"Code","DefaultDphID","ID","KlientPocetDesetinnychMistCenaBezDPH","KlientPocetDesetinnychMistCenaSDPH","KlientPocetDesetinnychMistDPH","KurzKHlavniMene","Nazev","PocetDesetinnychMist","PocetDesetinnychMistCenaBezDPH","PocetDesetinnychMistCenaSDPH","PocetDesetinnychMistDPH","Symbol","SymbolJeZaCenou"};

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

	#endregion

	#region Properties
		/// <summary>
		/// The setter runs Utils__.CheckLength against Code_MaxLength before storing, so every path
		/// that assigns Code (ReadFrom, SetValue, CopyTo) is checked the same way.
		/// </summary>
		public virtual string Code { get { return _strCode; } set {Utils__.CheckLength(value, "Code", Code_MaxLength);  _strCode = value; } } protected string _strCode;
		public virtual int DefaultDphID { get; set; }
		public virtual int KlientPocetDesetinnychMistCenaBezDPH { get; set; }
		public virtual int KlientPocetDesetinnychMistCenaSDPH { get; set; }
		public virtual int KlientPocetDesetinnychMistDPH { get; set; }
		/// <summary>
		/// Rate used by ConvertDefaultCurrencyToThis as a divisor: an amount in the default
		/// currency divided by this value gives the amount in this currency.
		/// </summary>
		public virtual decimal KurzKHlavniMene { get; set; }
		public virtual string Nazev { get { return _strNazev; } set {Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);  _strNazev = value; } } protected string _strNazev;
		public virtual int PocetDesetinnychMist { get; set; }
		public virtual int PocetDesetinnychMistCenaBezDPH { get; set; }
		public virtual int PocetDesetinnychMistCenaSDPH { get; set; }
		public virtual int PocetDesetinnychMistDPH { get; set; }
		public virtual string Symbol { get { return _strSymbol; } set {Utils__.CheckLength(value, "Symbol", Symbol_MaxLength);  _strSymbol = value; } } protected string _strSymbol;
		public virtual bool SymbolJeZaCenou { get; set; }

		/// <summary>
		/// Queries the data source on every read; assigning null stores ID 0.
		/// </summary>
		public virtual CiselnikDPH DefaultDph { get { return DataSource.SelectByID<CiselnikDPH>(DefaultDphID); } set { DefaultDphID = (value == null ? 0 : value.ID); } }
		/// <summary>
		/// This and the other Kids_ lists run a fresh query on each access; an unsaved record (ID 0
		/// or less) gets an empty array without touching the data source.
		/// </summary>
		public virtual TypPlatby[] Kids_TypyPlatby { get { return ID > 0 ? DataSource.SelectWhereArray<TypPlatby, int>("CenaCurrencyID", ID, (a) => a.CenaCurrencyID) : new TypPlatby[] { }; } }
		public virtual Platba[] Kids_Platby { get { return ID > 0 ? DataSource.SelectWhereArray<Platba, int>("CurrencyID", ID, (a) => a.CurrencyID) : new Platba[] { }; } }
		public virtual CenaJedneMeny[] Kids_CenyJedneMeny { get { return ID > 0 ? DataSource.SelectWhereArray<CenaJedneMeny, int>("CurrencyID", ID, (a) => a.CurrencyID) : new CenaJedneMeny[] { }; } }
		public virtual CKSezona[] Kids_CKSezony_NakupniCenyCurrency { get { return ID > 0 ? DataSource.SelectWhereArray<CKSezona, int>("NakupniCenyCurrencyID", ID, (a) => a.NakupniCenyCurrencyID) : new CKSezona[] { }; } }
		public virtual CKSezona[] Kids_CKSezony_NakupniCenyZaAutobusovouDopravuCurrency { get { return ID > 0 ? DataSource.SelectWhereArray<CKSezona, int>("NakupniCenyZaAutobusovouDopravuCurrencyID", ID, (a) => a.NakupniCenyZaAutobusovouDopravuCurrencyID) : new CKSezona[] { }; } }
		public virtual CKSezona[] Kids_CKSezony_NakupniCenyZaLeteckouDopravuCurrency { get { return ID > 0 ? DataSource.SelectWhereArray<CKSezona, int>("NakupniCenyZaLeteckouDopravuCurrencyID", ID, (a) => a.NakupniCenyZaLeteckouDopravuCurrencyID) : new CKSezona[] { }; } }
		public virtual ObjednavkaPaymentRequest[] Kids_ObjednavkaPaymentRequest { get { return ID > 0 ? DataSource.SelectWhereArray<ObjednavkaPaymentRequest, int>("CurrencyID", ID, (a) => a.CurrencyID) : new ObjednavkaPaymentRequest[] { }; } }
		public virtual Country[] Kids_Countries_MenaProEshop { get { return ID > 0 ? DataSource.SelectWhereArray<Country, int>("MenaProEshopID", ID, (a) => a.MenaProEshopID) : new Country[] { }; } }
		public virtual Faktura[] Kids_Faktury { get { return ID > 0 ? DataSource.SelectWhereArray<Faktura, int>("CurrencyID", ID, (a) => a.CurrencyID) : new Faktura[] { }; } }
		public virtual UsedCurrency[] Kids_UsedCurrencies { get { return ID > 0 ? DataSource.SelectWhereArray<UsedCurrency, int>("CurrencyID", ID, (a) => a.CurrencyID) : new UsedCurrency[] { }; } }
		public virtual NastaveniEshop[] Kids_NastaveniEshop { get { return ID > 0 ? DataSource.SelectWhereArray<NastaveniEshop, int>("DefaultCurrencyID", ID, (a) => a.DefaultCurrencyID) : new NastaveniEshop[] { }; } }
		public virtual Country[] Kids_Countries_Currency { get { return ID > 0 ? DataSource.SelectWhereArray<Country, int>("CurrencyID", ID, (a) => a.CurrencyID) : new Country[] { }; } }
		public virtual TypDopravy[] Kids_TypyDopravy { get { return ID > 0 ? DataSource.SelectWhereArray<TypDopravy, int>("CenaCurrencyID", ID, (a) => a.CenaCurrencyID) : new TypDopravy[] { }; } }

		/// <summary>
		/// True only when every data column is empty; ID is left out, so a record with just an ID
		/// still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Code.IsEmpty() && DefaultDphID.IsEmpty() && KlientPocetDesetinnychMistCenaBezDPH.IsEmpty() && KlientPocetDesetinnychMistCenaSDPH.IsEmpty() && KlientPocetDesetinnychMistDPH.IsEmpty() && KurzKHlavniMene.IsEmpty() && Nazev.IsEmpty() && PocetDesetinnychMist.IsEmpty() && PocetDesetinnychMistCenaBezDPH.IsEmpty() && PocetDesetinnychMistCenaSDPH.IsEmpty() && PocetDesetinnychMistDPH.IsEmpty() && Symbol.IsEmpty() && SymbolJeZaCenou.IsEmpty(); } }

		/// <summary>
		/// Runs CopyToEx first, then copies every column including ID, so the target becomes the
		/// same database row.
		/// </summary>
		public override void CopyTo(Currency a)
		{
			CopyToEx(a);
			a.Code = Code;
			a.DefaultDphID = DefaultDphID;
			a.ID = ID;
			a.KlientPocetDesetinnychMistCenaBezDPH = KlientPocetDesetinnychMistCenaBezDPH;
			a.KlientPocetDesetinnychMistCenaSDPH = KlientPocetDesetinnychMistCenaSDPH;
			a.KlientPocetDesetinnychMistDPH = KlientPocetDesetinnychMistDPH;
			a.KurzKHlavniMene = KurzKHlavniMene;
			a.Nazev = Nazev;
			a.PocetDesetinnychMist = PocetDesetinnychMist;
			a.PocetDesetinnychMistCenaBezDPH = PocetDesetinnychMistCenaBezDPH;
			a.PocetDesetinnychMistCenaSDPH = PocetDesetinnychMistCenaSDPH;
			a.PocetDesetinnychMistDPH = PocetDesetinnychMistDPH;
			a.Symbol = Symbol;
			a.SymbolJeZaCenou = SymbolJeZaCenou;
		}

		public override bool Equals(Currency b)
		{
			return EqualsDataEx(b);
		}

		/// <summary>
		/// Returns false for null, then requires the base EqualsEx and every column to match;
		/// strings are compared with EqualsNotNull.
		/// </summary>
		public override bool EqualsDataEx(Currency b)
		{
			if (b == null) return false;
			if (!this.EqualsEx(b)) return false;
			if (!Code.EqualsNotNull(b.Code)) return false;
			if (DefaultDphID != b.DefaultDphID) return false;
			if (ID != b.ID) return false;
			if (KlientPocetDesetinnychMistCenaBezDPH != b.KlientPocetDesetinnychMistCenaBezDPH) return false;
			if (KlientPocetDesetinnychMistCenaSDPH != b.KlientPocetDesetinnychMistCenaSDPH) return false;
			if (KlientPocetDesetinnychMistDPH != b.KlientPocetDesetinnychMistDPH) return false;
			if (KurzKHlavniMene != b.KurzKHlavniMene) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (PocetDesetinnychMist != b.PocetDesetinnychMist) return false;
			if (PocetDesetinnychMistCenaBezDPH != b.PocetDesetinnychMistCenaBezDPH) return false;
			if (PocetDesetinnychMistCenaSDPH != b.PocetDesetinnychMistCenaSDPH) return false;
			if (PocetDesetinnychMistDPH != b.PocetDesetinnychMistDPH) return false;
			if (!Symbol.EqualsNotNull(b.Symbol)) return false;
			if (SymbolJeZaCenou != b.SymbolJeZaCenou) return false;
			return true;
		}

	#endregion

	#region Statics
		/// <summary>
		/// Returns null when no CZK row exists; DefaultMe throws in that case instead.
		/// </summary>
		public static Currency CZK(IDataManager dataSource)
		{
			if (dataSource == null) throw new ArgumentNullException("dataSource");
			return Currency.FindByCode(CODE_CZK, dataSource);
		}

		public static Currency EUR(IDataManager dataSource)
		{
			 return Currency.FindByCode(CODE_EUR, dataSource);
		}

		/// <summary>
		/// Throws ExceptionMessage with the code for an unknown currency rather than returning
		/// zero.
		/// </summary>
		public static decimal GetKurzMeny(string strCode, IDataManager dataSource)
		{
			var curOrig = Currency.FindByCode(strCode, dataSource);
			if (curOrig == null) throw new FentaNex.Sys.ExceptionMessage("Neznámý kód měny: " + strCode);
			return curOrig.KurzKHlavniMene;
		}

		/// <summary>
		/// Stores the new rate on the found record and saves it with UpdateSmart.
		/// </summary>
		public static void SetKurzMeny(string strCode, decimal decValue, IDataManager dataSource)
		{
			var curOrig = Currency.FindByCode(strCode, dataSource);
			if (curOrig == null) throw new FentaNex.Sys.ExceptionMessage("Neznámý kód měny: " + strCode);
			curOrig.KurzKHlavniMene = decValue;
			curOrig.UpdateSmart();
		}

		public static Currency DefaultMe(IDataManager dataSource)
		{
			var cur = Currency.FindByCode(CODE_CZK, dataSource);
			if (cur == null) throw new Exception("Interní chyba - nenalezen objekt pro CZK");
			return cur;
		}

		/// <summary>
		/// Null dataSource throws, a null code returns null, and the code is upper-cased first, so
		/// "eur" finds the EUR row.
		/// </summary>
		public static Currency FindByCode(string strCode, IDataManager dataSource)
		{
			if (dataSource == null) throw new ArgumentNullException("dataSource");
			if (strCode == null) return null;
			return dataSource.SelectWhereFirst<ME.EShop.DataEx.Currency, string>("Code", strCode.ToUpper(), (a) => a.Code);
		}

		/// <summary>
		/// Turns the enum into its text code and delegates to FindByCode.
		/// </summary>
		public static Currency FindByIso(Iso4217 iso4217, IDataManager dataSource)
		{
			var strCurrency = iso4217.Iso4217EnumToText();
			return FindByCode(strCurrency, dataSource);
		}

		/// <summary>
		/// Seeds missing currencies: existing codes are collected first, then each table row whose
		/// code is absent is inserted with name, code, symbol and the symbol-after-price flag,
		/// other columns keeping their defaults. Rows whose code already exists are not updated.
		/// </summary>
		public static void CheckMe(IDataManager dataSource)
		{
			var dict = new SafeDictionary<string, Currency>();
			foreach (var cur in dataSource.SelectAll<Currency>())
			{
				dict[cur.Code] = cur;
			}
			var items = new object[,] 
		{
				{"Česká koruna","CZK","Kč",true},
				{"Euro","EUR","€",true},
				{"US Dollar","USD","$",false},
				{"Pound Sterling","GBP","£",false},
				{"Zloty","PLN","zł",true},
				{"Forint","HUF","Ft",true},
				{"Ruský rubl","RUB","р.",true},
				{"UAE Dirham","AED","د.إ.\u200F",true},
				{"Lek","ALL","Lek",true},
				{"Armenian Dram","AMD","դր.",true},
				{"Argentine Peso","ARS","$",true},
				{"Australian Dollar","AUD","$",true},
				{"Azerbaijanian Manat","AZM","man.",true},
				{"Lev","BGL","лв",true},
				{"Bahraini Dinar","BHD","د.ب.\u200F",true},
				{"Brunei Dollar","BND","$",true},
				{"Boliviano","BOB","$b",true},
				{"Brazilian Real","BRL","R$ ",true},
				{"Belarussian Ruble","BYB","р.",true},
				{"Belize Dollar","BZD","BZ$",true},
				{"Canadian Dollar","CAD","$",true},
				{"Chilean Peso","CLP","$",true},
				{"Yuan Renminbi","CNY","￥",true},
				{"Colombian Peso","COP","$",true},
				{"Costa Rican Colon","CRC","₡",true},
				{"Serbian Dinar","CSD","Din.",true},
				{"Danish Krone","DKK","kr",true},
				{"Dominican Peso","DOP","RD$",true},
				{"Algerian Dinar","DZD","د.ج.\u200F",true},
				{"Kroon","EEK","kr",true},
				{"Egyptian Pound","EGP","ج.م.\u200F",true},
				{"Lari","GEL","Lari",true},
				{"Quetzal","GTQ","Q",true},
				{"Hong Kong Dollar","HKD","HK$",true},
				{"Lempira","HNL","L.",true},
				{"Croatian kuna","HRK","kn",true},
				{"Swiss Franc","CHF","SFr.",true},
				{"Rupiah","IDR","Rp",true},
				{"New Israeli Sheqel","ILS","₪",true},
				{"Indian Rupee","INR","रु",true},
				{"Iraqi Dinar","IQD","د.ع.\u200F",true},
				{"Iranian Rial","IRR","ريال",true},
				{"Iceland Krona","ISK","kr.",true},
				{"Jamaican Dollar","JMD","J$",true},
				{"Jordanian Dinar","JOD","د.ا.\u200F",true},
				{"Yen","JPY","¥",true},
				{"Kenyan Shilling","KES","S",true},
				{"Som","KGS","сом",true},
				{"Won","KRW","₩",true},
				{"Kuwaiti Dinar","KWD","د.ك.\u200F",true},
				{"Tenge","KZT","Т",true},
				{"Lebanese Pound","LBP","ل.ل.\u200F",true},
				{"Lithuanian Litus","LTL","Lt",true},
				{"Latvian Lats","LVL","Ls",true},
				{"Libyan Dinar","LYD","د.ل.\u200F",true},
				{"Moroccan Dirham","MAD","د.م.\u200F",true},
				{"Denar","MKD","ден.",true},
				{"Tugrik","MNT","₮",true},
				{"Pataca","MOP","P",true},
				{"Rufiyaa","MVR","ރ.",true},
				{"Mexican Peso","MXN","$",true},
				{"Malaysian Ringgit","MYR","R",true},
				{"Cordoba Oro","NIO","C$",true},
				{"Norwegian Krone","NOK","kr",true},
				{"New Zealand Dollar","NZD","$",true},
				{"Rial Omani","OMR","ر.ع.\u200F",true},
				{"Balboa","PAB","B/.",true},
				{"Nuevo Sol","PEN","S/.",true},
				{"Philippine Peso","PHP","Php",true},
				{"Pakistan Rupee","PKR","Rs",true},
				{"Guarani","PYG","Gs",true},
				{"Qatari Rial","QAR","ر.ق.\u200F",true},
				{"Leu","ROL","lei",true},
				{"Russian Ruble","RUR","р.",true},
				{"Saudi Riyal","SAR","ر.س.\u200F",true},
				{"Swedish Krona","SEK","kr",true},
				{"Singapore Dollar","SGD","$",true},
				{"Tolar","SIT","SIT",true},
				{"Syrian Pound","SYP","ل.س.\u200F",true},
				{"Baht","THB","฿",true},
				{"Tunisian Dinar","TND","د.ت.\u200F",true},
				{"Turkish Lira","TRL","TL",true},
				{"Trinidad and Tobago Dollar","TTD","TT$",true},
				{"New Taiwan Dollar","TWD","NT$",true},
				{"Hryvnia","UAH","грн.",true},
				{"Peso Uruguayo","UYU","$U",true},
				{"Uzbekistan Sum","UZS","su'm",true},
				{"Bolivar","VEB","Bs",true},
				{"Dong","VND","₫",true},
				{"Yemeni Rial","YER","ر.ي.\u200F",true},
				{"Rand","ZAR","R",true},
				{"Zimbabwe Dollar","ZWD","Z$",true},
		};
			// Rows are the first dimension; column 0 is the name, 1 the code, 2 the symbol, 3 the
			// flag.
			var count = items.GetLength(0);
			for (var z = 0; z < count; z++)
			{
				var code = items[z, 1] as string;
				// Matching is on the exact code string as stored in the existing rows.
				if (dict.ContainsKey(code)) continue;
				new Currency(dataSource)
				{
					Nazev = items[z, 0] as string,
					Code = items[z, 1] as string,
					Symbol = items[z, 2] as string,
					SymbolJeZaCenou = (bool)items[z, 3],
				}.Insert();
			}
		}

	#endregion

	#region Methods
		public bool IsAllowed { get { return GetIsAllowed(); } }

		/// <summary>
		/// Case-insensitive, so a stored "czk" also counts; IsDefault rests on this alone.
		/// </summary>
		public bool IsCZK { get { return Code.EqualsNoCase(CODE_CZK); } }

		public bool IsDefault { get { return IsCZK; } }

		public virtual int PocetDesetinychMistBezDPH { get { return GetPocetDesetinychMistBezDPH(); } }

		public virtual int PocetDesetinychMistSDPH { get { return GetPocetDesetinychMistSDPH(); } }

		public virtual Iso4217 Iso4217 { get { return GetIso4217(); } }

		/// <summary>
		/// Format string such as "N2" when KlientPocetDesetinnychMistCenaBezDPH is 2.
		/// </summary>
		public virtual string FormatKlientCenaBezDPH { get { return string.Format("N{0}", KlientPocetDesetinnychMistCenaBezDPH); } }

		public virtual string FormatKlientCenaSDPH { get { return string.Format("N{0}", KlientPocetDesetinnychMistCenaSDPH); } }

		public virtual string MenaFormat { get { return GetMenaFormat(); } }

		public virtual string SymbolLang { get { return GetSymbolLang(); } }
		
    /// <summary>
    /// Combo boxes show the code, not Nazev.
    /// </summary>
    public override string NazevDoComba { get { return Code; } }

		public Currency(IDataManager dataSource) : base(dataSource) { }

		/// <summary>
		/// Scans all currencies and returns the first whose IsDefault is true; throws when none has
		/// code CZK.
		/// </summary>
		public Currency GetDefaultCurrency()
		{
			foreach (var cur in DataSource.SelectAll<Currency>())
			{
				if (cur.IsDefault) return cur;
			}
			throw new Exception("Nenalezena DefaultCurrency");
		}

		/// <summary>
		/// Throws for codes the Iso4217 enum cannot parse.
		/// </summary>
		private Iso4217 GetIso4217()
		{
			var x = Iso4217_Extensions.Iso4217TextToEnum(Code);
			if (!x.HasValue)
				throw new Exception("Neznámý typ měny: " + Code);
			return x.Value;
		}

		/// <summary>
		/// Rounds with the place count from GetPocetDesetinychMistSDPH, with no extra step, unlike
		/// RoundSDPH.
		/// </summary>
		public decimal RoundDPH(decimal decValue)
		{
			return Math.Round(decValue, PocetDesetinychMistSDPH);
		}

		/// <summary>
		/// Uses PocetDesetinnychMist of the current currency from DataSource.Status, not of this
		/// instance.
		/// </summary>
		public string MenaToString(decimal decValue)
		{
			return MenaToString(decValue, DataSource.Status.CurrentCurrency.PocetDesetinnychMist);
		}

		/// <summary>
		/// Builds an "N&lt;places&gt;" format, with 3 as a special case: the value is rounded to
		/// three places and shown with no decimals when DecimalPlaces reports none, otherwise with
		/// two. The number uses the current language's culture, joined to the symbol by a
		/// non-breaking space on the side chosen by SymbolJeZaCenou.
		/// </summary>
		public string MenaToString(decimal decValue, int nCurrencyPlaces)
		{
			var strFormat = StringNumberFormat(nCurrencyPlaces);
			if (nCurrencyPlaces == 3)
				strFormat = Math.Round(decValue, 3).DecimalPlaces() == 0 ? "N0" : "N2";
			var strValue = decValue.ToString(strFormat, DataSource.Status.CurrentLanguage.Culture.NumberFormat);
			return SymbolJeZaCenou ? strValue + Constant.NBSP + GetSymbolLang() : GetSymbolLang() + Constant.NBSP + strValue;
		}

		/// <summary>
		/// For example 0 gives "N0" and 2 gives "N2".
		/// </summary>
		public static string StringNumberFormat(int nPocetDesetinnychMist)
		{
			return "N" + nPocetDesetinnychMist.ToString();
		}

		/// <summary>
		/// For CZK, the stored symbol is used only when the current language code upper-cased is
		/// "CZ"; other languages get the text "CZK". The switch matches only the exact upper-case
		/// code. Other codes always return Symbol.
		/// </summary>
		private string GetSymbolLang()
		{
			switch (Code)
			{
				default:
					return Symbol;
				case Currency.CODE_CZK:
					return DataSource.Status.CurrentLanguage.LangCode.ToUpper() == "CZ" ? Symbol : Currency.CODE_CZK;
			}
		}

		/// <summary>
		/// Pattern with "#" as the amount placeholder, separated from Symbol by a non-breaking
		/// space.
		/// </summary>
		private string GetMenaFormat()
		{
			return SymbolJeZaCenou ? "#" + Constant.NBSP + Symbol : Symbol + Constant.NBSP + "#";
		}

		/// <summary>
		/// This and the two methods below take the place count from the current currency's matching
		/// column and pass it to MenaToString, which then formats with this currency's symbol.
		/// </summary>
		public string DPHToString(decimal decValue)
		{
			var intPoc = DataSource.Status.CurrentCurrency.PocetDesetinnychMistDPH;
			return MenaToString(decValue, intPoc);
		}

		public string CenaSDPHToString(decimal decValue)
		{
			var intPoc = DataSource.Status.CurrentCurrency.PocetDesetinnychMistCenaSDPH;
			return MenaToString(decValue, intPoc);
		}

		public string CenaBezDPHToString(decimal decValue)
		{
			var intPoc = DataSource.Status.CurrentCurrency.PocetDesetinnychMistCenaBezDPH;
			return MenaToString(decValue, intPoc);
		}

		/// <summary>
		/// A stored DefaultDph wins; otherwise CZK falls back to the CiselnikDPH.DphSazbaHigh rate
		/// and every other code to the 0 percent entry, each found through DataSource.Status.
		/// </summary>
		public CiselnikDPH GetDefaultDph()
		{
			var sazba = DefaultDph;
			if (sazba != null) return sazba;
			switch (Code)
			{
				default: return DataSource.Status.Find_CiselnikDPH_ByDPHProc(0);
				case CODE_CZK: return DataSource.Status.Find_CiselnikDPH_ByDPHProc(CiselnikDPH.DphSazbaHigh);
				case CODE_EUR: return DataSource.Status.Find_CiselnikDPH_ByDPHProc(0);
			}
		}

		public bool GetIsAllowed()
		{
			return UsedCurrency.IsAllowed(this, DataSource);
		}

		/// <summary>
		/// Throws with the code when UsedCurrency does not allow this currency.
		/// </summary>
		public void IsAllowedWithException()
		{
			if (!GetIsAllowed())
				throw new Exception("Nemáte povoleno vytvářet cenové položky pro měnu " + Code);
		}

		public virtual bool IsCurrent { get { return DataSource.Status.CurrentCurrency.ID == ID; } }

		/// <summary>
		/// Both branches return at least 2 places: PocetDesetinnychMist 0 gives 2, 3 gives 3.
		/// </summary>
		public int GetPocetDesetinychMistBezDPH()
		{
			switch (Code)
			{
				default: return Math.Max(2, PocetDesetinnychMist);
				case CODE_CZK: return Math.Max(2, PocetDesetinnychMist);
			}
		}

		/// <summary>
		/// CZK keeps PocetDesetinnychMist as it is (0 stays 0), while every other code gets at
		/// least 2.
		/// </summary>
		public int GetPocetDesetinychMistSDPH()
		{
			switch (Code)
			{
				default: return Math.Max(2, PocetDesetinnychMist);
				case CODE_CZK: return Math.Max(0, PocetDesetinnychMist);
			}
		}

		/// <summary>
		/// bSDPH picks RoundSDPH, otherwise RoundBezDPH.
		/// </summary>
		public decimal RoundCena(decimal decValue, bool bSDPH)
		{
			return bSDPH ? RoundSDPH(decValue) : RoundBezDPH(decValue);
		}

		public decimal RoundBezDPH(decimal decValue)
		{
			return Math.Round(decValue, GetPocetDesetinychMistBezDPH());
		}

		/// <summary>
		/// Rounds with Math.Round (midpoint to even), then for the default currency drops a small
		/// positive remainder: a fraction above 0 and up to 0.02 is floored. Example with 2 places:
		/// 100.01 stays 100.01 after rounding, its fraction 0.01 is in range, so the result is 100.
		/// A fraction of 0.03 is kept.
		/// </summary>
		public decimal RoundSDPH(decimal decValue)
		{
			decValue = Math.Round(decValue, GetPocetDesetinychMistSDPH());
			if (IsDefault)
			{
				var x = decValue.Fraction();

				if(decimal.Zero < x && x <= (decimal)(0.02))
					decValue = Math.Floor(decValue);
			}
			return decValue;
		}

		/// <summary>
		/// Returns the rounded amount unchanged when this is the status default currency; otherwise
		/// divides by KurzKHlavniMene and rounds with RoundCena. Example: 250 with a rate of 25
		/// gives 10, then rounded to at least 2 places without bSDPH.
		/// </summary>
		public decimal ConvertDefaultCurrencyToThis(decimal decOrig, bool bSDPH = false)
		{
			if (ID == DataSource.Status.DefaultCurrency.ID) return RoundCena(decOrig, bSDPH);
			// A missing or non-positive rate sets 25.00 on this instance for EUR only (it is not
			// saved here); any other code throws ExceptionMessage, which also keeps the division
			// from dividing by zero.
			if (KurzKHlavniMene <= 0)
			{
				switch (Code)
				{
					case CODE_EUR:
						KurzKHlavniMene = 25.00m;
						break;
					default:
						throw new FentaNex.Sys.ExceptionMessage("Není nastaven kurz u měny " + Code);
				}
			}
			var decValue = decOrig / KurzKHlavniMene;
			return RoundCena(decValue, bSDPH);
		}
	#endregion
	}
}
