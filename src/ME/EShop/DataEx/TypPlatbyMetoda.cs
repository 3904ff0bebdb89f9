/*
 * Maps a payment-method row holding a string code in Enum. Metoda converts that code into an
 * EPlatebniMetoda on each read. GetByEMetoda goes the other way: it turns an enum value into its
 * code, finds the matching row, and inserts one when none exists. The remaining members copy Enum
 * and ID between reader, dictionary, export text and other instances.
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
	/// A payment method; Enum holds its database code (Extension_TypPlatbyMetoda).
	/// </summary>
	public partial class TypPlatbyMetoda : BaseDataObjectEx<TypPlatbyMetoda>
	{
		public const string TABLE_NAME = "TypPlatbyMetoda";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			Enum = rd.GetString("Enum");
			ID = rd.GetInt32("ID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				// A value that is not a string becomes null through the as cast, and unknown names
				// are ignored.
				case "Enum": Enum = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Enum"] = Enum;
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "Enum;ID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddString(rd["Enum"], sb);
			Utils.AddInt(rd["ID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "Enum": Enum = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"Enum", "ID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string Enum {get; set;}

		/// <summary>
		/// Converted from the stored string on every read; nothing is cached.
		/// </summary>
		public EPlatebniMetoda Metoda => Enum.ConvertStringToEMetoda();
		/// <summary>
		/// The row of the method; a method without a row gets one. Nedefinovaná gives null.
		/// </summary>
		public static TypPlatbyMetoda GetByEMetoda(EPlatebniMetoda eMetoda, IDataManager dataSource)
		{
			string strEnum = eMetoda.GetDBValueFromEnum();
			// A method with no database code returns null here, before any query runs.
			if (strEnum == null) return null;
			// Only the first row with this code is used, so duplicate rows for one code are never
			// seen here.
			var a = dataSource.SelectWhereFirst<TypPlatbyMetoda, string>("Enum", strEnum, b => b.Enum);
			if (a == null)
			{
				// A missing row is created and inserted immediately, so this lookup can write to
				// the database.
				a = new TypPlatbyMetoda(dataSource) { Enum = strEnum };
				a.Insert();
			}
			return a;
		}

		/// <summary>
		/// Emptiness rests on Enum alone.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Enum.IsEmpty(); } }

		public override void CopyTo(TypPlatbyMetoda a)
		{
			base.CopyToEx(a);
			a.Enum = Enum;
			a.ID = ID;
		}

		public override bool Equals(TypPlatbyMetoda b) { return EqualsDataEx(b); }
		/// <summary>
		/// Compares the code, then the ID, after the base-class comparison.
		/// </summary>
		public override bool EqualsDataEx(TypPlatbyMetoda b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (!Enum.EqualsNotNull(b.Enum)) return false;
			if (ID != b.ID) return false;
			return true;
		}

		public TypPlatbyMetoda(IDataManager dataSource) { DataSource = dataSource; }
	}//TypPlatbyMetoda
} //namespace ME.EShop.DataEx
