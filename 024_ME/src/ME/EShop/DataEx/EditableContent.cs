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
	/// The HTML content of a web page (a product's, category's, page's ... text), edited in the page editor.
	/// </summary>
	public partial class EditableContent : BaseDataObjectEx<EditableContent>, IComboReferenced
	{
		public const string TABLE_NAME = "EditableContent";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			HTML = rd.GetString("HTML");
			ID = rd.GetInt32("ID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "HTML": HTML = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["HTML"] = HTML;
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "HTML;ID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddString(rd["HTML"], sb);
			Utils.AddInt(rd["ID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "HTML": HTML = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"HTML", "ID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string HTML {get; set;}

		protected override bool IsEmptyRaw { get { return HTML.IsEmpty(); } }

		public override void CopyTo(EditableContent a)
		{
			base.CopyToEx(a);
			a.HTML = HTML;
			a.ID = ID;
		}

		public override bool Equals(EditableContent b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(EditableContent b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (!HTML.EqualsNotNull(b.HTML)) return false;
			if (ID != b.ID) return false;
			return true;
		}

		public EditableContent(IDataManager dataSource) { DataSource = dataSource; }
	}//EditableContent
} //namespace ME.EShop.DataEx
