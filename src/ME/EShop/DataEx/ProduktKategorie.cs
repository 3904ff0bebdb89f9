/*
 * Converts rows of the ProduktyKategorie table, each linking one product to one category, to
 * objects and back. The row stores only KategorieID and ProduktID, and the Produkt and Kategorie
 * properties look the objects up through DataSource. The master/target constructor and the
 * JoinedMaster and JoinedTarget pair let code written for the other product link classes use it as
 * well. FindForKategorie loads the links of one category, and FindForProduktKategorie filters
 * those to one product.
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
	/// Places a product in a category.
	/// </summary>
	public partial class ProduktKategorie : BaseDataObjectEx<ProduktKategorie>, IHasJoinedMaster<Produkt>, IHasJoinedTarget<Kategorie>, IComboSlave<Produkt, ProduktKategorie>
	{
		public const string TABLE_NAME = "ProduktyKategorie";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Reads the columns by name, and ReadFromFinish runs only after all three are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			KategorieID = rd.GetInt32("KategorieID");
			ProduktID = rd.GetInt32("ProduktID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "KategorieID": KategorieID = objValue.ToIntOrDefault(); break;
				case "ProduktID": ProduktID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// The two IDs go through NullifyZero; ID itself is written only when bSaveID is true.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["KategorieID"] = KategorieID.NullifyZero();
			dict["ProduktID"] = ProduktID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header order, ID then KategorieID then ProduktID, matches the order in which
		/// SqlToTextBuilder appends the values.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;KategorieID;ProduktID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["KategorieID"], sb);
			Utils.AddInt(rd["ProduktID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "KategorieID": KategorieID = strValue.ToIntOrDefault(); break;
				case "ProduktID": ProduktID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "KategorieID", "ProduktID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int KategorieID {get; set;}
		public virtual int ProduktID {get; set;}

		/// <summary>
		/// Every read runs DataSource.SelectByID with ProduktID; assigning null stores 0, otherwise
		/// only the product's ID is kept.
		/// </summary>
		public virtual Produkt Produkt
		{
			get { return DataSource.SelectByID<Produkt>(ProduktID); }
			set { ProduktID = value == null ? 0 : value.ID; }
		}

		public virtual Kategorie Kategorie
		{
			get { return DataSource.SelectByID<Kategorie>(KategorieID); }
			set { KategorieID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A new link of master and target; both must be stored already (only their IDs are kept).
		/// </summary>
		public ProduktKategorie(Produkt master, Kategorie target) : this(master.DataSource)
		{
			// The chained constructor has already read master.DataSource, so a null master fails
			// before this line; a null target leaves KategorieID at 0.
			Produkt = master;
			Kategorie = target;
		}

		public Produkt JoinedMaster { get { return Produkt; } set { Produkt = value; } }
		public Kategorie JoinedTarget { get { return Kategorie; } set { Kategorie = value; } }

		/// <summary>
		/// Selects all links whose KategorieID equals the category's ID. FindForProduktKategorie
		/// below loads that whole array and then picks, in memory, the first link with the
		/// product's ID, returning null when none matches.
		/// </summary>
		public static ProduktKategorie[] FindForKategorie(Kategorie kategorie) => kategorie.DataSource.SelectWhereArray<ProduktKategorie, int>("KategorieID", kategorie.ID, a => a.KategorieID);
		/// <summary>
		/// The link of the product to the category, or null.
		/// </summary>
		public static ProduktKategorie FindForProduktKategorie(Produkt produkt, Kategorie kategorie) => FindForKategorie(kategorie).FirstOrDefault(a => a.ProduktID == produkt.ID);

		/// <summary>
		/// True only when both IDs are empty, whatever ID holds.
		/// </summary>
		protected override bool IsEmptyRaw { get { return KategorieID.IsEmpty() && ProduktID.IsEmpty(); } }

		public override void CopyTo(ProduktKategorie a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.KategorieID = KategorieID;
			a.ProduktID = ProduktID;
		}

		public override bool Equals(ProduktKategorie b) { return EqualsDataEx(b); }
		/// <summary>
		/// Null gives false; otherwise the base state, ID, KategorieID and ProduktID must all be
		/// equal.
		/// </summary>
		public override bool EqualsDataEx(ProduktKategorie b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (KategorieID != b.KategorieID) return false;
			if (ProduktID != b.ProduktID) return false;
			return true;
		}

		public ProduktKategorie(IDataManager dataSource) { DataSource = dataSource; }
	}//ProduktKategorie
} //namespace ME.EShop.DataEx
