/*
 * Maps rows of the ActivityTable table, which hold only an ID and a TableName, using the same
 * read, set, save, export and import members as Activity. TableName is length-checked on every
 * assignment. Kids_Activity returns the Activity rows that point back to this row through their
 * TableID.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Sys.Globalization;
using FentaNex.Data.RemoteSql;
using ME.Ut;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
	public class ActivityTable : BaseDataObjectEx<ActivityTable>
	{

		public const string TABLE_NAME = "ActivityTable";
		public override string DBTableName { get { return TABLE_NAME; } }

		public const int TableName_MaxLength = 100;
		protected string _strTableName;
		
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			TableName = rd.GetString("TableName");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "TableName": TableName = objValue as string; break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["TableName"] = TableName;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Field order must match the Add calls below.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;TableName";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["TableName"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "TableName": TableName = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "TableName"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string TableName
		{
			get { return _strTableName; }
			// CheckLength runs before the field is stored, so ReadFrom, SetValue, SetImportValue
			// and CopyTo all enforce the 100-character limit too.
			set { Utils__.CheckLength(value, "TableName", TableName_MaxLength); _strTableName = value; }
		}


		/// <summary>
		/// An ID of 0 or less returns an empty array without running a query. Otherwise this
		/// selects the Activity rows whose TableID column equals this ID, and the lambda gives the
		/// same key from a loaded object.
		/// </summary>
		public virtual Activity[] Kids_Activity { get { return ID > 0 ? DataSource.SelectWhereArray<Activity, int>("TableID", ID, (Activity a) => a.TableID) : new Activity[0]; } }
		protected override bool IsEmptyRaw { get { return TableName.IsEmpty(); } }

		public override void CopyTo(ActivityTable a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.TableName = TableName;
		}

		public override bool Equals(ActivityTable b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(ActivityTable b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (!TableName.EqualsNotNull(b.TableName)) return false;
			return true;
		}

		public ActivityTable(IDataManager dataSource) { DataSource = dataSource; }
	}//ActivityTable
} //namespace ME.EShop.DataEx
