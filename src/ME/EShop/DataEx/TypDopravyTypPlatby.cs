/*
 * Maps a link row pairing a delivery type with a payment type it is offered with, stored as two
 * foreign-key IDs. JoinedMaster and JoinedTarget expose that pair to the join interfaces by
 * routing through the TypDopravy and TypPlatby navigation properties. Each read therefore queries
 * DataSource, and each write sets only an ID. The constructor taking both ends builds a link from
 * existing objects. The remaining members copy the three ints between reader, dictionary and
 * export text.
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
	/// A payment type offered with a delivery type.
	/// </summary>
	public partial class TypDopravyTypPlatby : BaseDataObjectEx<TypDopravyTypPlatby>, IHasJoinedMaster<TypDopravy>, IHasJoinedTarget<TypPlatby>, IComboSlave<TypDopravy, TypDopravyTypPlatby>
	{
		public const string TABLE_NAME = "TypDopravyTypPlatby";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			TypDopravyID = rd.GetInt32("TypDopravyID");
			TypPlatbyID = rd.GetInt32("TypPlatbyID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				// Values are converted with ToIntOrDefault, and names outside the three columns
				// are ignored.
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "TypDopravyID": TypDopravyID = objValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Both foreign keys pass through NullifyZero, while ID, when requested, is written
			// unchanged.
			dict["TypDopravyID"] = TypDopravyID.NullifyZero();
			dict["TypPlatbyID"] = TypPlatbyID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID;TypDopravyID;TypPlatbyID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["TypDopravyID"], sb);
			Utils.AddInt(rd["TypPlatbyID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "TypDopravyID": TypDopravyID = strValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID", "TypDopravyID", "TypPlatbyID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int TypDopravyID {get; set;}
		public virtual int TypPlatbyID {get; set;}

		/// <summary>
		/// Every read runs SelectByID anew. A null assignment stores 0, and an object assignment
		/// stores only its ID.
		/// </summary>
		public virtual TypDopravy TypDopravy
		{
			get { return DataSource.SelectByID<TypDopravy>(TypDopravyID); }
			set { TypDopravyID = value == null ? 0 : value.ID; }
		}

		public virtual TypPlatby TypPlatby
		{
			get { return DataSource.SelectByID<TypPlatby>(TypPlatbyID); }
			set { TypPlatbyID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A new link of master and target; both must be stored already (only their IDs are kept).
		/// </summary>
		public TypDopravyTypPlatby(TypDopravy master, TypPlatby target) : this(master.DataSource)
		{
			// DataSource is taken from master by the chained constructor, so a null master throws
			// before any field is set. A null target just leaves TypPlatbyID at 0.
			TypDopravy = master;
			TypPlatby = target;
		}

		/// <summary>
		/// These are aliases of the navigation properties, so they share their lookup-per-read and
		/// ID-only-write behaviour.
		/// </summary>
		public TypDopravy JoinedMaster { get { return TypDopravy; } set { TypDopravy = value; } }
		public TypPlatby JoinedTarget { get { return TypPlatby; } set { TypPlatby = value; } }

		/// <summary>
		/// Emptiness depends only on the two foreign keys.
		/// </summary>
		protected override bool IsEmptyRaw { get { return TypDopravyID.IsEmpty() && TypPlatbyID.IsEmpty(); } }

		public override void CopyTo(TypDopravyTypPlatby a)
		{
			base.CopyToEx(a);
			a.ID = ID;
			a.TypDopravyID = TypDopravyID;
			a.TypPlatbyID = TypPlatbyID;
		}

		public override bool Equals(TypDopravyTypPlatby b) { return EqualsDataEx(b); }
		/// <summary>
		/// Returns false at the first differing field, after the base-class comparison.
		/// </summary>
		public override bool EqualsDataEx(TypDopravyTypPlatby b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			if (TypDopravyID != b.TypDopravyID) return false;
			if (TypPlatbyID != b.TypPlatbyID) return false;
			return true;
		}

		public TypDopravyTypPlatby(IDataManager dataSource) { DataSource = dataSource; }
	}//TypDopravyTypPlatby
} //namespace ME.EShop.DataEx
