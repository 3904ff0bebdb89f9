/*
 * Maps one row of the TextToInt table, an int ID paired with its Text, between a SqlDataReader,
 * name-keyed setters, a save dictionary and a text export. ReadFrom fills the fields and then
 * calls ReadFromFinish. SaveToDict builds the write dictionary. SqlToTextBuilder and
 * SetImportValue cover export and import. CopyTo and EqualsDataEx handle the same two fields after
 * their base-class part.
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
	/// A text given a stable number (its ID).
	/// </summary>
	public partial class TextToInt : BaseDataObjectEx<TextToInt>
	{
		public const string TABLE_NAME = "TextToInt";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Both columns are assigned before ReadFromFinish runs, so that call always sees a
		/// complete row.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Text = rd.GetString("Text");
			ReadFromFinish();
		}

		/// <summary>
		/// Names other than ID and Text fall through the switch and are ignored. A Text value that
		/// is not a string becomes null through the as cast.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Text": Text = objValue as string; break;
			}
		}

		/// <summary>
		/// ID is added only when bSaveID is true, so callers can leave the key out of the
		/// dictionary.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Text"] = Text;
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID;Text";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Text"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				// Imported text is decoded by Utils.ToStringFromExport rather than taken verbatim.
				case "Text": Text = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "Text"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string Text {get; set;}

		/// <summary>
		/// Emptiness rests on Text alone; a row with an ID but no text still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Text.IsEmpty(); } }

		public override void CopyTo(TextToInt a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.Text = Text;
		}

		public override bool Equals(TextToInt b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(TextToInt b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (!Text.EqualsNotNull(b.Text)) return false;
			return true;
		}

		public TextToInt(IDataManager dataSource) { DataSource = dataSource; }
	}//TextToInt
} //namespace ME.EShop.DataEx
