/*
 * Maps one row of the Produkty table onto a Produkt object and back. ReadFrom fills every column
 * from a SqlDataReader, and SetValue and SetImportValue set one column by name, from a data-layer
 * object or from exported text. SaveToDict builds the column dictionary for saving, and
 * SqlToTextBuilder writes a reader row as text in SqlToTextBuilderHeader's order. Linked records
 * are kept only as integer IDs: the relation properties and the Kids_ arrays ask DataSource for
 * them each time they are read. CopyTo, EqualsDataEx, IsEmptyRaw and DATA_MEMBER_NAMES walk the
 * same column list, so a new column has to be added to each of them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Sys.Globalization;
using FentaNex.Data.RemoteSql;
using ME.Ut;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// A product of the shop: its default-language texts, prices, stock, pictures, categories, versions and links to other products; the language versions are ProduktLangSpec.
	/// </summary>
	public partial class Produkt : BaseDataObjectEx<Produkt>, IZbozi, IMenuLike, ICmsGenTemplates, IComboMasterLang<Produkt>, IComboReferenced, IComboComponent<Produkt>, IProduktLangSpecData, ILangObjectEditUrl, IHasStoredValue<Produkt>
	{
		public const string TABLE_NAME = "Produkty";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Columns are requested by name, and every column of DATA_MEMBER_NAMES is assigned, ID
		/// included. ReadFromFinish runs only after the whole object is filled.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			Aktivni = rd.GetBool("Aktivni");
			BasicUnitID = rd.GetInt32("BasicUnitID");
			CenaBezDPH = rd.GetDecimal("CenaBezDPH");
			CenaExID = rd.GetInt32("CenaExID");
			Code = rd.GetString("Code");
			DoporucenaCenaID = rd.GetInt32("DoporucenaCenaID");
			DopravaZdarma = rd.GetBool("DopravaZdarma");
			DphID = rd.GetInt32("DphID");
			EAN = rd.GetString("EAN");
			EditableContentID = rd.GetInt32("EditableContentID");
			ExternalSourceID = rd.GetInt32("ExternalSourceID");
			ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
			FotogalerieID = rd.GetInt32("FotogalerieID");
			// The one nullable column: GetDecimalX keeps a missing weight as null instead of
			// turning it into a number.
			HmotnostProDopravuKg = rd.GetDecimalX("HmotnostProDopravuKg");
			ID = rd.GetInt32("ID");
			ImportSourceID = rd.GetInt32("ImportSourceID");
			JeNovinka = rd.GetBool("JeNovinka");
			JeTip = rd.GetBool("JeTip");
			JeZlevneno = rd.GetBool("JeZlevneno");
			MarzeCenaID = rd.GetInt32("MarzeCenaID");
			MarzeProcent = rd.GetDecimal("MarzeProcent");
			MasterImageID = rd.GetInt32("MasterImageID");
			MaxPocetKusuDoKosiku = rd.GetInt32("MaxPocetKusuDoKosiku");
			MetaDescription = rd.GetString("MetaDescription");
			MinPocetKusuDoKosiku = rd.GetInt32("MinPocetKusuDoKosiku");
			ModuloPocetKusuDoKosiku = rd.GetInt32("ModuloPocetKusuDoKosiku");
			NakupniCenaID = rd.GetInt32("NakupniCenaID");
			Nazev = rd.GetString("Nazev");
			NoDefaultLanguageVersion = rd.GetBool("NoDefaultLanguageVersion");
			ObjednaciKod = rd.GetString("ObjednaciKod");
			PocetKusuExterniSklad = rd.GetInt32("PocetKusuExterniSklad");
			PocetKusuSkladem = rd.GetInt32("PocetKusuSkladem");
			PocetKusuVBaleni = rd.GetDecimal("PocetKusuVBaleni");
			Popis = rd.GetString("Popis");
			Preference = rd.GetInt32("Preference");
			Prodano = rd.GetBool("Prodano");
			ProdavejJenSklad = rd.GetBool("ProdavejJenSklad");
			SellingUnitCountInBasicUnit = rd.GetDecimal("SellingUnitCountInBasicUnit");
			SellingUnitID = rd.GetInt32("SellingUnitID");
			Title = rd.GetString("Title");
			TypProduktuID = rd.GetInt32("TypProduktuID");
			UrlID = rd.GetInt32("UrlID");
			VyrobceID = rd.GetInt32("VyrobceID");
			ReadFromFinish();
		}

		/// <summary>
		/// Sets one column from an untyped value; a name not in the switch changes nothing.
		/// Decimals are parsed with the en-US culture, so text uses a decimal point ("12.5").
		/// Strings are taken with as, which yields null for any value that is not a string.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "Aktivni": Aktivni = objValue.ToBoolOrDefault(); break;
				case "BasicUnitID": BasicUnitID = objValue.ToIntOrDefault(); break;
				case "CenaBezDPH": CenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "CenaExID": CenaExID = objValue.ToIntOrDefault(); break;
				case "Code": Code = objValue as string; break;
				case "DoporucenaCenaID": DoporucenaCenaID = objValue.ToIntOrDefault(); break;
				case "DopravaZdarma": DopravaZdarma = objValue.ToBoolOrDefault(); break;
				case "DphID": DphID = objValue.ToIntOrDefault(); break;
				case "EAN": EAN = objValue as string; break;
				case "EditableContentID": EditableContentID = objValue.ToIntOrDefault(); break;
				case "ExternalSourceID": ExternalSourceID = objValue.ToIntOrDefault(); break;
				case "ExternalSourceIdent": ExternalSourceIdent = objValue as string; break;
				case "FotogalerieID": FotogalerieID = objValue.ToIntOrDefault(); break;
				// ToDecimalX keeps the weight nullable, matching ReadFrom.
				case "HmotnostProDopravuKg": HmotnostProDopravuKg = objValue.ToDecimalX(Culture.enUS); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ImportSourceID": ImportSourceID = objValue.ToIntOrDefault(); break;
				case "JeNovinka": JeNovinka = objValue.ToBoolOrDefault(); break;
				case "JeTip": JeTip = objValue.ToBoolOrDefault(); break;
				case "JeZlevneno": JeZlevneno = objValue.ToBoolOrDefault(); break;
				case "MarzeCenaID": MarzeCenaID = objValue.ToIntOrDefault(); break;
				case "MarzeProcent": MarzeProcent = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "MasterImageID": MasterImageID = objValue.ToIntOrDefault(); break;
				case "MaxPocetKusuDoKosiku": MaxPocetKusuDoKosiku = objValue.ToIntOrDefault(); break;
				case "MetaDescription": MetaDescription = objValue as string; break;
				case "MinPocetKusuDoKosiku": MinPocetKusuDoKosiku = objValue.ToIntOrDefault(); break;
				case "ModuloPocetKusuDoKosiku": ModuloPocetKusuDoKosiku = objValue.ToIntOrDefault(); break;
				case "NakupniCenaID": NakupniCenaID = objValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = objValue as string; break;
				case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = objValue.ToBoolOrDefault(); break;
				case "ObjednaciKod": ObjednaciKod = objValue as string; break;
				case "PocetKusuExterniSklad": PocetKusuExterniSklad = objValue.ToIntOrDefault(); break;
				case "PocetKusuSkladem": PocetKusuSkladem = objValue.ToIntOrDefault(); break;
				case "PocetKusuVBaleni": PocetKusuVBaleni = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "Popis": Popis = objValue as string; break;
				case "Preference": Preference = objValue.ToIntOrDefault(); break;
				case "Prodano": Prodano = objValue.ToBoolOrDefault(); break;
				case "ProdavejJenSklad": ProdavejJenSklad = objValue.ToBoolOrDefault(); break;
				case "SellingUnitCountInBasicUnit": SellingUnitCountInBasicUnit = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "SellingUnitID": SellingUnitID = objValue.ToIntOrDefault(); break;
				case "Title": Title = objValue as string; break;
				case "TypProduktuID": TypProduktuID = objValue.ToIntOrDefault(); break;
				case "UrlID": UrlID = objValue.ToIntOrDefault(); break;
				case "VyrobceID": VyrobceID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Foreign-key columns pass through NullifyZero, while counts, prices, percentages and
		/// flags are written as they are, so a stock count of 0 goes into the dictionary as 0.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Aktivni"] = Aktivni;
			dict["BasicUnitID"] = BasicUnitID.NullifyZero();
			dict["CenaBezDPH"] = CenaBezDPH;
			dict["CenaExID"] = CenaExID.NullifyZero();
			dict["Code"] = Code;
			dict["DoporucenaCenaID"] = DoporucenaCenaID.NullifyZero();
			dict["DopravaZdarma"] = DopravaZdarma;
			dict["DphID"] = DphID.NullifyZero();
			dict["EAN"] = EAN;
			dict["EditableContentID"] = EditableContentID.NullifyZero();
			dict["ExternalSourceID"] = ExternalSourceID.NullifyZero();
			dict["ExternalSourceIdent"] = ExternalSourceIdent;
			dict["FotogalerieID"] = FotogalerieID.NullifyZero();
			// The nullable weight is written as is, so null stays null here.
			dict["HmotnostProDopravuKg"] = HmotnostProDopravuKg;
			dict["ImportSourceID"] = ImportSourceID.NullifyZero();
			dict["JeNovinka"] = JeNovinka;
			dict["JeTip"] = JeTip;
			dict["JeZlevneno"] = JeZlevneno;
			dict["MarzeCenaID"] = MarzeCenaID.NullifyZero();
			dict["MarzeProcent"] = MarzeProcent;
			dict["MasterImageID"] = MasterImageID.NullifyZero();
			dict["MaxPocetKusuDoKosiku"] = MaxPocetKusuDoKosiku;
			dict["MetaDescription"] = MetaDescription;
			dict["MinPocetKusuDoKosiku"] = MinPocetKusuDoKosiku;
			dict["ModuloPocetKusuDoKosiku"] = ModuloPocetKusuDoKosiku;
			dict["NakupniCenaID"] = NakupniCenaID.NullifyZero();
			dict["Nazev"] = Nazev;
			dict["NoDefaultLanguageVersion"] = NoDefaultLanguageVersion;
			dict["ObjednaciKod"] = ObjednaciKod;
			dict["PocetKusuExterniSklad"] = PocetKusuExterniSklad;
			dict["PocetKusuSkladem"] = PocetKusuSkladem;
			dict["PocetKusuVBaleni"] = PocetKusuVBaleni;
			dict["Popis"] = Popis;
			dict["Preference"] = Preference;
			dict["Prodano"] = Prodano;
			dict["ProdavejJenSklad"] = ProdavejJenSklad;
			dict["SellingUnitCountInBasicUnit"] = SellingUnitCountInBasicUnit;
			dict["SellingUnitID"] = SellingUnitID.NullifyZero();
			dict["Title"] = Title;
			dict["TypProduktuID"] = TypProduktuID.NullifyZero();
			dict["UrlID"] = UrlID.NullifyZero();
			dict["VyrobceID"] = VyrobceID.NullifyZero();
			// ID goes in last and only when bSaveID is true; without it the dictionary holds just
			// the data columns.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Semicolon-separated names in the same order as the Add calls in SqlToTextBuilder and as
		/// DATA_MEMBER_NAMES. If one of the three is reordered or extended alone, exported values
		/// land under the wrong heading.
		/// </summary>
		public const string SqlToTextBuilderHeader = "Aktivni;BasicUnitID;CenaBezDPH;CenaExID;Code;DoporucenaCenaID;DopravaZdarma;DphID;EAN;EditableContentID;ExternalSourceID;ExternalSourceIdent;FotogalerieID;HmotnostProDopravuKg;ID;ImportSourceID;JeNovinka;JeTip;JeZlevneno;MarzeCenaID;MarzeProcent;MasterImageID;MaxPocetKusuDoKosiku;MetaDescription;MinPocetKusuDoKosiku;ModuloPocetKusuDoKosiku;NakupniCenaID;Nazev;NoDefaultLanguageVersion;ObjednaciKod;PocetKusuExterniSklad;PocetKusuSkladem;PocetKusuVBaleni;Popis;Preference;Prodano;ProdavejJenSklad;SellingUnitCountInBasicUnit;SellingUnitID;Title;TypProduktuID;UrlID;VyrobceID";
		/// <summary>
		/// Writes a row straight from the reader without building a Produkt. The Add helper is
		/// chosen by column type: AddBool for flags, AddInt for IDs and counts, AddDecimal for
		/// prices and amounts, and AddString for texts.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddBool(rd["Aktivni"], sb);
			Utils.AddInt(rd["BasicUnitID"], sb);
			Utils.AddDecimal(rd["CenaBezDPH"], sb);
			Utils.AddInt(rd["CenaExID"], sb);
			Utils.AddString(rd["Code"], sb);
			Utils.AddInt(rd["DoporucenaCenaID"], sb);
			Utils.AddBool(rd["DopravaZdarma"], sb);
			Utils.AddInt(rd["DphID"], sb);
			Utils.AddString(rd["EAN"], sb);
			Utils.AddInt(rd["EditableContentID"], sb);
			Utils.AddInt(rd["ExternalSourceID"], sb);
			Utils.AddString(rd["ExternalSourceIdent"], sb);
			Utils.AddInt(rd["FotogalerieID"], sb);
			// AddDecimalX is used only for the nullable weight, mirroring GetDecimalX in ReadFrom.
			Utils.AddDecimalX(rd["HmotnostProDopravuKg"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ImportSourceID"], sb);
			Utils.AddBool(rd["JeNovinka"], sb);
			Utils.AddBool(rd["JeTip"], sb);
			Utils.AddBool(rd["JeZlevneno"], sb);
			Utils.AddInt(rd["MarzeCenaID"], sb);
			Utils.AddDecimal(rd["MarzeProcent"], sb);
			Utils.AddInt(rd["MasterImageID"], sb);
			Utils.AddInt(rd["MaxPocetKusuDoKosiku"], sb);
			Utils.AddString(rd["MetaDescription"], sb);
			Utils.AddInt(rd["MinPocetKusuDoKosiku"], sb);
			Utils.AddInt(rd["ModuloPocetKusuDoKosiku"], sb);
			Utils.AddInt(rd["NakupniCenaID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddBool(rd["NoDefaultLanguageVersion"], sb);
			Utils.AddString(rd["ObjednaciKod"], sb);
			Utils.AddInt(rd["PocetKusuExterniSklad"], sb);
			Utils.AddInt(rd["PocetKusuSkladem"], sb);
			Utils.AddDecimal(rd["PocetKusuVBaleni"], sb);
			Utils.AddString(rd["Popis"], sb);
			Utils.AddInt(rd["Preference"], sb);
			Utils.AddBool(rd["Prodano"], sb);
			Utils.AddBool(rd["ProdavejJenSklad"], sb);
			Utils.AddDecimal(rd["SellingUnitCountInBasicUnit"], sb);
			Utils.AddInt(rd["SellingUnitID"], sb);
			Utils.AddString(rd["Title"], sb);
			Utils.AddInt(rd["TypProduktuID"], sb);
			Utils.AddInt(rd["UrlID"], sb);
			Utils.AddInt(rd["VyrobceID"], sb);
		}

		/// <summary>
		/// Counterpart of SetValue for exported text. Decimals are parsed with the cs-CZ culture,
		/// which uses a decimal comma ("12,5" rather than "12.5"), and strings pass through
		/// Utils.ToStringFromExport instead of being taken as they are. Names not listed are
		/// ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "Aktivni": Aktivni = strValue.ToBoolOrDefault(); break;
				case "BasicUnitID": BasicUnitID = strValue.ToIntOrDefault(); break;
				case "CenaBezDPH": CenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "CenaExID": CenaExID = strValue.ToIntOrDefault(); break;
				case "Code": Code = Utils.ToStringFromExport(strValue); break;
				case "DoporucenaCenaID": DoporucenaCenaID = strValue.ToIntOrDefault(); break;
				case "DopravaZdarma": DopravaZdarma = strValue.ToBoolOrDefault(); break;
				case "DphID": DphID = strValue.ToIntOrDefault(); break;
				case "EAN": EAN = Utils.ToStringFromExport(strValue); break;
				case "EditableContentID": EditableContentID = strValue.ToIntOrDefault(); break;
				case "ExternalSourceID": ExternalSourceID = strValue.ToIntOrDefault(); break;
				case "ExternalSourceIdent": ExternalSourceIdent = Utils.ToStringFromExport(strValue); break;
				case "FotogalerieID": FotogalerieID = strValue.ToIntOrDefault(); break;
				// Stays nullable here too, with the cs-CZ culture used for the other decimals.
				case "HmotnostProDopravuKg": HmotnostProDopravuKg = strValue.ToDecimalX(Culture.csCZ); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ImportSourceID": ImportSourceID = strValue.ToIntOrDefault(); break;
				case "JeNovinka": JeNovinka = strValue.ToBoolOrDefault(); break;
				case "JeTip": JeTip = strValue.ToBoolOrDefault(); break;
				case "JeZlevneno": JeZlevneno = strValue.ToBoolOrDefault(); break;
				case "MarzeCenaID": MarzeCenaID = strValue.ToIntOrDefault(); break;
				case "MarzeProcent": MarzeProcent = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "MasterImageID": MasterImageID = strValue.ToIntOrDefault(); break;
				case "MaxPocetKusuDoKosiku": MaxPocetKusuDoKosiku = strValue.ToIntOrDefault(); break;
				case "MetaDescription": MetaDescription = Utils.ToStringFromExport(strValue); break;
				case "MinPocetKusuDoKosiku": MinPocetKusuDoKosiku = strValue.ToIntOrDefault(); break;
				case "ModuloPocetKusuDoKosiku": ModuloPocetKusuDoKosiku = strValue.ToIntOrDefault(); break;
				case "NakupniCenaID": NakupniCenaID = strValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
				case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = strValue.ToBoolOrDefault(); break;
				case "ObjednaciKod": ObjednaciKod = Utils.ToStringFromExport(strValue); break;
				case "PocetKusuExterniSklad": PocetKusuExterniSklad = strValue.ToIntOrDefault(); break;
				case "PocetKusuSkladem": PocetKusuSkladem = strValue.ToIntOrDefault(); break;
				case "PocetKusuVBaleni": PocetKusuVBaleni = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "Popis": Popis = Utils.ToStringFromExport(strValue); break;
				case "Preference": Preference = strValue.ToIntOrDefault(); break;
				case "Prodano": Prodano = strValue.ToBoolOrDefault(); break;
				case "ProdavejJenSklad": ProdavejJenSklad = strValue.ToBoolOrDefault(); break;
				case "SellingUnitCountInBasicUnit": SellingUnitCountInBasicUnit = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "SellingUnitID": SellingUnitID = strValue.ToIntOrDefault(); break;
				case "Title": Title = Utils.ToStringFromExport(strValue); break;
				case "TypProduktuID": TypProduktuID = strValue.ToIntOrDefault(); break;
				case "UrlID": UrlID = strValue.ToIntOrDefault(); break;
				case "VyrobceID": VyrobceID = strValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Every column including ID, in alphabetical order. This is the same order as the header,
		/// so code that pairs names with header positions sees one list.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {"Aktivni", "BasicUnitID", "CenaBezDPH", "CenaExID", "Code", "DoporucenaCenaID", "DopravaZdarma", "DphID", "EAN", "EditableContentID", "ExternalSourceID", "ExternalSourceIdent", "FotogalerieID", "HmotnostProDopravuKg", "ID", "ImportSourceID", "JeNovinka", "JeTip", "JeZlevneno", "MarzeCenaID", "MarzeProcent", "MasterImageID", "MaxPocetKusuDoKosiku", "MetaDescription", "MinPocetKusuDoKosiku", "ModuloPocetKusuDoKosiku", "NakupniCenaID", "Nazev", "NoDefaultLanguageVersion", "ObjednaciKod", "PocetKusuExterniSklad", "PocetKusuSkladem", "PocetKusuVBaleni", "Popis", "Preference", "Prodano", "ProdavejJenSklad", "SellingUnitCountInBasicUnit", "SellingUnitID", "Title", "TypProduktuID", "UrlID", "VyrobceID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		/// <summary>
		/// Plain auto-properties, one per column. Setting one changes only this object and does not
		/// write to the database by itself. Each *ID property holds a foreign key that a relation
		/// property below resolves.
		/// </summary>
		public virtual bool Aktivni {get; set;}
		public virtual int BasicUnitID {get; set;}
		/// <summary>
		/// Price without VAT in the default currency. SetCenaSDPH in Produkt.Logic writes here only
		/// for the default currency and sends other currencies to CenaEx.
		/// </summary>
		public virtual decimal CenaBezDPH {get; set;}
		public virtual int CenaExID {get; set;}
		/// <summary>
		/// KodProduktu and CodeSure both return this value unchanged.
		/// </summary>
		public virtual string Code {get; set;}
		public virtual int DoporucenaCenaID {get; set;}
		public virtual bool DopravaZdarma {get; set;}
		public virtual int DphID {get; set;}
		public virtual string EAN {get; set;}
		public virtual int EditableContentID {get; set;}
		public virtual int ExternalSourceID {get; set;}
		public virtual string ExternalSourceIdent {get; set;}
		public virtual int FotogalerieID {get; set;}
		/// <summary>
		/// Null means no weight is given. HmotnostProDopravuKg_Decimal in Produkt.Logic turns null
		/// into 0, but IsEmptyRaw and EqualsDataEx keep null and 0 apart.
		/// </summary>
		public virtual decimal? HmotnostProDopravuKg {get; set;}
		public virtual int ImportSourceID {get; set;}
		public virtual bool JeNovinka {get; set;}
		public virtual bool JeTip {get; set;}
		public virtual bool JeZlevneno {get; set;}
		public virtual int MarzeCenaID {get; set;}
		public virtual decimal MarzeProcent {get; set;}
		public virtual int MasterImageID {get; set;}
		public virtual int MaxPocetKusuDoKosiku {get; set;}
		public virtual string MetaDescription {get; set;}
		public virtual int MinPocetKusuDoKosiku {get; set;}
		public virtual int ModuloPocetKusuDoKosiku {get; set;}
		public virtual int NakupniCenaID {get; set;}
		/// <summary>
		/// The default-language name. NazevLang returns it when the current language is unset or is
		/// the default; for other languages it reads the matching ProduktLangSpec and gives null
		/// when that is missing.
		/// </summary>
		public virtual string Nazev {get; set;}
		public virtual bool NoDefaultLanguageVersion {get; set;}
		public virtual string ObjednaciKod {get; set;}
		public virtual int PocetKusuExterniSklad {get; set;}
		/// <summary>
		/// Stored as an int. PocetKusuSklademDec in Produkt.Logic casts a decimal into it, which
		/// truncates: 2.7 becomes 2.
		/// </summary>
		public virtual int PocetKusuSkladem {get; set;}
		public virtual decimal PocetKusuVBaleni {get; set;}
		public virtual string Popis {get; set;}
		public virtual int Preference {get; set;}
		public virtual bool Prodano {get; set;}
		/// <summary>
		/// MohuProdavatJenSklad is true when either this flag or the shop-wide setting of the same
		/// name is set.
		/// </summary>
		public virtual bool ProdavejJenSklad {get; set;}
		public virtual decimal SellingUnitCountInBasicUnit {get; set;}
		public virtual int SellingUnitID {get; set;}
		/// <summary>
		/// TitleSure falls back to Nazev when this is empty.
		/// </summary>
		public virtual string Title {get; set;}
		public virtual int TypProduktuID {get; set;}
		public virtual int UrlID {get; set;}
		public virtual int VyrobceID {get; set;}

		/// <summary>
		/// Each relation getter asks DataSource for the record with the stored ID every time it is
		/// read. The setter stores the record's ID, or 0 for null. It copies the ID the record has
		/// at that moment, so a record must be saved first. GetEditableContentSure in Produkt.Logic
		/// does this by calling UpdateSmart before assigning.
		/// </summary>
		public virtual TypProduktu TypProduktu
		{
			get { return DataSource.SelectByID<TypProduktu>(TypProduktuID); }
			set { TypProduktuID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// SetCenaSDPH and ProcentoDPH in Produkt.Logic treat a null rate as no VAT: the price is
		/// kept unchanged and the percentage is 0.
		/// </summary>
		public virtual CiselnikDPH Dph
		{
			get { return DataSource.SelectByID<CiselnikDPH>(DphID); }
			set { DphID = value == null ? 0 : value.ID; }
		}

		public virtual ImageOriginal MasterImage
		{
			get { return DataSource.SelectByID<ImageOriginal>(MasterImageID); }
			set { MasterImageID = value == null ? 0 : value.ID; }
		}

		public virtual Vyrobce Vyrobce
		{
			get { return DataSource.SelectByID<Vyrobce>(VyrobceID); }
			set { VyrobceID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// NakupniCena, DoporucenaCena, CenaEx and MarzeCena are all Cena records, each with its
		/// own ID column, so the same Cena could be linked under several roles.
		/// </summary>
		public virtual Cena NakupniCena
		{
			get { return DataSource.SelectByID<Cena>(NakupniCenaID); }
			set { NakupniCenaID = value == null ? 0 : value.ID; }
		}

		public virtual Cena DoporucenaCena
		{
			get { return DataSource.SelectByID<Cena>(DoporucenaCenaID); }
			set { DoporucenaCenaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// SetCenaSDPH creates and links a Cena here when a non-default currency is priced and none
		/// exists yet.
		/// </summary>
		public virtual Cena CenaEx
		{
			get { return DataSource.SelectByID<Cena>(CenaExID); }
			set { CenaExID = value == null ? 0 : value.ID; }
		}

		public virtual Cena MarzeCena
		{
			get { return DataSource.SelectByID<Cena>(MarzeCenaID); }
			set { MarzeCenaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// GetEditableContentSure creates, saves and links one when this is null, then calls Update
		/// if the product already has an ID.
		/// </summary>
		public virtual EditableContent EditableContent
		{
			get { return DataSource.SelectByID<EditableContent>(EditableContentID); }
			set { EditableContentID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// The URL getter in Produkt.Logic returns null when this is null.
		/// </summary>
		public virtual Url Url
		{
			get { return DataSource.SelectByID<Url>(UrlID); }
			set { UrlID = value == null ? 0 : value.ID; }
		}

		public virtual SellingUnit SellingUnit
		{
			get { return DataSource.SelectByID<SellingUnit>(SellingUnitID); }
			set { SellingUnitID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// BasicUnit and SellingUnit share the SellingUnit type but use separate ID columns.
		/// </summary>
		public virtual SellingUnit BasicUnit
		{
			get { return DataSource.SelectByID<SellingUnit>(BasicUnitID); }
			set { BasicUnitID = value == null ? 0 : value.ID; }
		}

		public virtual Fotogalerie Fotogalerie
		{
			get { return DataSource.SelectByID<Fotogalerie>(FotogalerieID); }
			set { FotogalerieID = value == null ? 0 : value.ID; }
		}

		public virtual ExternalSource ExternalSource
		{
			get { return DataSource.SelectByID<ExternalSource>(ExternalSourceID); }
			set { ExternalSourceID = value == null ? 0 : value.ID; }
		}

		public virtual ImportSource ImportSource
		{
			get { return DataSource.SelectByID<ImportSource>(ImportSourceID); }
			set { ImportSourceID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Each Kids_ getter calls SelectWhereArray on every read and returns an empty array while
		/// ID is not positive, so an unsaved product reports no versions. The column string and the
		/// key selector name the same field and must be changed together.
		/// </summary>
		public virtual VerzeProduktu[] Kids_VerzeProduktu { get { return ID > 0 ? DataSource.SelectWhereArray<VerzeProduktu, int>("ProduktID", ID, a => a.ProduktID) : new VerzeProduktu[0]; } }

		/// <summary>
		/// CurrentLangSpecData in Produkt.Logic picks from these the version whose LanguageID is
		/// the current language.
		/// </summary>
		public virtual ProduktLangSpec[] Kids_ProduktyLangSpecs { get { return ID > 0 ? DataSource.SelectWhereArray<ProduktLangSpec, int>("ProduktID", ID, a => a.ProduktID) : new ProduktLangSpec[0]; } }

		public virtual InfoHodnotaProduktu[] Kids_InfoHodnotyProduktu { get { return ID > 0 ? DataSource.SelectWhereArray<InfoHodnotaProduktu, int>("ProduktID", ID, a => a.ProduktID) : new InfoHodnotaProduktu[0]; } }

		public virtual ProduktImage[] Kids_ProduktImages { get { return ID > 0 ? DataSource.SelectWhereArray<ProduktImage, int>("ProduktID", ID, a => a.ProduktID) : new ProduktImage[0]; } }

		public virtual ProduktKategorie[] Kids_ProduktyKategorie { get { return ID > 0 ? DataSource.SelectWhereArray<ProduktKategorie, int>("ProduktID", ID, a => a.ProduktID) : new ProduktKategorie[0]; } }

		public virtual ProduktDoplnek[] Kids_ProduktDoplnek_Doplnek { get { return ID > 0 ? DataSource.SelectWhereArray<ProduktDoplnek, int>("ProduktID", ID, a => a.ProduktID) : new ProduktDoplnek[0]; } }

		/// <summary>
		/// Links in which this product is the master (ProduktMasterID equals ID). PribuzneProdukty
		/// reads their ProduktKid, and AddPribuzny checks them so the same kid is linked only once.
		/// </summary>
		public virtual ProduktPribuzny[] Kids_ProduktyPribuzne_ProduktKid { get { return ID > 0 ? DataSource.SelectWhereArray<ProduktPribuzny, int>("ProduktMasterID", ID, a => a.ProduktMasterID) : new ProduktPribuzny[0]; } }

		/// <summary>
		/// Reverse direction: links in which this product is the kid, meaning other products list
		/// it as related. ZpetnePribuzneProduktyAll reads their ProduktMaster.
		/// </summary>
		public virtual ProduktPribuzny[] Kids_ProduktyPribuzne_ProduktMaster { get { return ID > 0 ? DataSource.SelectWhereArray<ProduktPribuzny, int>("ProduktKidID", ID, a => a.ProduktKidID) : new ProduktPribuzny[0]; } }

		public virtual ProduktTypDopravy[] Kids_ProduktTypDopravy { get { return ID > 0 ? DataSource.SelectWhereArray<ProduktTypDopravy, int>("ProduktID", ID, a => a.ProduktID) : new ProduktTypDopravy[0]; } }

		public virtual ProduktVarianta[] Kids_ProduktVarianta { get { return ID > 0 ? DataSource.SelectWhereArray<ProduktVarianta, int>("ProduktID", ID, a => a.ProduktID) : new ProduktVarianta[0]; } }

		/// <summary>
		/// Keyed by ProduktSestavaID, so these are the rows of the set that this product heads.
		/// PolozkySestavy maps them to the item products and drops any that resolve to null.
		/// </summary>
		public virtual SestavaProdukt[] Kids_SestavyProdukty_ProduktPolozka { get { return ID > 0 ? DataSource.SelectWhereArray<SestavaProdukt, int>("ProduktSestavaID", ID, a => a.ProduktSestavaID) : new SestavaProdukt[0]; } }

		public virtual FulltextWordLocation[] Kids_FulltextWordLocation { get { return ID > 0 ? DataSource.SelectWhereArray<FulltextWordLocation, int>("ProduktID", ID, a => a.ProduktID) : new FulltextWordLocation[0]; } }

		/// <summary>
		/// True only when every column except ID is empty. The weight counts as empty only when it
		/// is null, so a weight of 0 makes the product non-empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Aktivni.IsEmpty() && BasicUnitID.IsEmpty() && CenaBezDPH.IsEmpty() && CenaExID.IsEmpty() && Code.IsEmpty() && DoporucenaCenaID.IsEmpty() && DopravaZdarma.IsEmpty() && DphID.IsEmpty() && EAN.IsEmpty() && EditableContentID.IsEmpty() && ExternalSourceID.IsEmpty() && ExternalSourceIdent.IsEmpty() && FotogalerieID.IsEmpty() && HmotnostProDopravuKg == null && ImportSourceID.IsEmpty() && JeNovinka.IsEmpty() && JeTip.IsEmpty() && JeZlevneno.IsEmpty() && MarzeCenaID.IsEmpty() && MarzeProcent.IsEmpty() && MasterImageID.IsEmpty() && MaxPocetKusuDoKosiku.IsEmpty() && MetaDescription.IsEmpty() && MinPocetKusuDoKosiku.IsEmpty() && ModuloPocetKusuDoKosiku.IsEmpty() && NakupniCenaID.IsEmpty() && Nazev.IsEmpty() && NoDefaultLanguageVersion.IsEmpty() && ObjednaciKod.IsEmpty() && PocetKusuExterniSklad.IsEmpty() && PocetKusuSkladem.IsEmpty() && PocetKusuVBaleni.IsEmpty() && Popis.IsEmpty() && Preference.IsEmpty() && Prodano.IsEmpty() && ProdavejJenSklad.IsEmpty() && SellingUnitCountInBasicUnit.IsEmpty() && SellingUnitID.IsEmpty() && Title.IsEmpty() && TypProduktuID.IsEmpty() && UrlID.IsEmpty() && VyrobceID.IsEmpty(); } }

		/// <summary>
		/// CopyToEx copies the base fields, then every column including ID is copied, so the target
		/// refers to the same row. Relations travel only as their IDs, and no kid records are
		/// copied.
		/// </summary>
		public override void CopyTo(Produkt a)
		{
			base.CopyToEx(a);
			a.Aktivni = Aktivni;
			a.BasicUnitID = BasicUnitID;
			a.CenaBezDPH = CenaBezDPH;
			a.CenaExID = CenaExID;
			a.Code = Code;
			a.DoporucenaCenaID = DoporucenaCenaID;
			a.DopravaZdarma = DopravaZdarma;
			a.DphID = DphID;
			a.EAN = EAN;
			a.EditableContentID = EditableContentID;
			a.ExternalSourceID = ExternalSourceID;
			a.ExternalSourceIdent = ExternalSourceIdent;
			a.FotogalerieID = FotogalerieID;
			a.HmotnostProDopravuKg = HmotnostProDopravuKg;
			a.ID = ID;
			a.ImportSourceID = ImportSourceID;
			a.JeNovinka = JeNovinka;
			a.JeTip = JeTip;
			a.JeZlevneno = JeZlevneno;
			a.MarzeCenaID = MarzeCenaID;
			a.MarzeProcent = MarzeProcent;
			a.MasterImageID = MasterImageID;
			a.MaxPocetKusuDoKosiku = MaxPocetKusuDoKosiku;
			a.MetaDescription = MetaDescription;
			a.MinPocetKusuDoKosiku = MinPocetKusuDoKosiku;
			a.ModuloPocetKusuDoKosiku = ModuloPocetKusuDoKosiku;
			a.NakupniCenaID = NakupniCenaID;
			a.Nazev = Nazev;
			a.NoDefaultLanguageVersion = NoDefaultLanguageVersion;
			a.ObjednaciKod = ObjednaciKod;
			a.PocetKusuExterniSklad = PocetKusuExterniSklad;
			a.PocetKusuSkladem = PocetKusuSkladem;
			a.PocetKusuVBaleni = PocetKusuVBaleni;
			a.Popis = Popis;
			a.Preference = Preference;
			a.Prodano = Prodano;
			a.ProdavejJenSklad = ProdavejJenSklad;
			a.SellingUnitCountInBasicUnit = SellingUnitCountInBasicUnit;
			a.SellingUnitID = SellingUnitID;
			a.Title = Title;
			a.TypProduktuID = TypProduktuID;
			a.UrlID = UrlID;
			a.VyrobceID = VyrobceID;
		}

		public override bool Equals(Produkt b) { return EqualsDataEx(b); }
		/// <summary>
		/// A null argument gives false. Otherwise base fields come first, then each column in
		/// alphabetical order, and the first mismatch returns false. Text columns go through
		/// EqualsNotNull rather than !=.
		/// </summary>
		public override bool EqualsDataEx(Produkt b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (Aktivni != b.Aktivni) return false;
			if (BasicUnitID != b.BasicUnitID) return false;
			if (CenaBezDPH != b.CenaBezDPH) return false;
			if (CenaExID != b.CenaExID) return false;
			if (!Code.EqualsNotNull(b.Code)) return false;
			if (DoporucenaCenaID != b.DoporucenaCenaID) return false;
			if (DopravaZdarma != b.DopravaZdarma) return false;
			if (DphID != b.DphID) return false;
			if (!EAN.EqualsNotNull(b.EAN)) return false;
			if (EditableContentID != b.EditableContentID) return false;
			if (ExternalSourceID != b.ExternalSourceID) return false;
			if (!ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent)) return false;
			if (FotogalerieID != b.FotogalerieID) return false;
			// Lifted nullable comparison: two nulls are equal, while null against 0 counts as a
			// difference.
			if (HmotnostProDopravuKg != b.HmotnostProDopravuKg) return false;
			if (ID != b.ID) return false;
			if (ImportSourceID != b.ImportSourceID) return false;
			if (JeNovinka != b.JeNovinka) return false;
			if (JeTip != b.JeTip) return false;
			if (JeZlevneno != b.JeZlevneno) return false;
			if (MarzeCenaID != b.MarzeCenaID) return false;
			if (MarzeProcent != b.MarzeProcent) return false;
			if (MasterImageID != b.MasterImageID) return false;
			if (MaxPocetKusuDoKosiku != b.MaxPocetKusuDoKosiku) return false;
			if (!MetaDescription.EqualsNotNull(b.MetaDescription)) return false;
			if (MinPocetKusuDoKosiku != b.MinPocetKusuDoKosiku) return false;
			if (ModuloPocetKusuDoKosiku != b.ModuloPocetKusuDoKosiku) return false;
			if (NakupniCenaID != b.NakupniCenaID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (NoDefaultLanguageVersion != b.NoDefaultLanguageVersion) return false;
			if (!ObjednaciKod.EqualsNotNull(b.ObjednaciKod)) return false;
			if (PocetKusuExterniSklad != b.PocetKusuExterniSklad) return false;
			if (PocetKusuSkladem != b.PocetKusuSkladem) return false;
			if (PocetKusuVBaleni != b.PocetKusuVBaleni) return false;
			if (!Popis.EqualsNotNull(b.Popis)) return false;
			if (Preference != b.Preference) return false;
			if (Prodano != b.Prodano) return false;
			if (ProdavejJenSklad != b.ProdavejJenSklad) return false;
			if (SellingUnitCountInBasicUnit != b.SellingUnitCountInBasicUnit) return false;
			if (SellingUnitID != b.SellingUnitID) return false;
			if (!Title.EqualsNotNull(b.Title)) return false;
			if (TypProduktuID != b.TypProduktuID) return false;
			if (UrlID != b.UrlID) return false;
			if (VyrobceID != b.VyrobceID) return false;
			return true;
		}

		/// <summary>
		/// Every relation property and Kids_ array queries the data manager stored here, and
		/// Produkt.Logic also reads its Status and Nastaveni.
		/// </summary>
		public Produkt(IDataManager dataSource) { DataSource = dataSource; }
	}//Produkt
} //namespace ME.EShop.DataEx
