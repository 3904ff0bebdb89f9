/*
 * Maps a PlatbyOdeslany row, which holds only its own ID and the ID of the sending user, onto a
 * PlatbaOdeslana object and back. ReadFrom, SetValue and SetImportValue fill the two values, while
 * SaveToDict and SqlToTextBuilder write them out. OdeslaUser turns the stored user ID into a User
 * through DataSource each time it is read.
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
	/// Records that a user sent a payment notice.
	/// </summary>
	public partial class PlatbaOdeslana : BaseDataObjectEx<PlatbaOdeslana>
	{
		public const string TABLE_NAME = "PlatbyOdeslany";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			OdeslaUserID = rd.GetInt32("OdeslaUserID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "OdeslaUserID": OdeslaUserID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Only the user column goes through NullifyZero. ID is added just when bSaveID is set,
			// so otherwise the dictionary holds OdeslaUserID alone.
			dict["OdeslaUserID"] = OdeslaUserID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID;OdeslaUserID";
		/// <summary>
		/// Writes the raw reader row rather than this object, in the header's order: ID first, then
		/// OdeslaUserID.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["OdeslaUserID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "OdeslaUserID": OdeslaUserID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "OdeslaUserID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int OdeslaUserID {get; set;}

		public virtual User OdeslaUser
		{
			get { return DataSource.SelectByID<User>(OdeslaUserID); }
			// Assigning null stores 0. A User is kept only by the ID it has at the moment of
			// assignment.
			set { OdeslaUserID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Empty means no user is set; ID takes no part in the test.
		/// </summary>
		protected override bool IsEmptyRaw { get { return OdeslaUserID.IsEmpty(); } }

		public override void CopyTo(PlatbaOdeslana a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.OdeslaUserID = OdeslaUserID;
		}

		public override bool Equals(PlatbaOdeslana b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(PlatbaOdeslana b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (OdeslaUserID != b.OdeslaUserID) return false;
			return true;
		}

		public PlatbaOdeslana(IDataManager dataSource) { DataSource = dataSource; }
	}//PlatbaOdeslana
} //namespace ME.EShop.DataEx
