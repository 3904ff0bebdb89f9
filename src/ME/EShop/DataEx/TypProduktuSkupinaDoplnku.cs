/*
 * Stores one row that links a product type (TypProduktuID) to an accessory group
 * (SkupinaDoplnkuID) with an ordering number Poradi. Rows come in from a SqlDataReader, by
 * name-value pairs or from imported text, and go out to a field dictionary for saving or to a
 * semicolon text line. The two navigation properties query DataSource on each access. The static
 * helpers look up a type's link rows and create a link only when the pair has none yet.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Data.Sql;
using FentaNex.Net;
using FentaNex.Text;
using ME.EShop.Common;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	public class TypProduktuSkupinaDoplnku : BaseDataObjectEx<TypProduktuSkupinaDoplnku>
	{
		public const string TABLE_NAME = "TypProduktuSkupinaDoplnku";

		public override string DBTableName
		{
			get { return TABLE_NAME; }
		}
		public override void ReadFrom(SqlDataReader rd)
		{
			this.ID = rd.GetInt32("ID");
			this.Poradi = rd.GetInt32("Poradi");
			this.SkupinaDoplnkuID = rd.GetInt32("SkupinaDoplnkuID");
			this.TypProduktuID = rd.GetInt32("TypProduktuID");
			ReadFromFinish();
		}
		/// <summary>
		/// Names outside the four columns are ignored, and values that do not convert become 0.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "ID":
					this.ID = objValue.ToIntOrDefault(0);
					break;
				case "Poradi":
					this.Poradi = objValue.ToIntOrDefault(0);
					break;
				case "SkupinaDoplnkuID":
					this.SkupinaDoplnkuID = objValue.ToIntOrDefault(0);
					break;
				case "TypProduktuID":
					this.TypProduktuID = objValue.ToIntOrDefault(0);
					break;
			}
		}
		/// <summary>
		/// Both foreign keys go through NullifyZero, while Poradi is written as it stands.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Poradi"] = this.Poradi;
			dict["SkupinaDoplnkuID"] = this.SkupinaDoplnkuID.NullifyZero(true);
			dict["TypProduktuID"] = this.TypProduktuID.NullifyZero(true);
			if (bSaveID)
				dict["ID"] = this.ID;
		}

		/// <summary>
		/// The column order must match SqlToTextBuilderHeader, so a change to one needs the same
		/// change to the other.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["Poradi"], sb);
			Utils.AddInt(rd["SkupinaDoplnkuID"], sb);
			Utils.AddInt(rd["TypProduktuID"], sb);
		}
		public const string SqlToTextBuilderHeader = "ID;Poradi;SkupinaDoplnkuID;TypProduktuID";
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ID": this.ID = strValue.ToIntOrDefault(0); break;
				case "Poradi": this.Poradi = strValue.ToIntOrDefault(0); break;
				case "SkupinaDoplnkuID": this.SkupinaDoplnkuID = strValue.ToIntOrDefault(0); break;
				case "TypProduktuID": this.TypProduktuID = strValue.ToIntOrDefault(0); break;
			}
		}
		public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Poradi", "SkupinaDoplnkuID", "TypProduktuID" };
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int Poradi { get; set; }
		public virtual int SkupinaDoplnkuID { get; set; }
		public virtual int TypProduktuID { get; set; }


		/// <summary>
		/// The getter runs a fresh SelectByID on each read, and assigning null stores 0 in the key.
		/// </summary>
		public virtual SkupinaDoplnku SkupinaDoplnku
		{
			get { return DataSource.SelectByID<SkupinaDoplnku>(SkupinaDoplnkuID);}
			set { SkupinaDoplnkuID = value?.ID ?? 0; }
		}
		public virtual TypProduktu TypProduktu
		{
			get { return DataSource.SelectByID<TypProduktu>(TypProduktuID);}
			set { TypProduktuID = value?.ID ?? 0; }
		}


		/// <summary>
		/// ID is left out, so a row with an ID but all other fields zero still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return this.Poradi.IsEmpty()
					&& this.SkupinaDoplnkuID.IsEmpty()
					&& this.TypProduktuID.IsEmpty();
			}
		}
		public override void CopyTo(TypProduktuSkupinaDoplnku a)
		{
			CopyToEx(a);
			a.ID = this.ID;
			a.Poradi = this.Poradi;
			a.SkupinaDoplnkuID = this.SkupinaDoplnkuID;
			a.TypProduktuID = this.TypProduktuID;
		}
		public override bool Equals(TypProduktuSkupinaDoplnku b) { return EqualsDataEx(b); }
		/// <summary>
		/// ID takes part in the comparison, so two rows with the same type, group and Poradi but
		/// IDs 5 and 6 are not equal.
		/// </summary>
		public override bool EqualsDataEx(TypProduktuSkupinaDoplnku b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (Poradi != b.Poradi) return false;
			if (SkupinaDoplnkuID != b.SkupinaDoplnkuID) return false;
			if (TypProduktuID != b.TypProduktuID) return false;
			return true;
		}

		public static SkupinaDoplnku[] GetSkupiny(TypProduktu typ)
		{
			return typ.Kids_TypProduktuSkupinaDoplnku.Select(a => a.SkupinaDoplnku).ToArray();
		}
		/// <summary>
		/// Loads all link rows of the type through the data source, then picks the first one whose
		/// group ID matches. It returns null when none matches.
		/// </summary>
		public static TypProduktuSkupinaDoplnku FindTPSD(TypProduktu typ, 
			SkupinaDoplnku skupina)
		{
			return typ.DataSource.SelectWhere<TypProduktuSkupinaDoplnku, int>
				("TypProduktuID", typ.ID, a => a.TypProduktuID)
				.FirstOrDefault(a => a.SkupinaDoplnkuID == skupina.ID);
		}
		/// <summary>
		/// An existing pair is left untouched, so calling Add twice for the same type and group
		/// with Poradi 1 and then 3 keeps 1.
		/// </summary>
		public static void Add(TypProduktu typ,
			SkupinaDoplnku skupina, int nPoradi)
		{
			TypProduktuSkupinaDoplnku a = FindTPSD(typ, skupina);
			if (a != null) return;
			a = new TypProduktuSkupinaDoplnku(typ.DataSource);
			a.Poradi = nPoradi;
			a.SkupinaDoplnku = skupina;
			a.TypProduktu = typ;
			a.UpdateSmart();
		}
		public static void Remove()
		{
		}

		/// <summary>
		/// Reads the name through the SkupinaDoplnku property, which queries the data source on
		/// each access.
		/// </summary>
		public string Nazev
		{
			get { return SkupinaDoplnku.Nazev; }
		}

		public TypProduktuSkupinaDoplnku(IDataManager dataSource) : base(dataSource)
		{
		}
	}
}
