/*
 * Maps rows of the GdprNavrh table, each holding one Text of up to 400 characters. It has the same
 * read, write, import and export members as the other row classes. Kids_GdprSouhlas lists the
 * GdprSouhlas rows that point to it through GdprNavrhID. Unlike GdprEmail and GdprSouhlas, it does
 * not override InsertRaw or UpdateRaw.
 */
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using System.Collections.Generic;
using System.Text;

namespace ME.EShop.DataEx {
	public class GdprNavrh : BaseDataObjectEx<GdprNavrh> {
		public const string TABLE_NAME = "GdprNavrh";
		public const string SqlToTextBuilderHeader = "ID;Text";
		public const int Text_MaxLength = 400;
		protected string _strText;
		public override string DBTableName { get { return TABLE_NAME; } }
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd) {
			ID = rd.GetInt32("ID");
			Text = rd.GetString("Text");
			ReadFromFinish();
		}
		public override void SetValue(string strName, object objValue) {
			switch (strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				// A non-string value, DBNull included, becomes null through the `as` cast.
				case "Text": Text = objValue as string; break;
			}
		}
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
			dict["Text"] = Text;
			if (bSaveID) dict["ID"] = ID;
		}
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb) {
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Text"], sb);
		}
		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				// Imported text passes through Utils.ToStringFromExport before reaching the
				// length-checked setter.
				case "Text": Text = Utils.ToStringFromExport(strValue); break;
			}
		}
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		public virtual string Text {
			get { return _strText; }
			set {
				// Values longer than Text_MaxLength (400) are passed to CheckLength here on every
				// assignment.
				Utils__.CheckLength(value, "Text", Text_MaxLength);
				_strText = value;
			}
		}
		/// <summary>
		/// An object with ID 0 or less yields an empty array without a query.
		/// </summary>
		public virtual GdprSouhlas[] Kids_GdprSouhlas { get { return (ID > 0) ? DataSource.SelectWhereArray<GdprSouhlas, int>("GdprNavrhID", ID, a => a.GdprNavrhID) : new GdprSouhlas[] { }; } }
		protected override bool IsEmptyRaw {
			get {
				// Only Text decides emptiness; the ID is ignored.
				return Text.IsEmpty();
			}
		}
		public override void CopyTo(GdprNavrh a) {
			CopyToEx(a);
			a.ID = ID;
			a.Text = Text;
		}
		public override bool Equals(GdprNavrh b) { return EqualsDataEx(b); }
		/// <summary>
		/// Checks run in order EqualsEx, ID, Text, and the first mismatch returns false.
		/// </summary>
		public override bool EqualsDataEx(GdprNavrh b) {
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (ID != b.ID) return false;
			else if (!Text.EqualsNotNull(b.Text)) return false;
			else return true;
		}
		static public string[] DATA_MEMBER_NAMES = new string[] { "ID", "Text" };
		public GdprNavrh(IDataManager dataSource) : base(dataSource) { }
	}
}
