/*
 * Maps a link row pairing a payment type with a customer price group, stored as two foreign-key
 * IDs. The TypPlatby and CenovaSkupinaZakazniku properties resolve those IDs through
 * DataSource.SelectByID on every read, and on assignment they keep only the ID. The other members
 * move the three ints between reader, name-keyed values, save dictionary and export text. ReadFrom
 * ends with ReadFromFinish once every column is set.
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
	/// A customer price group that a payment type is offered to.
	/// </summary>
	public partial class TypPlatbyCenovaSkupinaZakazniku : BaseDataObjectEx<TypPlatbyCenovaSkupinaZakazniku>
	{
		public const string TABLE_NAME = "TypPlatbyCenovaSkupinaZakazniku";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			CenovaSkupinaZakaznikuID = rd.GetInt32("CenovaSkupinaZakaznikuID");
			ID = rd.GetInt32("ID");
			TypPlatbyID = rd.GetInt32("TypPlatbyID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				// Values go through ToIntOrDefault, and names other than the three columns are
				// ignored.
				case "CenovaSkupinaZakaznikuID": CenovaSkupinaZakaznikuID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Both foreign keys pass through NullifyZero, while ID, when requested, is written
			// unchanged. References set to null therefore hand zeros to that call.
			dict["CenovaSkupinaZakaznikuID"] = CenovaSkupinaZakaznikuID.NullifyZero();
			dict["TypPlatbyID"] = TypPlatbyID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "CenovaSkupinaZakaznikuID;ID;TypPlatbyID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["CenovaSkupinaZakaznikuID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["TypPlatbyID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "CenovaSkupinaZakaznikuID": CenovaSkupinaZakaznikuID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"CenovaSkupinaZakaznikuID", "ID", "TypPlatbyID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int CenovaSkupinaZakaznikuID {get; set;}
		public virtual int TypPlatbyID {get; set;}

		/// <summary>
		/// Each read is a new SelectByID lookup, so cache the result inside loops. Null stores 0,
		/// and an object stores only its current ID.
		/// </summary>
		public virtual TypPlatby TypPlatby
		{
			get { return DataSource.SelectByID<TypPlatby>(TypPlatbyID); }
			set { TypPlatbyID = value == null ? 0 : value.ID; }
		}

		public virtual CenovaSkupinaZakazniku CenovaSkupinaZakazniku
		{
			get { return DataSource.SelectByID<CenovaSkupinaZakazniku>(CenovaSkupinaZakaznikuID); }
			set { CenovaSkupinaZakaznikuID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// Only the two foreign keys decide emptiness; ID is ignored.
		/// </summary>
		protected override bool IsEmptyRaw { get { return CenovaSkupinaZakaznikuID.IsEmpty() && TypPlatbyID.IsEmpty(); } }

		public override void CopyTo(TypPlatbyCenovaSkupinaZakazniku a)
		{
			base.CopyToEx(a);
			a.CenovaSkupinaZakaznikuID = CenovaSkupinaZakaznikuID;
			a.ID = ID;
			a.TypPlatbyID = TypPlatbyID;
		}

		public override bool Equals(TypPlatbyCenovaSkupinaZakazniku b) { return EqualsDataEx(b); }
		/// <summary>
		/// Returns false at the first differing field, after the base-class comparison.
		/// </summary>
		public override bool EqualsDataEx(TypPlatbyCenovaSkupinaZakazniku b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (CenovaSkupinaZakaznikuID != b.CenovaSkupinaZakaznikuID) return false;
			if (ID != b.ID) return false;
			if (TypPlatbyID != b.TypPlatbyID) return false;
			return true;
		}

		public TypPlatbyCenovaSkupinaZakazniku(IDataManager dataSource) { DataSource = dataSource; }
	}//TypPlatbyCenovaSkupinaZakazniku
} //namespace ME.EShop.DataEx
