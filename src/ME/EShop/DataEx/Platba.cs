/*
 * Represents one payment row of the Platby table. Its amount, currency, date and the KS, SS and VS
 * strings are kept as plain columns, and the payer, invoice, order and payment type are linked by
 * int IDs resolved through the IDataManager given to the constructor. It moves values between a
 * SqlDataReader, name-value setters, a save dictionary, a semicolon text export and the
 * I_Platba_Data object of the visitor-status service. Lists convert in both directions through
 * SaveToList and CreateListFrom. ObjednavkaEx finds its payments by this class's ObjednavkaID and
 * sums their Castka.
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
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// A payment received: date, currency and amount, payment symbols, payer, invoice, order and payment type.
	/// </summary>
	public partial class Platba : BaseDataObjectEx<Platba>
	{
		public const string TABLE_NAME = "Platby";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Loads every column from the current reader row and then calls ReadFromFinish last.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			Castka = rd.GetDecimal("Castka");
			CurrencyID = rd.GetInt32("CurrencyID");
			Datum = rd.GetDateTime("Datum");
			FakturaID = rd.GetInt32("FakturaID");
			ID = rd.GetInt32("ID");
			KS = rd.GetString("KS");
			ObjednavkaID = rd.GetInt32("ObjednavkaID");
			SS = rd.GetString("SS");
			SubjektID = rd.GetInt32("SubjektID");
			TypPlatbyID = rd.GetInt32("TypPlatbyID");
			VS = rd.GetString("VS");
			ReadFromFinish();
		}

		/// <summary>
		/// Assigns one column by name. Castka and Datum are parsed with en-US, and strings that are
		/// not of type string become null. Unknown names are ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "Castka": Castka = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "CurrencyID": CurrencyID = objValue.ToIntOrDefault(); break;
				case "Datum": Datum = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "FakturaID": FakturaID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "KS": KS = objValue as string; break;
				case "ObjednavkaID": ObjednavkaID = objValue.ToIntOrDefault(); break;
				case "SS": SS = objValue as string; break;
				case "SubjektID": SubjektID = objValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = objValue.ToIntOrDefault(); break;
				case "VS": VS = objValue as string; break;
			}
		}

		/// <summary>
		/// Only the int keys go through NullifyZero. Castka is written as it is, so an amount of 0
		/// is stored as 0. ID is added only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Castka"] = Castka;
			dict["CurrencyID"] = CurrencyID.NullifyZero();
			dict["Datum"] = Datum;
			dict["FakturaID"] = FakturaID.NullifyZero();
			dict["KS"] = KS;
			dict["ObjednavkaID"] = ObjednavkaID.NullifyZero();
			dict["SS"] = SS;
			dict["SubjektID"] = SubjektID.NullifyZero();
			dict["TypPlatbyID"] = TypPlatbyID.NullifyZero();
			dict["VS"] = VS;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The semicolon header order must match the append order of SqlToTextBuilder below.
		/// </summary>
		public const string SqlToTextBuilderHeader = "Castka;CurrencyID;Datum;FakturaID;ID;KS;ObjednavkaID;SS;SubjektID;TypPlatbyID;VS";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddDecimal(rd["Castka"], sb);
			Utils.AddInt(rd["CurrencyID"], sb);
			Utils.AddDateTime(rd["Datum"], sb);
			Utils.AddInt(rd["FakturaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["KS"], sb);
			Utils.AddInt(rd["ObjednavkaID"], sb);
			Utils.AddString(rd["SS"], sb);
			Utils.AddInt(rd["SubjektID"], sb);
			Utils.AddInt(rd["TypPlatbyID"], sb);
			Utils.AddString(rd["VS"], sb);
		}

		/// <summary>
		/// Text import counterpart of SetValue, parsing with cs-CZ and passing KS, SS and VS
		/// through Utils.ToStringFromExport.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "Castka": Castka = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "CurrencyID": CurrencyID = strValue.ToIntOrDefault(); break;
				case "Datum": Datum = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "FakturaID": FakturaID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "KS": KS = Utils.ToStringFromExport(strValue); break;
				case "ObjednavkaID": ObjednavkaID = strValue.ToIntOrDefault(); break;
				case "SS": SS = Utils.ToStringFromExport(strValue); break;
				case "SubjektID": SubjektID = strValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = strValue.ToIntOrDefault(); break;
				case "VS": VS = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"Castka", "CurrencyID", "Datum", "FakturaID", "ID", "KS", "ObjednavkaID", "SS", "SubjektID", "TypPlatbyID", "VS"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		/// <summary>
		/// Castka carries no currency of its own, and CurrencyID says which currency it is in.
		/// </summary>
		public virtual decimal Castka {get; set;}
		public virtual int CurrencyID {get; set;}
		public virtual DateTime Datum {get; set;}
		public virtual int FakturaID {get; set;}
		public virtual string KS {get; set;}
		public virtual int ObjednavkaID {get; set;}
		public virtual string SS {get; set;}
		public virtual int SubjektID {get; set;}
		public virtual int TypPlatbyID {get; set;}
		public virtual string VS {get; set;}

		/// <summary>
		/// Each getter queries DataSource on every read. Each setter stores only the ID, and null
		/// becomes 0.
		/// </summary>
		public virtual Currency Currency
		{
			get { return DataSource.SelectByID<Currency>(CurrencyID); }
			set { CurrencyID = value == null ? 0 : value.ID; }
		}

		public virtual Subjekt Subjekt
		{
			get { return DataSource.SelectByID<Subjekt>(SubjektID); }
			set { SubjektID = value == null ? 0 : value.ID; }
		}

		public virtual FakturaUni Faktura
		{
			get { return DataSource.SelectByID<FakturaUni>(FakturaID); }
			set { FakturaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// This is the link that ObjednavkaEx.Kids_Platby queries in reverse, so changing
		/// ObjednavkaID moves the payment to another order's list.
		/// </summary>
		public virtual ObjednavkaEx Objednavka
		{
			get { return DataSource.SelectByID<ObjednavkaEx>(ObjednavkaID); }
			set { ObjednavkaID = value == null ? 0 : value.ID; }
		}

		public virtual TypPlatby TypPlatby
		{
			get { return DataSource.SelectByID<TypPlatby>(TypPlatbyID); }
			set { TypPlatbyID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Passes the columns positionally to NewPlatba. Keys go through NullifyZero and the three
		/// strings through NullifyEmpty, while ID is not passed.
		/// </summary>
		internal I_Platba_Data SaveToData()
		{
			return DataSource.CF.Cms.VisitorStatusServices.NewPlatba(Datum, CurrencyID.NullifyZero(), Castka, VS.NullifyEmpty(), SS.NullifyEmpty(), KS.NullifyEmpty(),
				SubjektID.NullifyZero(), FakturaID.NullifyZero(), ObjednavkaID.NullifyZero(), TypPlatbyID.NullifyZero());
		}
		/// <summary>
		/// A null source gives null. GetValueOrDefault turns a missing amount into 0 and a missing
		/// date into DateTime.MinValue.
		/// </summary>
		public static Platba CreateFromData(I_Platba_Data src, IDataManager dataSource)
		{
			if (src == null) return null;
			return new Platba(dataSource)
			{
				Datum = src.Datum.GetValueOrDefault(), CurrencyID = src.CurrencyID.GetValueOrDefault(), Castka = src.Castka.GetValueOrDefault(), VS = src.VS, SS = src.SS, KS = src.KS,
				SubjektID = src.SubjektID.GetValueOrDefault(), FakturaID = src.FakturaID.GetValueOrDefault(), ObjednavkaID = src.ObjednavkaID.GetValueOrDefault(), TypPlatbyID = src.TypPlatbyID.GetValueOrDefault(),
			};
		}
		/// <summary>
		/// Null input gives null, not an empty list.
		/// </summary>
		public static List<I_Platba_Data> SaveToList(IEnumerable<Platba> arrSrc) => arrSrc?.Select(a => a.SaveToData()).ToList();
		/// <summary>
		/// A null sequence yields null. A null element becomes a null entry, since CreateFromData
		/// returns null for it.
		/// </summary>
		public static List<Platba> CreateListFrom(IEnumerable<I_Platba_Data> arrSrc, IDataManager dataSource) => arrSrc?.Select(a => CreateFromData(a, dataSource)).ToList();

		/// <summary>
		/// Empty when every column except ID passes IsEmpty, so a row with only an amount of 0 and
		/// no other values counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Castka.IsEmpty() && CurrencyID.IsEmpty() && Datum.IsEmpty() && FakturaID.IsEmpty() && KS.IsEmpty() && ObjednavkaID.IsEmpty() && SS.IsEmpty() && SubjektID.IsEmpty() && TypPlatbyID.IsEmpty() && VS.IsEmpty(); } }

		/// <summary>
		/// Copies the base state first and then every column, ID included.
		/// </summary>
		public override void CopyTo(Platba a)
		{
			base.CopyToEx(a);
			a.Castka = Castka;
			a.CurrencyID = CurrencyID;
			a.Datum = Datum;
			a.FakturaID = FakturaID;
			a.ID = ID;
			a.KS = KS;
			a.ObjednavkaID = ObjednavkaID;
			a.SS = SS;
			a.SubjektID = SubjektID;
			a.TypPlatbyID = TypPlatbyID;
			a.VS = VS;
		}

		public override bool Equals(Platba b) { return EqualsDataEx(b); }
		/// <summary>
		/// Compares the base state and then each column, ID included, with KS, SS and VS through
		/// EqualsNotNull.
		/// </summary>
		public override bool EqualsDataEx(Platba b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (Castka != b.Castka) return false;
			if (CurrencyID != b.CurrencyID) return false;
			if (Datum != b.Datum) return false;
			if (FakturaID != b.FakturaID) return false;
			if (ID != b.ID) return false;
			if (!KS.EqualsNotNull(b.KS)) return false;
			if (ObjednavkaID != b.ObjednavkaID) return false;
			if (!SS.EqualsNotNull(b.SS)) return false;
			if (SubjektID != b.SubjektID) return false;
			if (TypPlatbyID != b.TypPlatbyID) return false;
			if (!VS.EqualsNotNull(b.VS)) return false;
			return true;
		}

		/// <summary>
		/// The data manager given here serves every navigation lookup of this payment and its
		/// service conversions.
		/// </summary>
		public Platba(IDataManager dataSource) { DataSource = dataSource; }
	}//Platba
} //namespace ME.EShop.DataEx
