/*
 * Maps one row of the EditableContentToURLRedirect table, which joins an EditableContent to a
 * URLRedirect by their IDs. ReadFrom, SetValue and SetImportValue fill the two keys and ID from
 * SQL, typed values or exported text. SaveToDict and SqlToTextBuilder write them back out under
 * the same three names as DATA_MEMBER_NAMES. The EditableContent and URLRedirect properties
 * resolve the keys through DataSource on every read and store only IDs when assigned.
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
	/// Records that a page content links to an address redirect.
	/// </summary>
	public partial class EditableContentToURLRedirect : BaseDataObjectEx<EditableContentToURLRedirect>
	{
		public const string TABLE_NAME = "EditableContentToURLRedirect";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// All three columns are assigned before ReadFromFinish runs.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			EditableContentID = rd.GetInt32("EditableContentID");
			ID = rd.GetInt32("ID");
			URLRedirectID = rd.GetInt32("URLRedirectID");
			ReadFromFinish();
		}

		/// <summary>
		/// A name outside these three cases is ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "EditableContentID": EditableContentID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "URLRedirectID": URLRedirectID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// The keys pass through NullifyZero; ID goes into the dictionary only when bSaveID is
		/// true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["EditableContentID"] = EditableContentID.NullifyZero();
			dict["URLRedirectID"] = URLRedirectID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The names must stay in the order the AddInt calls write them.
		/// </summary>
		public const string SqlToTextBuilderHeader = "EditableContentID;ID;URLRedirectID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["EditableContentID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["URLRedirectID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "EditableContentID": EditableContentID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "URLRedirectID": URLRedirectID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"EditableContentID", "ID", "URLRedirectID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int EditableContentID {get; set;}
		public virtual int URLRedirectID {get; set;}

		public virtual EditableContent EditableContent
		{
			get { return DataSource.SelectByID<EditableContent>(EditableContentID); }
			set { EditableContentID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Reading looks the redirect up by URLRedirectID each time; setting stores its ID, or 0
		/// for null.
		/// </summary>
		public virtual URLRedirect URLRedirect
		{
			get { return DataSource.SelectByID<URLRedirect>(URLRedirectID); }
			set { URLRedirectID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Emptiness depends only on the two keys, not on ID.
		/// </summary>
		protected override bool IsEmptyRaw { get { return EditableContentID.IsEmpty() && URLRedirectID.IsEmpty(); } }

		public override void CopyTo(EditableContentToURLRedirect a)
		{
			base.CopyToEx(a);
			a.EditableContentID = EditableContentID;
			a.ID = ID;
			a.URLRedirectID = URLRedirectID;
		}

		public override bool Equals(EditableContentToURLRedirect b) { return EqualsDataEx(b); }
		/// <summary>
		/// Two rows are equal only when base.EqualsEx agrees and the two keys and ID all match.
		/// </summary>
		public override bool EqualsDataEx(EditableContentToURLRedirect b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (EditableContentID != b.EditableContentID) return false;
			if (ID != b.ID) return false;
			if (URLRedirectID != b.URLRedirectID) return false;
			return true;
		}

		public EditableContentToURLRedirect(IDataManager dataSource) { DataSource = dataSource; }
	}//EditableContentToURLRedirect
} //namespace ME.EShop.DataEx
