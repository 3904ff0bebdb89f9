/*
 * Converts rows of the ProduktTypDopravy table, each linking a product to one delivery type, to
 * objects and back. ReadFrom and SaveToDict move whole rows, SetValue and SetImportValue set one
 * column by name, and SqlToTextBuilder writes a row as text. Only the two IDs are stored, and the
 * Produkt and TypDopravy properties look up the objects through DataSource on each read.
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
	/// A delivery type allowed for a product.
	/// </summary>
	public partial class ProduktTypDopravy : BaseDataObjectEx<ProduktTypDopravy>, IHasJoinedMaster<Produkt>, IHasJoinedTarget<TypDopravy>, IComboSlave<Produkt, ProduktTypDopravy>
	{
		public const string TABLE_NAME = "ProduktTypDopravy";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Columns are read by name; ReadFromFinish comes last so that it sees the full row.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			ProduktID = rd.GetInt32("ProduktID");
			TypDopravyID = rd.GetInt32("TypDopravyID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ProduktID": ProduktID = objValue.ToIntOrDefault(); break;
				case "TypDopravyID": TypDopravyID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// ProduktID and TypDopravyID go through NullifyZero, and ID is included only when bSaveID
		/// is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["ProduktID"] = ProduktID.NullifyZero();
			dict["TypDopravyID"] = TypDopravyID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header must list the columns in the same order that SqlToTextBuilder writes them.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;ProduktID;TypDopravyID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ProduktID"], sb);
			Utils.AddInt(rd["TypDopravyID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ProduktID": ProduktID = strValue.ToIntOrDefault(); break;
				case "TypDopravyID": TypDopravyID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "ProduktID", "TypDopravyID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int ProduktID {get; set;}
		public virtual int TypDopravyID {get; set;}

		public virtual Produkt Produkt
		{
			get { return DataSource.SelectByID<Produkt>(ProduktID); }
			set { ProduktID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// The getter asks DataSource.SelectByID for TypDopravyID; the setter keeps only value.ID,
		/// or 0 when value is null.
		/// </summary>
		public virtual TypDopravy TypDopravy
		{
			get { return DataSource.SelectByID<TypDopravy>(TypDopravyID); }
			set { TypDopravyID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A new link of master and target; both must be stored already (only their IDs are kept).
		/// </summary>
		public ProduktTypDopravy(Produkt master, TypDopravy target) : this(master.DataSource)
		{
			// master.DataSource was already read by the chained constructor, so master must not be
			// null; a null target leaves TypDopravyID at 0.
			Produkt = master;
			TypDopravy = target;
		}

		public Produkt JoinedMaster { get { return Produkt; } set { Produkt = value; } }
		public TypDopravy JoinedTarget { get { return TypDopravy; } set { TypDopravy = value; } }

		/// <summary>
		/// True only when both ProduktID and TypDopravyID are empty; ID is not checked.
		/// </summary>
		protected override bool IsEmptyRaw { get { return ProduktID.IsEmpty() && TypDopravyID.IsEmpty(); } }

		/// <summary>
		/// Base state is copied first, then all three columns, including ID.
		/// </summary>
		public override void CopyTo(ProduktTypDopravy a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.ProduktID = ProduktID;
			a.TypDopravyID = TypDopravyID;
		}

		public override bool Equals(ProduktTypDopravy b) { return EqualsDataEx(b); }
		/// <summary>
		/// Null gives false; otherwise the base state and all three columns must be equal.
		/// </summary>
		public override bool EqualsDataEx(ProduktTypDopravy b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (ProduktID != b.ProduktID) return false;
			if (TypDopravyID != b.TypDopravyID) return false;
			return true;
		}

		public ProduktTypDopravy(IDataManager dataSource) { DataSource = dataSource; }
	}//ProduktTypDopravy
} //namespace ME.EShop.DataEx
