/*
 * Maps one row of the DarkovyPoukazKampanTypDopravy table, which links a DarkovyPoukazKampan to a
 * TypDopravy through two integer keys and has its own ID. Rows come in through ReadFrom from SQL,
 * SetValue from typed values or SetImportValue from exported text. They go out through SaveToDict
 * and SqlToTextBuilder, and all of these use the three column names in DATA_MEMBER_NAMES. The
 * navigation properties fetch the linked records from DataSource on each read, and JoinedMaster
 * and JoinedTarget expose them to code that handles master and target links in a general way.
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
	/// A delivery type that a gift voucher campaign applies to.
	/// </summary>
	public partial class DarkovyPoukazKampanTypDopravy : BaseDataObjectEx<DarkovyPoukazKampanTypDopravy>, IHasJoinedMaster<DarkovyPoukazKampan>, IHasJoinedTarget<TypDopravy>, IComboSlave<DarkovyPoukazKampan, DarkovyPoukazKampanTypDopravy>
	{
		public const string TABLE_NAME = "DarkovyPoukazKampanTypDopravy";
		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// Columns are read by name, so their order in the query does not matter; ReadFromFinish
		/// comes only after all three fields are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			DarkovyPoukazKampanID = rd.GetInt32("DarkovyPoukazKampanID");
			ID = rd.GetInt32("ID");
			TypDopravyID = rd.GetInt32("TypDopravyID");
			ReadFromFinish();
		}

		/// <summary>
		/// A name that matches no case is ignored and leaves the record unchanged.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "DarkovyPoukazKampanID": DarkovyPoukazKampanID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "TypDopravyID": TypDopravyID = objValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// ID is written only when bSaveID is set, so a caller can build the column values without
		/// it; the two keys pass through NullifyZero.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["DarkovyPoukazKampanID"] = DarkovyPoukazKampanID.NullifyZero();
			dict["TypDopravyID"] = TypDopravyID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The names here must stay in the same order as the AddInt calls below, one call per
		/// column.
		/// </summary>
		public const string SqlToTextBuilderHeader = "DarkovyPoukazKampanID;ID;TypDopravyID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["DarkovyPoukazKampanID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["TypDopravyID"], sb);
		}

		/// <summary>
		/// Handles the same names as SetValue, but parses them from exported text.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "DarkovyPoukazKampanID": DarkovyPoukazKampanID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "TypDopravyID": TypDopravyID = strValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// One shared array for all instances, handed out by DataMemberNames; it holds exactly the
		/// names the switches handle.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[] {"DarkovyPoukazKampanID", "ID", "TypDopravyID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int DarkovyPoukazKampanID {get; set;}
		public virtual int TypDopravyID {get; set;}

		/// <summary>
		/// Each read queries DataSource with the stored key; assigning keeps only the record's ID,
		/// and null keeps 0.
		/// </summary>
		public virtual DarkovyPoukazKampan DarkovyPoukazKampan
		{
			get { return DataSource.SelectByID<DarkovyPoukazKampan>(DarkovyPoukazKampanID); }
			set { DarkovyPoukazKampanID = value == null ? 0 : value.ID; }
		}

		public virtual TypDopravy TypDopravy
		{
			get { return DataSource.SelectByID<TypDopravy>(TypDopravyID); }
			set { TypDopravyID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A new link of master and target; both must be stored already (only their IDs are kept).
		/// </summary>
		public DarkovyPoukazKampanTypDopravy(DarkovyPoukazKampan master, TypDopravy target) : this(master.DataSource)
		{
			// The link takes master's DataSource, so master cannot be null here; the setters then
			// keep only the two IDs.
			DarkovyPoukazKampan = master;
			TypDopravy = target;
		}

		/// <summary>
		/// These alias the two navigation properties for code that works on any master and target
		/// link.
		/// </summary>
		public DarkovyPoukazKampan JoinedMaster { get { return DarkovyPoukazKampan; } set { DarkovyPoukazKampan = value; } }
		public TypDopravy JoinedTarget { get { return TypDopravy; } set { TypDopravy = value; } }

		/// <summary>
		/// ID is left out, so a row counts as empty when both keys are empty, whatever its ID.
		/// </summary>
		protected override bool IsEmptyRaw { get { return DarkovyPoukazKampanID.IsEmpty() && TypDopravyID.IsEmpty(); } }

		/// <summary>
		/// base.CopyToEx runs first, then all three columns are copied, ID included.
		/// </summary>
		public override void CopyTo(DarkovyPoukazKampanTypDopravy a)
		{
			base.CopyToEx(a);
			a.DarkovyPoukazKampanID = DarkovyPoukazKampanID;
			a.ID = ID;
			a.TypDopravyID = TypDopravyID;
		}

		public override bool Equals(DarkovyPoukazKampanTypDopravy b) { return EqualsDataEx(b); }
		/// <summary>
		/// After base.EqualsEx, all three columns must match, including ID, so two links with the
		/// same keys but different IDs are not equal.
		/// </summary>
		public override bool EqualsDataEx(DarkovyPoukazKampanTypDopravy b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (DarkovyPoukazKampanID != b.DarkovyPoukazKampanID) return false;
			if (ID != b.ID) return false;
			if (TypDopravyID != b.TypDopravyID) return false;
			return true;
		}

		public DarkovyPoukazKampanTypDopravy(IDataManager dataSource) { DataSource = dataSource; }
	}//DarkovyPoukazKampanTypDopravy
} //namespace ME.EShop.DataEx
