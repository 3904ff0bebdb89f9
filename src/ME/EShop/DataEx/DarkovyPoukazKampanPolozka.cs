/*
 * Maps one row of the DarkovyPoukazKampanPolozka table, an item of a voucher campaign with a DPH
 * reference and a Poradi value, onto a record object and back. It uses the same generated members
 * as the other records. DarkovyPoukazKampanID ties the item to its campaign. The
 * DarkovyPoukazKampan property and its alias JoinedMaster resolve or set that link, and
 * DarkovyPoukazKampan.Polozky finds items by the same column.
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
	/// One item (voucher value) of a gift voucher campaign.
	/// </summary>
	public partial class DarkovyPoukazKampanPolozka : BaseDataObjectEx<DarkovyPoukazKampanPolozka>, IHasJoinedMaster<DarkovyPoukazKampan>, IComboSlave<DarkovyPoukazKampan, DarkovyPoukazKampanPolozka>, IHasPoradi
	{
		public const string TABLE_NAME = "DarkovyPoukazKampanPolozka";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			DarkovyPoukazKampanID = rd.GetInt32("DarkovyPoukazKampanID");
			DphID = rd.GetInt32("DphID");
			ID = rd.GetInt32("ID");
			Poradi = rd.GetInt32("Poradi");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "DarkovyPoukazKampanID": DarkovyPoukazKampanID = objValue.ToIntOrDefault(); break;
				case "DphID": DphID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "Poradi": Poradi = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["DarkovyPoukazKampanID"] = DarkovyPoukazKampanID.NullifyZero();
			dict["DphID"] = DphID.NullifyZero();
			// Poradi is written as is, unlike the two reference IDs, which go through NullifyZero.
			dict["Poradi"] = Poradi;
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "DarkovyPoukazKampanID;DphID;ID;Poradi";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["DarkovyPoukazKampanID"], sb);
			Utils.AddInt(rd["DphID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["Poradi"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "DarkovyPoukazKampanID": DarkovyPoukazKampanID = strValue.ToIntOrDefault(); break;
				case "DphID": DphID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "Poradi": Poradi = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"DarkovyPoukazKampanID", "DphID", "ID", "Poradi"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int DarkovyPoukazKampanID {get; set;}
		public virtual int DphID {get; set;}
		public virtual int Poradi {get; set;}

		public virtual CiselnikDPH Dph
		{
			// Dph resolves DphID to a CiselnikDPH record on each get; setting null stores 0.
			get { return DataSource.SelectByID<CiselnikDPH>(DphID); }
			set { DphID = value == null ? 0 : value.ID; }
		}

		public virtual DarkovyPoukazKampan DarkovyPoukazKampan
		{
			get { return DataSource.SelectByID<DarkovyPoukazKampan>(DarkovyPoukazKampanID); }
			set { DarkovyPoukazKampanID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// JoinedMaster is only another name for DarkovyPoukazKampan, so reading it queries
		/// DataSource and setting it changes DarkovyPoukazKampanID.
		/// </summary>
		public DarkovyPoukazKampan JoinedMaster { get { return DarkovyPoukazKampan; } set { DarkovyPoukazKampan = value; } }

		/// <summary>
		/// Poradi takes part in the emptiness test alongside the two references; ID does not.
		/// </summary>
		protected override bool IsEmptyRaw { get { return DarkovyPoukazKampanID.IsEmpty() && DphID.IsEmpty() && Poradi.IsEmpty(); } }

		public override void CopyTo(DarkovyPoukazKampanPolozka a)
		{
			// The copy gets the same DarkovyPoukazKampanID, so after CopyTo both items belong to
			// one campaign and are both found by its Polozky.
			base.CopyToEx(a);
			a.DarkovyPoukazKampanID = DarkovyPoukazKampanID;
			a.DphID = DphID;
			a.ID = ID;
			a.Poradi = Poradi;
		}

		public override bool Equals(DarkovyPoukazKampanPolozka b) { return EqualsDataEx(b); }
		/// <summary>
		/// Equality needs base.EqualsEx plus the same campaign, DPH, ID and Poradi; the resolved
		/// objects are not compared.
		/// </summary>
		public override bool EqualsDataEx(DarkovyPoukazKampanPolozka b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (DarkovyPoukazKampanID != b.DarkovyPoukazKampanID) return false;
			if (DphID != b.DphID) return false;
			if (ID != b.ID) return false;
			if (Poradi != b.Poradi) return false;
			return true;
		}

		/// <summary>
		/// Dph and DarkovyPoukazKampan query through this data source.
		/// </summary>
		public DarkovyPoukazKampanPolozka(IDataManager dataSource) { DataSource = dataSource; }
	}//DarkovyPoukazKampanPolozka
} //namespace ME.EShop.DataEx
