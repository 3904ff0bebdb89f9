/*
 * Maps a link row that pairs a delivery type with a customer price group, stored as two
 * foreign-key IDs. The navigation properties resolve those IDs through DataSource.SelectByID on
 * every read, and on assignment they keep only the ID. The other members move the three ints
 * between reader, name-keyed values, save dictionary and export text in the same column order.
 * ReadFrom calls ReadFromFinish after all three columns are set.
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
	/// A customer price group that a delivery type is offered to.
	/// </summary>
	public partial class TypDopravyCenovaSkupinaZakazniku : BaseDataObjectEx<TypDopravyCenovaSkupinaZakazniku>
	{
		public const string TABLE_NAME = "TypDopravyCenovaSkupinaZakazniku";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			CenovaSkupinaZakaznikuID = rd.GetInt32("CenovaSkupinaZakaznikuID");
			ID = rd.GetInt32("ID");
			TypDopravyID = rd.GetInt32("TypDopravyID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				// Values are converted with ToIntOrDefault, and names other than the three columns
				// are ignored.
				case "CenovaSkupinaZakaznikuID": CenovaSkupinaZakaznikuID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "TypDopravyID": TypDopravyID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Both foreign keys pass through NullifyZero, while ID, when requested, is written
			// unchanged. A link built from null references therefore hands zeros to that call.
			dict["CenovaSkupinaZakaznikuID"] = CenovaSkupinaZakaznikuID.NullifyZero();
			dict["TypDopravyID"] = TypDopravyID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "CenovaSkupinaZakaznikuID;ID;TypDopravyID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["CenovaSkupinaZakaznikuID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["TypDopravyID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "CenovaSkupinaZakaznikuID": CenovaSkupinaZakaznikuID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "TypDopravyID": TypDopravyID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"CenovaSkupinaZakaznikuID", "ID", "TypDopravyID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int CenovaSkupinaZakaznikuID {get; set;}
		public virtual int TypDopravyID {get; set;}

		/// <summary>
		/// Every read is a new SelectByID lookup, so cache the result inside loops. Assigning null
		/// stores 0. Assigning an object stores only its current ID.
		/// </summary>
		public virtual TypDopravy TypDopravy
		{
			get { return DataSource.SelectByID<TypDopravy>(TypDopravyID); }
			set { TypDopravyID = value == null ? 0 : value.ID; }
		}

		public virtual CenovaSkupinaZakazniku CenovaSkupinaZakazniku
		{
			get { return DataSource.SelectByID<CenovaSkupinaZakazniku>(CenovaSkupinaZakaznikuID); }
			set { CenovaSkupinaZakaznikuID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Only the two foreign keys decide emptiness; ID is ignored.
		/// </summary>
		protected override bool IsEmptyRaw { get { return CenovaSkupinaZakaznikuID.IsEmpty() && TypDopravyID.IsEmpty(); } }

		public override void CopyTo(TypDopravyCenovaSkupinaZakazniku a)
		{
			base.CopyToEx(a);
			a.CenovaSkupinaZakaznikuID = CenovaSkupinaZakaznikuID;
			a.ID = ID;
			a.TypDopravyID = TypDopravyID;
		}

		public override bool Equals(TypDopravyCenovaSkupinaZakazniku b) { return EqualsDataEx(b); }
		/// <summary>
		/// Returns false at the first differing field, after the base-class comparison.
		/// </summary>
		public override bool EqualsDataEx(TypDopravyCenovaSkupinaZakazniku b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (CenovaSkupinaZakaznikuID != b.CenovaSkupinaZakaznikuID) return false;
			if (ID != b.ID) return false;
			if (TypDopravyID != b.TypDopravyID) return false;
			return true;
		}

		public TypDopravyCenovaSkupinaZakazniku(IDataManager dataSource) { DataSource = dataSource; }
	}//TypDopravyCenovaSkupinaZakazniku
} //namespace ME.EShop.DataEx
