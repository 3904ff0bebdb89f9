/*
 * Maps a per-country price row for a payment type: net price CenaBezDPH plus country, VAT and
 * payment-type IDs. The navigation properties fetch the referenced rows through DataSource on each
 * read. CenaSDPH derives the gross price from the fetched VAT row. Find selects the row for one
 * country from the payment type's Kids_TypPlatbyCountry. Reader, setter, dictionary and export
 * members share one five-column set in a fixed order.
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
	/// The price of a payment type for orders to a foreign country.
	/// </summary>
	public partial class TypPlatbyCountry : BaseDataObjectEx<TypPlatbyCountry>
	{
		public const string TABLE_NAME = "TypPlatbyCountry";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			CenaBezDPH = rd.GetDecimal("CenaBezDPH");
			CountryID = rd.GetInt32("CountryID");
			DphID = rd.GetInt32("DphID");
			ID = rd.GetInt32("ID");
			TypPlatbyID = rd.GetInt32("TypPlatbyID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				// Decimals are parsed here with en-US, whereas SetImportValue uses cs-CZ for
				// export text. The two paths are not interchangeable for price strings.
				case "CenaBezDPH": CenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "CountryID": CountryID = objValue.ToIntOrDefault(); break;
				case "DphID": DphID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// The price is written unchanged, so zero stays zero. Foreign keys pass through
			// NullifyZero.
			dict["CenaBezDPH"] = CenaBezDPH;
			dict["CountryID"] = CountryID.NullifyZero();
			dict["DphID"] = DphID.NullifyZero();
			dict["TypPlatbyID"] = TypPlatbyID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "CenaBezDPH;CountryID;DphID;ID;TypPlatbyID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddDecimal(rd["CenaBezDPH"], sb);
			Utils.AddInt(rd["CountryID"], sb);
			Utils.AddInt(rd["DphID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["TypPlatbyID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "CenaBezDPH": CenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "CountryID": CountryID = strValue.ToIntOrDefault(); break;
				case "DphID": DphID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"CenaBezDPH", "CountryID", "DphID", "ID", "TypPlatbyID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual decimal CenaBezDPH {get; set;}
		public virtual int CountryID {get; set;}
		public virtual int DphID {get; set;}
		public virtual int TypPlatbyID {get; set;}

		/// <summary>
		/// Each navigation property queries SelectByID on every read and stores only the ID on
		/// write, with null becoming 0.
		/// </summary>
		public virtual TypPlatby TypPlatby
		{
			get { return DataSource.SelectByID<TypPlatby>(TypPlatbyID); }
			set { TypPlatbyID = value == null ? 0 : value.ID; }
		}

		public virtual Country Country
		{
			get { return DataSource.SelectByID<Country>(CountryID); }
			set { CountryID = value == null ? 0 : value.ID; }
		}

		public virtual CiselnikDPH Dph
		{
			get { return DataSource.SelectByID<CiselnikDPH>(DphID); }
			set { DphID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Computed on every read, and Dph can be fetched twice. With no VAT row the net price is
		/// returned as is, for example CenaBezDPH 40 gives 40. Otherwise ComputeCenaSDPH_Presna
		/// produces the gross amount.
		/// </summary>
		public decimal CenaSDPH => Dph == null ? CenaBezDPH : Dph.ComputeCenaSDPH_Presna(CenaBezDPH);
		/// <summary>
		/// The row of the payment type for the country, or null.
		/// </summary>
		public static TypPlatbyCountry Find(TypPlatby typPlatby, Alvivel.Interfaces.Cms.DataEx.ICountry country) => typPlatby.Kids_TypPlatbyCountry.FirstOrDefault(a => a.CountryID == country.ID);

		/// <summary>
		/// The price counts toward emptiness, so a row holding only a price is not empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return CenaBezDPH.IsEmpty() && CountryID.IsEmpty() && DphID.IsEmpty() && TypPlatbyID.IsEmpty(); } }

		public override void CopyTo(TypPlatbyCountry a)
		{
			base.CopyToEx(a);
			a.CenaBezDPH = CenaBezDPH;
			a.CountryID = CountryID;
			a.DphID = DphID;
			a.ID = ID;
			a.TypPlatbyID = TypPlatbyID;
		}

		public override bool Equals(TypPlatbyCountry b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(TypPlatbyCountry b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			// Decimal equality ignores trailing zeros, so 7.5 and 7.50 compare equal.
			if (CenaBezDPH != b.CenaBezDPH) return false;
			if (CountryID != b.CountryID) return false;
			if (DphID != b.DphID) return false;
			if (ID != b.ID) return false;
			if (TypPlatbyID != b.TypPlatbyID) return false;
			return true;
		}

		public TypPlatbyCountry(IDataManager dataSource) { DataSource = dataSource; }
	}//TypPlatbyCountry
} //namespace ME.EShop.DataEx
