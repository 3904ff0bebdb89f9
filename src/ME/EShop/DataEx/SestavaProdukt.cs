/*
 * Maps one row of the SestavyProdukty table, which links a set product to one of its item
 * products, to an object and back. Both ends are Produkt records held only by ID: ProduktSestavaID
 * is the set and ProduktPolozkaID the item. The JoinedMaster/JoinedTarget pair exposes them, in
 * that order, to the generic master/target and combo code. Reading, saving, text export and import
 * follow the same pattern as the other record classes.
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
	/// One product (ProduktPolozka) that is part of a set product (ProduktSestava).
	/// </summary>
	public partial class SestavaProdukt : BaseDataObjectEx<SestavaProdukt>, IHasJoinedMaster<Produkt>, IHasJoinedTarget<Produkt>, IComboSlave<Produkt, SestavaProdukt>
	{
		public const string TABLE_NAME = "SestavyProdukty";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			ProduktPolozkaID = rd.GetInt32("ProduktPolozkaID");
			ProduktSestavaID = rd.GetInt32("ProduktSestavaID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ProduktPolozkaID": ProduktPolozkaID = objValue.ToIntOrDefault(); break;
				case "ProduktSestavaID": ProduktSestavaID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["ProduktPolozkaID"] = ProduktPolozkaID.NullifyZero();
			dict["ProduktSestavaID"] = ProduktSestavaID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header order is ID, item, set, matching SqlToTextBuilder below; the item column
		/// comes before the set even though the set is the master.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;ProduktPolozkaID;ProduktSestavaID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ProduktPolozkaID"], sb);
			Utils.AddInt(rd["ProduktSestavaID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ProduktPolozkaID": ProduktPolozkaID = strValue.ToIntOrDefault(); break;
				case "ProduktSestavaID": ProduktSestavaID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "ProduktPolozkaID", "ProduktSestavaID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int ProduktPolozkaID {get; set;}
		public virtual int ProduktSestavaID {get; set;}

		public virtual Produkt ProduktSestava
		{
			// Each read looks up the set product by ID in DataSource; a null value stores 0.
			get { return DataSource.SelectByID<Produkt>(ProduktSestavaID); }
			set { ProduktSestavaID = value == null ? 0 : value.ID; }
		}

		public virtual Produkt ProduktPolozka
		{
			get { return DataSource.SelectByID<Produkt>(ProduktPolozkaID); }
			set { ProduktPolozkaID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A new link of master and target; both must be stored already (only their IDs are kept).
		/// </summary>
		public SestavaProdukt(Produkt master, Produkt target) : this(master.DataSource)
		{
			// The master becomes the set and the target the item. The master must not be null,
			// because its DataSource is read for the constructor chain; a null target stores 0.
			ProduktSestava = master;
			ProduktPolozka = target;
		}

		/// <summary>
		/// The master maps to the set and the target to the item, matching the constructor.
		/// </summary>
		public Produkt JoinedMaster { get { return ProduktSestava; } set { ProduktSestava = value; } }
		public Produkt JoinedTarget { get { return ProduktPolozka; } set { ProduktPolozka = value; } }

		/// <summary>
		/// Empty only while both IDs are unset.
		/// </summary>
		protected override bool IsEmptyRaw { get { return ProduktPolozkaID.IsEmpty() && ProduktSestavaID.IsEmpty(); } }

		public override void CopyTo(SestavaProdukt a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.ProduktPolozkaID = ProduktPolozkaID;
			a.ProduktSestavaID = ProduktSestavaID;
		}

		public override bool Equals(SestavaProdukt b) { return EqualsDataEx(b); }
		/// <summary>
		/// Compares the base fields, the ID and both product IDs; a link with set and item swapped
		/// is a different record and compares unequal.
		/// </summary>
		public override bool EqualsDataEx(SestavaProdukt b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (ProduktPolozkaID != b.ProduktPolozkaID) return false;
			if (ProduktSestavaID != b.ProduktSestavaID) return false;
			return true;
		}

		public SestavaProdukt(IDataManager dataSource) { DataSource = dataSource; }
	}//SestavaProdukt
} //namespace ME.EShop.DataEx
