/*
 * Maps one row of the Activity table onto a data object and back. ReadFrom fills the properties
 * from a SqlDataReader, and SetValue and SetImportValue each set one member by its column name.
 * SaveToDict writes the columns out for the database, and SqlToTextBuilder copies a row from the
 * reader into text without building an object. The columns keep the same order in the export
 * header, in SqlToTextBuilder and in DATA_MEMBER_NAMES. TableID and UserID hold keys that the
 * Table and User properties resolve through the DataSource given to the constructor.
 */
using System;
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

	public class Activity : BaseDataObjectEx<Activity>
	{

		public const string TABLE_NAME = "Activity";
		public override string DBTableName { get { return TABLE_NAME; } }
		
		/// <summary>
		/// Each column is read by name, so column order in the query does not matter.
		/// ReadFromFinish is called only after every property has been set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ActivityType = rd.GetInt32("ActivityType");
			CasZmeny = rd.GetDateTime("CasZmeny");
			Changes = rd.GetString("Changes");
			ID = rd.GetInt32("ID");
			Object_ID = rd.GetInt32("Object_ID");
			TableID = rd.GetInt32("TableID");
			UserID = rd.GetInt32("UserID");
			ReadFromFinish();
		}

		/// <summary>
		/// Names not in the switch are ignored without error. Dates are parsed here with the en-US
		/// culture, while SetImportValue uses cs-CZ, so the same text can give different dates on
		/// the two paths.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ActivityType": ActivityType = objValue.ToIntOrDefault(); break;
				case "CasZmeny": CasZmeny = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "Changes": Changes = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Object_ID": Object_ID = objValue.ToIntOrDefault(); break;
				case "TableID": TableID = objValue.ToIntOrDefault(); break;
				case "UserID": UserID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// ID is written only when bSaveID is true. Of the keys, only TableID and UserID pass
		/// through NullifyZero.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["ActivityType"] = ActivityType;
			dict["CasZmeny"] = CasZmeny;
			dict["Changes"] = Changes;
			dict["Object_ID"] = Object_ID;
			dict["TableID"] = TableID.NullifyZero();
			dict["UserID"] = UserID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Field order must match the Add calls in SqlToTextBuilder below.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ActivityType;CasZmeny;Changes;ID;Object_ID;TableID;UserID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ActivityType"], sb);
			Utils.AddDateTime(rd["CasZmeny"], sb);
			Utils.AddString(rd["Changes"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["Object_ID"], sb);
			Utils.AddInt(rd["TableID"], sb);
			Utils.AddInt(rd["UserID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ActivityType": ActivityType = strValue.ToIntOrDefault(); break;
				case "CasZmeny": CasZmeny = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "Changes": Changes = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Object_ID": Object_ID = strValue.ToIntOrDefault(); break;
				case "TableID": TableID = strValue.ToIntOrDefault(); break;
				case "UserID": UserID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ActivityType", "CasZmeny", "Changes", "ID", "Object_ID", "TableID", "UserID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int ActivityType {get; set;}
		public virtual DateTime CasZmeny {get; set;}
		public virtual string Changes {get; set;}
		public virtual int Object_ID {get; set;}
		public virtual int TableID {get; set;}
		public virtual int UserID {get; set;}


		/// <summary>
		/// Each get runs a new SelectByID through DataSource, and assigning null stores 0 in
		/// TableID. The User property below works the same way.
		/// </summary>
		public virtual ActivityTable Table
		{
			get { return DataSource.SelectByID<ActivityTable>(TableID); }
			set { TableID = value == null ? 0 : value.ID; }
		}

		public virtual User User
		{
			get { return DataSource.SelectByID<User>(UserID); }
			set { UserID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// ID takes no part in this check, so an object with only an ID set still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return ActivityType.IsEmpty() && CasZmeny.IsEmpty() && Changes.IsEmpty() && Object_ID.IsEmpty() && TableID.IsEmpty() && UserID.IsEmpty(); } }

		public override void CopyTo(Activity a)
		{
			base.CopyToEx(a);
			a.ActivityType = ActivityType;
			a.CasZmeny = CasZmeny;
			a.Changes = Changes;
			a.ID = ID;
			a.Object_ID = Object_ID;
			a.TableID = TableID;
			a.UserID = UserID;
		}

		public override bool Equals(Activity b) { return EqualsDataEx(b); }
		/// <summary>
		/// Unlike IsEmptyRaw, this comparison includes ID, so two rows with equal data but
		/// different IDs are not equal.
		/// </summary>
		public override bool EqualsDataEx(Activity b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ActivityType != b.ActivityType) return false;
			if (CasZmeny != b.CasZmeny) return false;
			if (!Changes.EqualsNotNull(b.Changes)) return false;
			if (ID != b.ID) return false;
			if (Object_ID != b.Object_ID) return false;
			if (TableID != b.TableID) return false;
			if (UserID != b.UserID) return false;
			return true;
		}

		/// <summary>
		/// The DataSource set here is the one that Table and User query on every access.
		/// </summary>
		public Activity(IDataManager dataSource) { DataSource = dataSource; }
	}//Activity
} //namespace ME.EShop.DataEx
