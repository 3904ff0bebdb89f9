/*
 * Maps a row of the Faktury table to an invoice record and back. ReadFrom fills it from a SQL row,
 * SetValue from typed values converted with the en-US culture, and SetImportValue from exported
 * text parsed with the cs-CZ culture. SaveToDict and SqlToTextBuilder write it out again, and all
 * of these use the seventeen column names in DATA_MEMBER_NAMES. The related currency, subjects,
 * series and payment records are looked up through DataSource by their stored IDs on each read,
 * and the items come from a query on FakturaID. ZbyvaUhradit combines the items' totals with
 * UhrazenoZalohou to give the amount still to pay.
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
	/// An invoice: number, symbols, dates, currency, supplier and customer, payment, items, and what was paid in advance.
	/// </summary>
	public partial class Faktura : BaseDataObjectEx<Faktura>
	{
		/// <summary>
		/// The table is named Faktury, not after the class, and DBTableName returns this name.
		/// </summary>
		public const string TABLE_NAME = "Faktury";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// All seventeen columns, including the dates and the decimal, are read by name;
		/// ReadFromFinish runs only once they are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			CisloFaktury = rd.GetString("CisloFaktury");
			CurrencyID = rd.GetInt32("CurrencyID");
			DatumSplatnosti = rd.GetDateTime("DatumSplatnosti");
			DatumUskutZdanPlneni = rd.GetDateTime("DatumUskutZdanPlneni");
			DatumVystaveni = rd.GetDateTime("DatumVystaveni");
			DodavatelSubjektID = rd.GetInt32("DodavatelSubjektID");
			ID = rd.GetInt32("ID");
			KonstantniSymbol = rd.GetString("KonstantniSymbol");
			OdberatelSubjektID = rd.GetInt32("OdberatelSubjektID");
			Odeslano = rd.GetBool("Odeslano");
			Poznamka = rd.GetString("Poznamka");
			RadaFakturyID = rd.GetInt32("RadaFakturyID");
			SpecifickySymbol = rd.GetString("SpecifickySymbol");
			TypPlatbyID = rd.GetInt32("TypPlatbyID");
			UhrazenoZalohou = rd.GetDecimal("UhrazenoZalohou");
			VariabilniSymbol = rd.GetString("VariabilniSymbol");
			ZpusobPlatbyID = rd.GetInt32("ZpusobPlatbyID");
			ReadFromFinish();
		}

		/// <summary>
		/// Typed values are converted with the en-US culture. String columns use an as-cast, so a
		/// value that is not a string, such as DBNull, becomes null. Names that match no case
		/// change nothing.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "CisloFaktury": CisloFaktury = objValue as string; break;
				case "CurrencyID": CurrencyID = objValue.ToIntOrDefault(); break;
				case "DatumSplatnosti": DatumSplatnosti = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "DatumUskutZdanPlneni": DatumUskutZdanPlneni = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "DatumVystaveni": DatumVystaveni = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "DodavatelSubjektID": DodavatelSubjektID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "KonstantniSymbol": KonstantniSymbol = objValue as string; break;
				case "OdberatelSubjektID": OdberatelSubjektID = objValue.ToIntOrDefault(); break;
				case "Odeslano": Odeslano = objValue.ToBoolOrDefault(); break;
				case "Poznamka": Poznamka = objValue as string; break;
				case "RadaFakturyID": RadaFakturyID = objValue.ToIntOrDefault(); break;
				case "SpecifickySymbol": SpecifickySymbol = objValue as string; break;
				case "TypPlatbyID": TypPlatbyID = objValue.ToIntOrDefault(); break;
				case "UhrazenoZalohou": UhrazenoZalohou = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "VariabilniSymbol": VariabilniSymbol = objValue as string; break;
				case "ZpusobPlatbyID": ZpusobPlatbyID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Strings, dates, the flag and the decimal go out unchanged; only the six foreign keys
		/// pass through NullifyZero, and ID is written only when bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CisloFaktury"] = CisloFaktury;
			dict["CurrencyID"] = CurrencyID.NullifyZero();
			dict["DatumSplatnosti"] = DatumSplatnosti;
			dict["DatumUskutZdanPlneni"] = DatumUskutZdanPlneni;
			dict["DatumVystaveni"] = DatumVystaveni;
			dict["DodavatelSubjektID"] = DodavatelSubjektID.NullifyZero();
			dict["KonstantniSymbol"] = KonstantniSymbol;
			dict["OdberatelSubjektID"] = OdberatelSubjektID.NullifyZero();
			dict["Odeslano"] = Odeslano;
			dict["Poznamka"] = Poznamka;
			dict["RadaFakturyID"] = RadaFakturyID.NullifyZero();
			dict["SpecifickySymbol"] = SpecifickySymbol;
			dict["TypPlatbyID"] = TypPlatbyID.NullifyZero();
			dict["UhrazenoZalohou"] = UhrazenoZalohou;
			dict["VariabilniSymbol"] = VariabilniSymbol;
			dict["ZpusobPlatbyID"] = ZpusobPlatbyID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Column names in output order; the Add calls below must follow the same order and count,
		/// each call matching its column's type.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CisloFaktury;CurrencyID;DatumSplatnosti;DatumUskutZdanPlneni;DatumVystaveni;DodavatelSubjektID;ID;KonstantniSymbol;OdberatelSubjektID;Odeslano;Poznamka;RadaFakturyID;SpecifickySymbol;TypPlatbyID;UhrazenoZalohou;VariabilniSymbol;ZpusobPlatbyID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddString(rd["CisloFaktury"], sb);
			Utils.AddInt(rd["CurrencyID"], sb);
			Utils.AddDateTime(rd["DatumSplatnosti"], sb);
			Utils.AddDateTime(rd["DatumUskutZdanPlneni"], sb);
			Utils.AddDateTime(rd["DatumVystaveni"], sb);
			Utils.AddInt(rd["DodavatelSubjektID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["KonstantniSymbol"], sb);
			Utils.AddInt(rd["OdberatelSubjektID"], sb);
			Utils.AddBool(rd["Odeslano"], sb);
			Utils.AddString(rd["Poznamka"], sb);
			Utils.AddInt(rd["RadaFakturyID"], sb);
			Utils.AddString(rd["SpecifickySymbol"], sb);
			Utils.AddInt(rd["TypPlatbyID"], sb);
			Utils.AddDecimal(rd["UhrazenoZalohou"], sb);
			Utils.AddString(rd["VariabilniSymbol"], sb);
			Utils.AddInt(rd["ZpusobPlatbyID"], sb);
		}

		/// <summary>
		/// Exported text is read with the cs-CZ culture for the dates and the decimal, unlike
		/// SetValue, which uses en-US; string columns go through Utils.ToStringFromExport.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "CisloFaktury": CisloFaktury = Utils.ToStringFromExport(strValue); break;
				case "CurrencyID": CurrencyID = strValue.ToIntOrDefault(); break;
				case "DatumSplatnosti": DatumSplatnosti = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "DatumUskutZdanPlneni": DatumUskutZdanPlneni = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "DatumVystaveni": DatumVystaveni = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "DodavatelSubjektID": DodavatelSubjektID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "KonstantniSymbol": KonstantniSymbol = Utils.ToStringFromExport(strValue); break;
				case "OdberatelSubjektID": OdberatelSubjektID = strValue.ToIntOrDefault(); break;
				case "Odeslano": Odeslano = strValue.ToBoolOrDefault(); break;
				case "Poznamka": Poznamka = Utils.ToStringFromExport(strValue); break;
				case "RadaFakturyID": RadaFakturyID = strValue.ToIntOrDefault(); break;
				case "SpecifickySymbol": SpecifickySymbol = Utils.ToStringFromExport(strValue); break;
				case "TypPlatbyID": TypPlatbyID = strValue.ToIntOrDefault(); break;
				case "UhrazenoZalohou": UhrazenoZalohou = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "VariabilniSymbol": VariabilniSymbol = Utils.ToStringFromExport(strValue); break;
				case "ZpusobPlatbyID": ZpusobPlatbyID = strValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// The same seventeen names in the same alphabetical order as the header; DataMemberNames
		/// hands out this one shared array.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {"CisloFaktury", "CurrencyID", "DatumSplatnosti", "DatumUskutZdanPlneni", "DatumVystaveni", "DodavatelSubjektID", "ID", "KonstantniSymbol", "OdberatelSubjektID", "Odeslano", "Poznamka", "RadaFakturyID", "SpecifickySymbol", "TypPlatbyID", "UhrazenoZalohou", "VariabilniSymbol", "ZpusobPlatbyID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string CisloFaktury {get; set;}
		public virtual int CurrencyID {get; set;}
		public virtual DateTime DatumSplatnosti {get; set;}
		public virtual DateTime DatumUskutZdanPlneni {get; set;}
		public virtual DateTime DatumVystaveni {get; set;}
		public virtual int DodavatelSubjektID {get; set;}
		public virtual string KonstantniSymbol {get; set;}
		public virtual int OdberatelSubjektID {get; set;}
		public virtual bool Odeslano {get; set;}
		public virtual string Poznamka {get; set;}
		public virtual int RadaFakturyID {get; set;}
		public virtual string SpecifickySymbol {get; set;}
		public virtual int TypPlatbyID {get; set;}
		/// <summary>
		/// The amount paid in advance; ZbyvaUhradit subtracts it from the items' total.
		/// </summary>
		public virtual decimal UhrazenoZalohou {get; set;}
		public virtual string VariabilniSymbol {get; set;}
		public virtual int ZpusobPlatbyID {get; set;}

		/// <summary>
		/// Each of these lookups queries DataSource with the stored ID on every read; assigning a
		/// record keeps only its ID, and null keeps 0.
		/// </summary>
		public virtual Currency Currency
		{
			get { return DataSource.SelectByID<Currency>(CurrencyID); }
			set { CurrencyID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Supplier and customer are both Subjekt records, told apart only by which key holds them.
		/// </summary>
		public virtual Subjekt DodavatelSubjekt
		{
			get { return DataSource.SelectByID<Subjekt>(DodavatelSubjektID); }
			set { DodavatelSubjektID = value == null ? 0 : value.ID; }
		}

		public virtual Subjekt OdberatelSubjekt
		{
			get { return DataSource.SelectByID<Subjekt>(OdberatelSubjektID); }
			set { OdberatelSubjektID = value == null ? 0 : value.ID; }
		}

		public virtual FakturaRada RadaFaktury
		{
			get { return DataSource.SelectByID<FakturaRada>(RadaFakturyID); }
			set { RadaFakturyID = value == null ? 0 : value.ID; }
		}

		public virtual FakturaZpusobPlatby ZpusobPlatby
		{
			get { return DataSource.SelectByID<FakturaZpusobPlatby>(ZpusobPlatbyID); }
			set { ZpusobPlatbyID = value == null ? 0 : value.ID; }
		}

		public virtual FakturaTypPlatby TypPlatby
		{
			get { return DataSource.SelectByID<FakturaTypPlatby>(TypPlatbyID); }
			set { TypPlatbyID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// An invoice without a positive ID gets an empty array and no query; otherwise the items
		/// are fetched by FakturaID on every read.
		/// </summary>
		public virtual FakturaPolozka[] Polozky { get { return ID > 0 ? DataSource.SelectWhereArray<FakturaPolozka, int>("FakturaID", ID, a => a.FakturaID) : new FakturaPolozka[0]; } }

		/// <summary>
		/// Sums CenaSDPH over the given items, giving 0 for none. Example: items of 1210 and 605
		/// give 1815, and with an advance of 500, ZbyvaUhradit is 1815 − 500 = 1315. An advance
		/// above the total makes it negative, and an invoice without an ID, whose Polozky is empty,
		/// yields minus the advance.
		/// </summary>
		public decimal GetCelkovaCenaSDPH(IEnumerable<FakturaPolozka> polozky) => polozky.Sum(a => a.CenaSDPH);
		/// <summary>
		/// The total with VAT less what was paid in advance.
		/// </summary>
		public decimal ZbyvaUhradit => GetCelkovaCenaSDPH(Polozky) - UhrazenoZalohou;

		/// <summary>
		/// Every column except ID counts, so the invoice is empty only when all sixteen of them are
		/// empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return CisloFaktury.IsEmpty() && CurrencyID.IsEmpty() && DatumSplatnosti.IsEmpty() && DatumUskutZdanPlneni.IsEmpty() && DatumVystaveni.IsEmpty() && DodavatelSubjektID.IsEmpty() && KonstantniSymbol.IsEmpty() && OdberatelSubjektID.IsEmpty() && Odeslano.IsEmpty() && Poznamka.IsEmpty() && RadaFakturyID.IsEmpty() && SpecifickySymbol.IsEmpty() && TypPlatbyID.IsEmpty() && UhrazenoZalohou.IsEmpty() && VariabilniSymbol.IsEmpty() && ZpusobPlatbyID.IsEmpty(); } }

		/// <summary>
		/// base.CopyToEx runs first, then every column is copied, ID included.
		/// </summary>
		public override void CopyTo(Faktura a)
		{
			base.CopyToEx(a);
			a.CisloFaktury = CisloFaktury;
			a.CurrencyID = CurrencyID;
			a.DatumSplatnosti = DatumSplatnosti;
			a.DatumUskutZdanPlneni = DatumUskutZdanPlneni;
			a.DatumVystaveni = DatumVystaveni;
			a.DodavatelSubjektID = DodavatelSubjektID;
			a.ID = ID;
			a.KonstantniSymbol = KonstantniSymbol;
			a.OdberatelSubjektID = OdberatelSubjektID;
			a.Odeslano = Odeslano;
			a.Poznamka = Poznamka;
			a.RadaFakturyID = RadaFakturyID;
			a.SpecifickySymbol = SpecifickySymbol;
			a.TypPlatbyID = TypPlatbyID;
			a.UhrazenoZalohou = UhrazenoZalohou;
			a.VariabilniSymbol = VariabilniSymbol;
			a.ZpusobPlatbyID = ZpusobPlatbyID;
		}

		public override bool Equals(Faktura b) { return EqualsDataEx(b); }
		/// <summary>
		/// After the null check and base.EqualsEx, the columns are compared in turn and the first
		/// difference returns false; strings use EqualsNotNull, the rest use plain inequality. The
		/// items are not compared.
		/// </summary>
		public override bool EqualsDataEx(Faktura b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (!CisloFaktury.EqualsNotNull(b.CisloFaktury)) return false;
			if (CurrencyID != b.CurrencyID) return false;
			if (DatumSplatnosti != b.DatumSplatnosti) return false;
			if (DatumUskutZdanPlneni != b.DatumUskutZdanPlneni) return false;
			if (DatumVystaveni != b.DatumVystaveni) return false;
			if (DodavatelSubjektID != b.DodavatelSubjektID) return false;
			if (ID != b.ID) return false;
			if (!KonstantniSymbol.EqualsNotNull(b.KonstantniSymbol)) return false;
			if (OdberatelSubjektID != b.OdberatelSubjektID) return false;
			if (Odeslano != b.Odeslano) return false;
			if (!Poznamka.EqualsNotNull(b.Poznamka)) return false;
			if (RadaFakturyID != b.RadaFakturyID) return false;
			if (!SpecifickySymbol.EqualsNotNull(b.SpecifickySymbol)) return false;
			if (TypPlatbyID != b.TypPlatbyID) return false;
			if (UhrazenoZalohou != b.UhrazenoZalohou) return false;
			if (!VariabilniSymbol.EqualsNotNull(b.VariabilniSymbol)) return false;
			if (ZpusobPlatbyID != b.ZpusobPlatbyID) return false;
			return true;
		}

		/// <summary>
		/// Only DataSource is set; the columns declared here keep their type defaults until they
		/// are assigned or read.
		/// </summary>
		public Faktura(IDataManager dataSource) { DataSource = dataSource; }
	}//Faktura
} //namespace ME.EShop.DataEx
