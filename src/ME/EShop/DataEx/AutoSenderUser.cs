/*
 * Maps one AutoSenderUser row, an Email and an integer ID, onto an object and back. ReadFrom fills
 * it from a SqlDataReader, SetValue and SetImportValue set one column by name, and SaveToDict and
 * SqlToTextBuilder write the columns out. Every path that assigns Email goes through its setter,
 * so the length check runs on reads, imports and copies alike.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using FentaNex.Data.Sql;
using FentaNex.Text;
using ME.DataGridEx;
using FentaNex.Sys;
using ME.Ut;
using System.Data.SqlClient;
using FentaNex;

namespace ME.EShop.DataEx
{
	public class AutoSenderUser : BaseDataObjectEx<AutoSenderUser>
	{
		public const string TABLE_NAME = "AutoSenderUser";

		public override string DBTableName {
			get { return TABLE_NAME; }
		}

		/// <summary>
		/// Assigns both columns and calls ReadFromFinish only after both are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			Email = rd.GetString("Email");
			ID = rd.GetInt32("ID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName) {
				case "Email": Email = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// ID is written only when bSaveID is true, so callers can build the dictionary without the
		/// key column.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Email"] = Email;
			if (bSaveID)
				dict["ID"] = ID;
		}

		/// <summary>
		/// Writes columns in the same order as SqlToTextBuilderHeader and DATA_MEMBER_NAMES; change
		/// all three together.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddString(rd["Email"], sb);
			Utils.AddInt(rd["ID"], sb);
		}

		public const string SqlToTextBuilderHeader = "Email;ID";

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
				case "Email": Email = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = { "Email", "ID" };

		public override string[] DataMemberNames {
			get { return DATA_MEMBER_NAMES; }
		}

		public const int Email_MaxLength = 250;
		protected string _strEmail;
		public virtual string Email {
			get { return _strEmail; }
			set {
				Utils__.CheckLength(value, "Email", Email_MaxLength);
				_strEmail = value;
			}
		}

		/// <summary>
		/// Queries DataSource on every read. An ID of zero or less returns an empty array without a
		/// query.
		/// </summary>
		public virtual AutoSenderGroupToUser[] Kids_AutoSenderGroupToUsers {
			get { return ID > 0 ? DataSource.SelectWhereArray<AutoSenderGroupToUser, int>("AutoSenderUserID", ID, a => a.AutoSenderUserID) : new AutoSenderGroupToUser[0]; }
		}

		/// <summary>
		/// Only Email decides emptiness; ID is not considered.
		/// </summary>
		protected override bool IsEmptyRaw {
			get {
				return Email.IsEmpty();
			}
		}

		public override void CopyTo(AutoSenderUser a) {
			CopyToEx(a);
	
			a.Email = Email;
			a.ID = ID;
		}

		public override bool Equals(AutoSenderUser b) => EqualsDataEx(b);
		
		public override bool EqualsDataEx(AutoSenderUser b) {
			if(b == null) return false;
			if(!EqualsEx(b)) return false;

			if(!Email.EqualsNotNull(b.Email)) return false;
			if(ID != b.ID) return false;
			return true;
		}

		public static GridFormatter GridFormat
		{
			get {
				return new GridFormatter();
			}
		}

		public AutoSenderUser(Common.IDataManager dataSource) : base(dataSource)
		{

		}
	}
}
