/*
 * Maps one row of the FakturyOdeslany table onto an object. The row holds only its own ID and the
 * ID of the user it points to. The data layer can read the object from a SqlDataReader, fill it by
 * column name, save it as a column dictionary, export it as semicolon-separated text and import it
 * back. The OdeslalUser property turns the stored user ID into a User through the data source, and
 * a User back into an ID.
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
	/// Records that a user sent an invoice.
	/// </summary>
	public partial class FakturaOdeslana : BaseDataObjectEx<FakturaOdeslana>
	{
		public const string TABLE_NAME = "FakturyOdeslany";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Every column is assigned before ReadFromFinish, so that call sees the complete row.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			OdeslalUserID = rd.GetInt32("OdeslalUserID");
			ReadFromFinish();
		}

		/// <summary>
		/// Names that match no column are ignored. ID and OdeslalUserID both go through
		/// ToIntOrDefault.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "OdeslalUserID": OdeslalUserID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// The ID column is added only when bSaveID is true. The user reference is handed to
		/// NullifyZero, so the 0 that the OdeslalUser setter writes for a null user reaches the
		/// dictionary only through that conversion.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["OdeslalUserID"] = OdeslalUserID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID;OdeslalUserID";
		/// <summary>
		/// Writes the columns in the same order as SqlToTextBuilderHeader, so the header and this
		/// method must change together.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["OdeslalUserID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "OdeslalUserID": OdeslalUserID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "OdeslalUserID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int OdeslalUserID {get; set;}

		/// <summary>
		/// Each read calls DataSource.SelectByID again with the stored ID. Assigning null stores 0.
		/// </summary>
		public virtual User OdeslalUser
		{
			get { return DataSource.SelectByID<User>(OdeslalUserID); }
			set { OdeslalUserID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Only the user reference decides emptiness; ID is not considered.
		/// </summary>
		protected override bool IsEmptyRaw { get { return OdeslalUserID.IsEmpty(); } }

		public override void CopyTo(FakturaOdeslana a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.OdeslalUserID = OdeslalUserID;
		}

		public override bool Equals(FakturaOdeslana b) { return EqualsDataEx(b); }
		/// <summary>
		/// A null argument gives false. Base state is compared through EqualsEx first, then ID and
		/// the user ID.
		/// </summary>
		public override bool EqualsDataEx(FakturaOdeslana b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (OdeslalUserID != b.OdeslalUserID) return false;
			return true;
		}

		public FakturaOdeslana(IDataManager dataSource) { DataSource = dataSource; }
	}//FakturaOdeslana
} //namespace ME.EShop.DataEx
