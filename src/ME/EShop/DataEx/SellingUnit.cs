/*
 * Maps one row of the SellingUnit table to an object and back, with its import code, its name and
 * the flag held in MaKusovyCharakter. Besides the row reading, save dictionary, text export and
 * import that every record class has, FindOrCreateByIdent looks a unit up by code. It inserts a
 * new unit the first time a code is seen, so imports can refer to units by code alone.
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
	/// A unit goods are sold in (piece, kg, m ...); Ident is its code from the import.
	/// </summary>
	public partial class SellingUnit : BaseDataObjectEx<SellingUnit>
	{
		public const string TABLE_NAME = "SellingUnit";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Ident = rd.GetString("Ident");
			MaKusovyCharakter = rd.GetBool("MaKusovyCharakter");
			Nazev = rd.GetString("Nazev");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Ident": Ident = objValue as string; break;
				case "MaKusovyCharakter": MaKusovyCharakter = objValue.ToBoolOrDefault(); break;
				case "Nazev": Nazev = objValue as string; break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Ident"] = Ident;
			dict["MaKusovyCharakter"] = MaKusovyCharakter;
			dict["Nazev"] = Nazev;
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID;Ident;MaKusovyCharakter;Nazev";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Ident"], sb);
			Utils.AddBool(rd["MaKusovyCharakter"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				// Text columns are read with Utils.ToStringFromExport, the import side of
				// Utils.AddString in SqlToTextBuilder.
				case "Ident": Ident = Utils.ToStringFromExport(strValue); break;
				case "MaKusovyCharakter": MaKusovyCharakter = strValue.ToBoolOrDefault(); break;
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "Ident", "MaKusovyCharakter", "Nazev"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual string Ident {get; set;}
		public virtual bool MaKusovyCharakter {get; set;}
		public virtual string Nazev {get; set;}

		public string Nazev_ForWeb => Nazev;
		/// <summary>
		/// The unit with the code; an unknown code gets a new unit named by it. Null or empty gives null.
		/// </summary>
		public static SellingUnit FindOrCreateByIdent(string strIdent, IDataManager dataSource)
		{
			// A null or empty code returns before any query, so no unit with an empty code is
			// created.
			if (strIdent.IsEmpty()) return null;
			// Only the first unit with an equal Ident is used; units that share a code are not
			// detected here.
			var a = dataSource.SelectWhereFirst<SellingUnit, string>("Ident", strIdent, b => b.Ident);
			if (a == null)
			{
				// For example, an unknown code "ks" inserts a unit with Ident and Nazev both "ks"
				// and MaKusovyCharakter false. The next call with "ks" finds that unit instead of
				// inserting another.
				a = new SellingUnit(dataSource) { Ident = strIdent, Nazev = strIdent };
				a.Insert();
			}
			return a;
		}

		/// <summary>
		/// The record is empty only while Ident, the flag and Nazev are all empty.
		/// </summary>
		protected override bool IsEmptyRaw { get { return Ident.IsEmpty() && MaKusovyCharakter.IsEmpty() && Nazev.IsEmpty(); } }

		public override void CopyTo(SellingUnit a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.Ident = Ident;
			a.MaKusovyCharakter = MaKusovyCharakter;
			a.Nazev = Nazev;
		}

		public override bool Equals(SellingUnit b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(SellingUnit b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			// Strings are compared with EqualsNotNull; the ID and the flag are compared by value.
			if (!Ident.EqualsNotNull(b.Ident)) return false;
			if (MaKusovyCharakter != b.MaKusovyCharakter) return false;
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			return true;
		}

		public SellingUnit(IDataManager dataSource) { DataSource = dataSource; }
	}//SellingUnit
} //namespace ME.EShop.DataEx
