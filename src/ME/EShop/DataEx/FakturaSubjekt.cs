/*
 * Maps the FakturySubjekty table, which holds a company ID and a pattern name (NazevVzoru). Rows
 * are read from a SqlDataReader, set by column name, saved to a dictionary, exported as
 * semicolon-separated text and imported back. The Firma property resolves the company ID through
 * the data source on every read, and on write stores the company's ID, or 0 for null.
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
	/// A company kept as a pattern for invoices (NazevVzoru), as supplier or customer.
	/// </summary>
	public partial class FakturaSubjekt : BaseDataObjectEx<FakturaSubjekt>
	{
		public const string TABLE_NAME = "FakturySubjekty";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			FirmaID = rd.GetInt32("FirmaID");
			ID = rd.GetInt32("ID");
			NazevVzoru = rd.GetString("NazevVzoru");
			ReadFromFinish();
		}

		/// <summary>
		/// Because of "as string", NazevVzoru becomes null for any non-string value, DBNull
		/// included.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "FirmaID": FirmaID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "NazevVzoru": NazevVzoru = objValue as string; break;
			}
		}

		/// <summary>
		/// The name is written unchanged, including null. Only the company reference goes through
		/// NullifyZero.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["FirmaID"] = FirmaID.NullifyZero();
			dict["NazevVzoru"] = NazevVzoru;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Order of columns here, in SqlToTextBuilder and in DATA_MEMBER_NAMES is the same:
		/// FirmaID, ID, NazevVzoru.
		/// </summary>
		public const string SqlToTextBuilderHeader = "FirmaID;ID;NazevVzoru";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["FirmaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["NazevVzoru"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "FirmaID": FirmaID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				// Imported text for the name goes through Utils.ToStringFromExport, while the
				// integer columns are parsed with ToIntOrDefault.
				case "NazevVzoru": NazevVzoru = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"FirmaID", "ID", "NazevVzoru"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int FirmaID {get; set;}
		public virtual string NazevVzoru {get; set;}

		public virtual Firma Firma
		{
			get { return DataSource.SelectByID<Firma>(FirmaID); }
			set { FirmaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Empty needs both no company and an empty name.
		/// </summary>
		protected override bool IsEmptyRaw { get { return FirmaID.IsEmpty() && NazevVzoru.IsEmpty(); } }

		public override void CopyTo(FakturaSubjekt a)
		{
			base.CopyToEx(a);
			a.FirmaID = FirmaID;
			a.ID = ID;
			a.NazevVzoru = NazevVzoru;
		}

		public override bool Equals(FakturaSubjekt b) { return EqualsDataEx(b); }
		/// <summary>
		/// The name is compared with EqualsNotNull and the numeric columns with !=. Base state
		/// through EqualsEx comes first, and a null argument gives false.
		/// </summary>
		public override bool EqualsDataEx(FakturaSubjekt b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (FirmaID != b.FirmaID) return false;
			if (ID != b.ID) return false;
			if (!NazevVzoru.EqualsNotNull(b.NazevVzoru)) return false;
			return true;
		}

		public FakturaSubjekt(IDataManager dataSource) { DataSource = dataSource; }
	}//FakturaSubjekt
} //namespace ME.EShop.DataEx
