/*
 * Maps the SlevaJakoPolozka table, whose rows carry only an ID, to an object and back. Every
 * member handles that single column: reading, the save dictionary, text export and import, copying
 * and equality.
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
	/// A discount given as an order line (table of ClassFactoryAutogen); the program uses only its ID.
	/// </summary>
	public partial class SlevaJakoPolozka : BaseDataObjectEx<SlevaJakoPolozka>
	{
		public const string TABLE_NAME = "SlevaJakoPolozka";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			ReadFromFinish();
		}

		/// <summary>
		/// Names other than ID are ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Without bSaveID nothing is written, so the dictionary stays empty.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// A single member name, matching the one-column header.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {"ID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }


		/// <summary>
		/// Always reports empty, since the record has no data column besides its ID.
		/// </summary>
		protected override bool IsEmptyRaw { get { return true; } }

		public override void CopyTo(SlevaJakoPolozka a)
		{
			base.CopyToEx(a);
			a.ID = ID;
		}

		public override bool Equals(SlevaJakoPolozka b) { return EqualsDataEx(b); }
		/// <summary>
		/// Two objects are equal when their base fields and IDs match.
		/// </summary>
		public override bool EqualsDataEx(SlevaJakoPolozka b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			return true;
		}

		public SlevaJakoPolozka(IDataManager dataSource) { DataSource = dataSource; }
	}//SlevaJakoPolozka
} //namespace ME.EShop.DataEx
