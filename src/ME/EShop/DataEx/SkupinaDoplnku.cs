/*
 * Maps one row of the SkupinaDoplnku table, an accessory group holding only a name, to an object
 * and back. It follows the same reading, saving, text export and import pattern as the other
 * record classes. DoplnkyRaw lists the group's accessory records by their SkupinaDoplnkuID.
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
	/// A group of accessories (Doplnek) offered with products of a type.
	/// </summary>
	public partial class SkupinaDoplnku : BaseDataObjectEx<SkupinaDoplnku>
	{
		public const string TABLE_NAME = "SkupinaDoplnku";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = objValue as string; break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Nazev"] = Nazev;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The export has two columns, ID and Nazev, in the order SqlToTextBuilder writes them.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Nazev";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "Nazev"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string Nazev {get; set;}

		/// <summary>
		/// An ID of 0 or below gives an empty array without a query. Otherwise every Doplnek whose
		/// SkupinaDoplnkuID equals this ID is selected, in the order the data source returns.
		/// </summary>
		public virtual Doplnek[] DoplnkyRaw { get { return ID > 0 ? DataSource.SelectWhereArray<Doplnek, int>("SkupinaDoplnkuID", ID, a => a.SkupinaDoplnkuID) : new Doplnek[0]; } }

		/// <summary>
		/// Only the name decides emptiness.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Nazev.IsEmpty(); } }

		public override void CopyTo(SkupinaDoplnku a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.Nazev = Nazev;
		}

		public override bool Equals(SkupinaDoplnku b) { return EqualsDataEx(b); }
		/// <summary>
		/// Names are compared with EqualsNotNull, after the base fields and the ID.
		/// </summary>
		public override bool EqualsDataEx(SkupinaDoplnku b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			return true;
		}

		public SkupinaDoplnku(IDataManager dataSource) { DataSource = dataSource; }
	}//SkupinaDoplnku
} //namespace ME.EShop.DataEx
