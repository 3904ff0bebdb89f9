/*
 * Represents one shipment row of the ObjednavkaExpedice table, linked by ObjednavkaID and
 * FakturaUniID. Its delivery and payment name, net price and VAT rate are stored on the row itself
 * rather than looked up by ID. It moves values between a SqlDataReader, name-value setters, a save
 * dictionary and a semicolon text export, in the same way as the other data objects. Shipment
 * items are found through their ExpediceID. Gross prices, VAT and totals are computed on each read
 * from the stored net prices, the rates and those items. Deleting a shipment removes its items
 * first.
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
	/// A shipment of (part of) an order: its date, items, the delivery and payment charged with it, and the invoice issued for it.
	/// </summary>
	public partial class ObjednavkaExpedice : BaseDataObjectEx<ObjednavkaExpedice>
	{
		public const string TABLE_NAME = "ObjednavkaExpedice";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Loads every column from the current row, with ReadFromFinish last so the base class sees
		/// a complete object.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			DatumExpedice = rd.GetDateTime("DatumExpedice");
			FakturaUniID = rd.GetInt32("FakturaUniID");
			ID = rd.GetInt32("ID");
			ObjednavkaID = rd.GetInt32("ObjednavkaID");
			TypDopravyCenaBezDPH = rd.GetDecimal("TypDopravyCenaBezDPH");
			TypDopravyDPHProc = rd.GetDecimal("TypDopravyDPHProc");
			TypDopravyNazev = rd.GetString("TypDopravyNazev");
			TypPlatbyCenaBezDPH = rd.GetDecimal("TypPlatbyCenaBezDPH");
			TypPlatbyDPHProc = rd.GetDecimal("TypPlatbyDPHProc");
			TypPlatbyNazev = rd.GetString("TypPlatbyNazev");
			ReadFromFinish();
		}

		/// <summary>
		/// Assigns one column by name. Decimals and dates are parsed with en-US, and unknown names
		/// are ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "DatumExpedice": DatumExpedice = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "FakturaUniID": FakturaUniID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ObjednavkaID": ObjednavkaID = objValue.ToIntOrDefault(); break;
				case "TypDopravyCenaBezDPH": TypDopravyCenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "TypDopravyDPHProc": TypDopravyDPHProc = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "TypDopravyNazev": TypDopravyNazev = objValue as string; break;
				case "TypPlatbyCenaBezDPH": TypPlatbyCenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "TypPlatbyDPHProc": TypPlatbyDPHProc = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "TypPlatbyNazev": TypPlatbyNazev = objValue as string; break;
			}
		}

		/// <summary>
		/// Keys go through NullifyZero, while prices and rates are written as they are, so a price
		/// of 0 stays 0. ID is written only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["DatumExpedice"] = DatumExpedice;
			dict["FakturaUniID"] = FakturaUniID.NullifyZero();
			dict["ObjednavkaID"] = ObjednavkaID.NullifyZero();
			dict["TypDopravyCenaBezDPH"] = TypDopravyCenaBezDPH;
			dict["TypDopravyDPHProc"] = TypDopravyDPHProc;
			dict["TypDopravyNazev"] = TypDopravyNazev;
			dict["TypPlatbyCenaBezDPH"] = TypPlatbyCenaBezDPH;
			dict["TypPlatbyDPHProc"] = TypPlatbyDPHProc;
			dict["TypPlatbyNazev"] = TypPlatbyNazev;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Column order of the text export, which must match the append order in SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = "DatumExpedice;FakturaUniID;ID;ObjednavkaID;TypDopravyCenaBezDPH;TypDopravyDPHProc;TypDopravyNazev;TypPlatbyCenaBezDPH;TypPlatbyDPHProc;TypPlatbyNazev";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddDateTime(rd["DatumExpedice"], sb);
			Utils.AddInt(rd["FakturaUniID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ObjednavkaID"], sb);
			Utils.AddDecimal(rd["TypDopravyCenaBezDPH"], sb);
			Utils.AddDecimal(rd["TypDopravyDPHProc"], sb);
			Utils.AddString(rd["TypDopravyNazev"], sb);
			Utils.AddDecimal(rd["TypPlatbyCenaBezDPH"], sb);
			Utils.AddDecimal(rd["TypPlatbyDPHProc"], sb);
			Utils.AddString(rd["TypPlatbyNazev"], sb);
		}

		/// <summary>
		/// Text import counterpart of SetValue, which parses decimals and dates with cs-CZ and
		/// passes strings through Utils.ToStringFromExport.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "DatumExpedice": DatumExpedice = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "FakturaUniID": FakturaUniID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ObjednavkaID": ObjednavkaID = strValue.ToIntOrDefault(); break;
				case "TypDopravyCenaBezDPH": TypDopravyCenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "TypDopravyDPHProc": TypDopravyDPHProc = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "TypDopravyNazev": TypDopravyNazev = Utils.ToStringFromExport(strValue); break;
				case "TypPlatbyCenaBezDPH": TypPlatbyCenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "TypPlatbyDPHProc": TypPlatbyDPHProc = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "TypPlatbyNazev": TypPlatbyNazev = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"DatumExpedice", "FakturaUniID", "ID", "ObjednavkaID", "TypDopravyCenaBezDPH", "TypDopravyDPHProc", "TypDopravyNazev", "TypPlatbyCenaBezDPH", "TypPlatbyDPHProc", "TypPlatbyNazev"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		/// <summary>
		/// The delivery and payment prices are net amounts. The DPHProc fields hold the VAT rate
		/// from which the gross values below are derived.
		/// </summary>
		public virtual DateTime DatumExpedice {get; set;}
		public virtual int FakturaUniID {get; set;}
		public virtual int ObjednavkaID {get; set;}
		public virtual decimal TypDopravyCenaBezDPH {get; set;}
		public virtual decimal TypDopravyDPHProc {get; set;}
		public virtual string TypDopravyNazev {get; set;}
		public virtual decimal TypPlatbyCenaBezDPH {get; set;}
		public virtual decimal TypPlatbyDPHProc {get; set;}
		public virtual string TypPlatbyNazev {get; set;}

		/// <summary>
		/// This points to the Objednavka type by ObjednavkaID. Each read queries DataSource, and
		/// setting null stores 0.
		/// </summary>
		public virtual Objednavka Objednavka
		{
			get { return DataSource.SelectByID<Objednavka>(ObjednavkaID); }
			set { ObjednavkaID = value == null ? 0 : value.ID; }
		}

		public virtual FakturaUni FakturaUni
		{
			get { return DataSource.SelectByID<FakturaUni>(FakturaUniID); }
			set { FakturaUniID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A shipment with ID 0 or less yields an empty array. Otherwise the items with a matching
		/// ExpediceID are queried again on every access.
		/// </summary>
		public virtual ObjednavkaExpedicePolozka[] Polozky { get { return ID > 0 ? DataSource.SelectWhereArray<ObjednavkaExpedicePolozka, int>("ExpediceID", ID, a => a.ExpediceID) : new ObjednavkaExpedicePolozka[0]; } }

		/// <summary>
		/// Gross price from the net price and rate via CiselnikDPH.ComputeCenaSDPH_Presna. The VAT
		/// amount is the difference, so if a net price of 50 came out at 60.5 gross, TypDopravyDPH
		/// would be 10.5.
		/// </summary>
		public decimal TypDopravyCenaSDPH => CiselnikDPH.ComputeCenaSDPH_Presna(TypDopravyCenaBezDPH, TypDopravyDPHProc);
		public decimal TypDopravyDPH => TypDopravyCenaSDPH - TypDopravyCenaBezDPH;
		public decimal TypPlatbyCenaSDPH => CiselnikDPH.ComputeCenaSDPH_Presna(TypPlatbyCenaBezDPH, TypPlatbyDPHProc);
		public decimal TypPlatbyDPH => TypPlatbyCenaSDPH - TypPlatbyCenaBezDPH;
		/// <summary>
		/// Items plus delivery plus payment.
		/// </summary>
		public decimal TotalCenaBezDPH => Polozky.Sum(a => a.CenaBezDPH) + TypDopravyCenaBezDPH + TypPlatbyCenaBezDPH;
		/// <summary>
		/// Sums the gross price of the items and adds the gross delivery and payment prices. For
		/// example, items of 121 plus delivery of 60.5 plus payment of 0 give 181.5.
		/// </summary>
		public decimal TotalCenaSDPH => Polozky.Sum(a => a.CenaSDPH) + TypDopravyCenaSDPH + TypPlatbyCenaSDPH;
		/// <summary>
		/// Computed as a difference of the two totals, so it runs the item query twice.
		/// </summary>
		public decimal TotalDPH => TotalCenaSDPH - TotalCenaBezDPH;

		/// <summary>
		/// The shipment's items go with it, so their quantities count as not shipped again.
		/// </summary>
		public override void Delete()
		{
			// The items are deleted one by one with DeleteSmart before the row itself, while the
			// ID they are found by still leads to them.
			foreach (var a in Polozky) a.DeleteSmart();
			base.Delete();
		}

		/// <summary>
		/// Empty when all columns except ID pass IsEmpty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return DatumExpedice.IsEmpty() && FakturaUniID.IsEmpty() && ObjednavkaID.IsEmpty() && TypDopravyCenaBezDPH.IsEmpty() && TypDopravyDPHProc.IsEmpty() && TypDopravyNazev.IsEmpty() && TypPlatbyCenaBezDPH.IsEmpty() && TypPlatbyDPHProc.IsEmpty() && TypPlatbyNazev.IsEmpty(); } }

		/// <summary>
		/// Copies the base state first and then every column, ID included.
		/// </summary>
		public override void CopyTo(ObjednavkaExpedice a)
		{
			base.CopyToEx(a);
			a.DatumExpedice = DatumExpedice;
			a.FakturaUniID = FakturaUniID;
			a.ID = ID;
			a.ObjednavkaID = ObjednavkaID;
			a.TypDopravyCenaBezDPH = TypDopravyCenaBezDPH;
			a.TypDopravyDPHProc = TypDopravyDPHProc;
			a.TypDopravyNazev = TypDopravyNazev;
			a.TypPlatbyCenaBezDPH = TypPlatbyCenaBezDPH;
			a.TypPlatbyDPHProc = TypPlatbyDPHProc;
			a.TypPlatbyNazev = TypPlatbyNazev;
		}

		public override bool Equals(ObjednavkaExpedice b) { return EqualsDataEx(b); }
		/// <summary>
		/// Compares the base state and then each column, ID included, with the strings through
		/// EqualsNotNull.
		/// </summary>
		public override bool EqualsDataEx(ObjednavkaExpedice b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (DatumExpedice != b.DatumExpedice) return false;
			if (FakturaUniID != b.FakturaUniID) return false;
			if (ID != b.ID) return false;
			if (ObjednavkaID != b.ObjednavkaID) return false;
			if (TypDopravyCenaBezDPH != b.TypDopravyCenaBezDPH) return false;
			if (TypDopravyDPHProc != b.TypDopravyDPHProc) return false;
			if (!TypDopravyNazev.EqualsNotNull(b.TypDopravyNazev)) return false;
			if (TypPlatbyCenaBezDPH != b.TypPlatbyCenaBezDPH) return false;
			if (TypPlatbyDPHProc != b.TypPlatbyDPHProc) return false;
			if (!TypPlatbyNazev.EqualsNotNull(b.TypPlatbyNazev)) return false;
			return true;
		}

		/// <summary>
		/// The data manager given here serves the order, invoice and item lookups.
		/// </summary>
		public ObjednavkaExpedice(IDataManager dataSource) { DataSource = dataSource; }
	}//ObjednavkaExpedice
} //namespace ME.EShop.DataEx
