/*
 * Maps one row of the ProduktoveRady table, a product line holding only its ID and its
 * manufacturer's ID, to an object and back. It reads rows, writes save dictionaries and text
 * export, and reads exported text the same way as the other record classes. The Vyrobce property
 * turns the stored ID into a record on each read.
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
	/// A product line of a manufacturer.
	/// </summary>
	public partial class ProduktovaRada : BaseDataObjectEx<ProduktovaRada>
	{
		/// <summary>
		/// The table name is plural (ProduktoveRady) while the class name is singular.
		/// </summary>
		public const string TABLE_NAME = "ProduktoveRady";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			VyrobceID = rd.GetInt32("VyrobceID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "VyrobceID": VyrobceID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["VyrobceID"] = VyrobceID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID;VyrobceID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["VyrobceID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "VyrobceID": VyrobceID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "VyrobceID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int VyrobceID {get; set;}

		public virtual Vyrobce Vyrobce
		{
			// Each read is a fresh SelectByID lookup with VyrobceID; setting null stores 0.
			get { return DataSource.SelectByID<Vyrobce>(VyrobceID); }
			set { VyrobceID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Only VyrobceID decides emptiness; the ID is not considered.
		/// </summary>
		protected override bool IsEmptyRaw { get { return VyrobceID.IsEmpty(); } }

		public override void CopyTo(ProduktovaRada a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.VyrobceID = VyrobceID;
		}

		public override bool Equals(ProduktovaRada b) { return EqualsDataEx(b); }
		/// <summary>
		/// Compares the base fields, the ID and VyrobceID, so two lines of the same manufacturer
		/// with different IDs are not equal.
		/// </summary>
		public override bool EqualsDataEx(ProduktovaRada b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (VyrobceID != b.VyrobceID) return false;
			return true;
		}

		public ProduktovaRada(IDataManager dataSource) { DataSource = dataSource; }
	}//ProduktovaRada
} //namespace ME.EShop.DataEx
