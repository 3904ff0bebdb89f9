/*
 * Maps the FakturyRady table, whose rows hold only an ID and the ID of a template (Sablona). It
 * has the same read, save, text export and import members as the other invoice records. The
 * Sablona property looks the template up through the data source on each read, and on write stores
 * its ID, or 0 for null.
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
	/// A series of invoice numbers and the template its invoices are printed with.
	/// </summary>
	public partial class FakturaRada : BaseDataObjectEx<FakturaRada>
	{
		public const string TABLE_NAME = "FakturyRady";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			SablonaID = rd.GetInt32("SablonaID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "SablonaID": SablonaID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// ID is written only when bSaveID is true. The template ID always goes through
		/// NullifyZero, including the 0 stored for a null template.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["SablonaID"] = SablonaID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Must stay in the order SqlToTextBuilder writes: ID first, then SablonaID.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;SablonaID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["SablonaID"], sb);
		}

		/// <summary>
		/// Both columns are parsed with ToIntOrDefault, and unknown names are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "SablonaID": SablonaID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "SablonaID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int SablonaID {get; set;}

		public virtual Sablona Sablona
		{
			get { return DataSource.SelectByID<Sablona>(SablonaID); }
			set { SablonaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A series counts as empty when its template ID is empty; ID is not considered.
		/// </summary>
		protected override bool IsEmptyRaw { get { return SablonaID.IsEmpty(); } }

		public override void CopyTo(FakturaRada a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.SablonaID = SablonaID;
		}

		public override bool Equals(FakturaRada b) { return EqualsDataEx(b); }
		/// <summary>
		/// A null argument gives false. Base state is compared through EqualsEx first, then ID and
		/// template ID.
		/// </summary>
		public override bool EqualsDataEx(FakturaRada b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (SablonaID != b.SablonaID) return false;
			return true;
		}

		public FakturaRada(IDataManager dataSource) { DataSource = dataSource; }
	}//FakturaRada
} //namespace ME.EShop.DataEx
