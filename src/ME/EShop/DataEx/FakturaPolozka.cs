/*
 * Maps one invoice line from the FakturyPolozky table: a price without VAT, the ID of a VAT-rate
 * record and the ID of the owning invoice. It has the same read, save, text export and import
 * members as the other invoice records. It also derives the price with VAT through the referenced
 * CiselnikDPH, and the VAT amount as the difference between the two prices.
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
	/// One line of an invoice with its price without VAT and its VAT rate.
	/// </summary>
	public partial class FakturaPolozka : BaseDataObjectEx<FakturaPolozka>
	{
		public const string TABLE_NAME = "FakturyPolozky";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			CenaBezDPH = rd.GetDecimal("CenaBezDPH");
			DphID = rd.GetInt32("DphID");
			FakturaID = rd.GetInt32("FakturaID");
			ID = rd.GetInt32("ID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				// Object values are parsed as decimals under en-US rules, with a decimal point as
				// in 12.50. SetImportValue uses cs-CZ instead.
				case "CenaBezDPH": CenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "DphID": DphID = objValue.ToIntOrDefault(); break;
				case "FakturaID": FakturaID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// The price is written as is, so a zero price is saved as zero. The VAT and invoice
		/// references go through NullifyZero, and ID is written only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CenaBezDPH"] = CenaBezDPH;
			dict["DphID"] = DphID.NullifyZero();
			dict["FakturaID"] = FakturaID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Column order matches SqlToTextBuilder below and DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CenaBezDPH;DphID;FakturaID;ID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddDecimal(rd["CenaBezDPH"], sb);
			Utils.AddInt(rd["DphID"], sb);
			Utils.AddInt(rd["FakturaID"], sb);
			Utils.AddInt(rd["ID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				// Import text is read with cs-CZ, where the decimal separator is a comma, so
				// exported text such as 12,50 reads back as 12.50.
				case "CenaBezDPH": CenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "DphID": DphID = strValue.ToIntOrDefault(); break;
				case "FakturaID": FakturaID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"CenaBezDPH", "DphID", "FakturaID", "ID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual decimal CenaBezDPH {get; set;}
		public virtual int DphID {get; set;}
		public virtual int FakturaID {get; set;}

		/// <summary>
		/// Each read looks the invoice up through DataSource.SelectByID. Assigning null stores 0 as
		/// the invoice ID.
		/// </summary>
		public virtual Faktura Faktura
		{
			get { return DataSource.SelectByID<Faktura>(FakturaID); }
			set { FakturaID = value == null ? 0 : value.ID; }
		}

		public virtual CiselnikDPH Dph
		{
			get { return DataSource.SelectByID<CiselnikDPH>(DphID); }
			set { DphID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Without a VAT record, the price with VAT equals the price without it. For example,
		/// CenaBezDPH 100 and no Dph give CenaSDPH 100 and DPH 0. Each read of Dph calls SelectByID
		/// again, and DPH reads CenaSDPH, so one DPH read repeats those lookups.
		/// </summary>
		public decimal CenaSDPH => Dph == null ? CenaBezDPH : Dph.ComputeCenaSDPH_Presna(CenaBezDPH);
		public decimal DPH => CenaSDPH - CenaBezDPH;

		/// <summary>
		/// True only when the price, the VAT rate and the invoice are all empty; ID is ignored.
		/// </summary>
		protected override bool IsEmptyRaw { get { return CenaBezDPH.IsEmpty() && DphID.IsEmpty() && FakturaID.IsEmpty(); } }

		public override void CopyTo(FakturaPolozka a)
		{
			base.CopyToEx(a);
			a.CenaBezDPH = CenaBezDPH;
			a.DphID = DphID;
			a.FakturaID = FakturaID;
			a.ID = ID;
		}

		public override bool Equals(FakturaPolozka b) { return EqualsDataEx(b); }
		/// <summary>
		/// A null argument gives false. Base state is compared through EqualsEx first, then each
		/// column, including ID.
		/// </summary>
		public override bool EqualsDataEx(FakturaPolozka b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (CenaBezDPH != b.CenaBezDPH) return false;
			if (DphID != b.DphID) return false;
			if (FakturaID != b.FakturaID) return false;
			if (ID != b.ID) return false;
			return true;
		}

		public FakturaPolozka(IDataManager dataSource) { DataSource = dataSource; }
	}//FakturaPolozka
} //namespace ME.EShop.DataEx
