/*
 * Maps one row of the DarkovyPoukaz table, which holds only an ID and three foreign keys, onto a
 * record object and back. The read, write, import and text-export members each list the same four
 * columns, and DATA_MEMBER_NAMES names them too, so a new column has to be added in each place.
 * Faktura, TypPlatby and VycerpalPracovnik turn those keys into FakturaUni, TypPlatby and User
 * objects through DataSource.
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
	/// A gift voucher: the invoice and payment type it was sold with, and the worker who redeemed it.
	/// </summary>
	public partial class DarkovyPoukaz : BaseDataObjectEx<DarkovyPoukaz>
	{
		public const string TABLE_NAME = "DarkovyPoukaz";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			FakturaID = rd.GetInt32("FakturaID");
			ID = rd.GetInt32("ID");
			TypPlatbyID = rd.GetInt32("TypPlatbyID");
			VycerpalPracovnikID = rd.GetInt32("VycerpalPracovnikID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			// Every member here is an int, so each value goes through ToIntOrDefault; an unknown
			// name changes nothing.
			switch(strName) {
				case "FakturaID": FakturaID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = objValue.ToIntOrDefault(); break;
				case "VycerpalPracovnikID": VycerpalPracovnikID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// All three references are written through NullifyZero; ID goes in only when bSaveID
			// is true.
			dict["FakturaID"] = FakturaID.NullifyZero();
			dict["TypPlatbyID"] = TypPlatbyID.NullifyZero();
			dict["VycerpalPracovnikID"] = VycerpalPracovnikID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header lists the columns alphabetically, in the same order as the Add calls below,
		/// so header and row fields line up; changing one means changing the other.
		/// </summary>
		public const string SqlToTextBuilderHeader = "FakturaID;ID;TypPlatbyID;VycerpalPracovnikID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["FakturaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["TypPlatbyID"], sb);
			Utils.AddInt(rd["VycerpalPracovnikID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "FakturaID": FakturaID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "TypPlatbyID": TypPlatbyID = strValue.ToIntOrDefault(); break;
				case "VycerpalPracovnikID": VycerpalPracovnikID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"FakturaID", "ID", "TypPlatbyID", "VycerpalPracovnikID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int FakturaID {get; set;}
		public virtual int TypPlatbyID {get; set;}
		public virtual int VycerpalPracovnikID {get; set;}

		public virtual FakturaUni Faktura
		{
			get { return DataSource.SelectByID<FakturaUni>(FakturaID); }
			set { FakturaID = value == null ? 0 : value.ID; }
		}

		public virtual TypPlatby TypPlatby
		{
			get { return DataSource.SelectByID<TypPlatby>(TypPlatbyID); }
			set { TypPlatbyID = value == null ? 0 : value.ID; }
		}

		public virtual User VycerpalPracovnik
		{
			// VycerpalPracovnik resolves to a User record on each get; setting null stores 0.
			get { return DataSource.SelectByID<User>(VycerpalPracovnikID); }
			set { VycerpalPracovnikID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A voucher with all three references empty counts as empty, whatever its ID.
		/// </summary>
		protected override bool IsEmptyRaw { get { return FakturaID.IsEmpty() && TypPlatbyID.IsEmpty() && VycerpalPracovnikID.IsEmpty(); } }

		public override void CopyTo(DarkovyPoukaz a)
		{
			// base.CopyToEx runs first, then all four columns including ID are copied, so the
			// target takes on this record's identity.
			base.CopyToEx(a);
			a.FakturaID = FakturaID;
			a.ID = ID;
			a.TypPlatbyID = TypPlatbyID;
			a.VycerpalPracovnikID = VycerpalPracovnikID;
		}

		public override bool Equals(DarkovyPoukaz b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(DarkovyPoukaz b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (FakturaID != b.FakturaID) return false;
			if (ID != b.ID) return false;
			if (TypPlatbyID != b.TypPlatbyID) return false;
			if (VycerpalPracovnikID != b.VycerpalPracovnikID) return false;
			return true;
		}

		/// <summary>
		/// The data source given here is the one that every reference property queries.
		/// </summary>
		public DarkovyPoukaz(IDataManager dataSource) { DataSource = dataSource; }
	}//DarkovyPoukaz
} //namespace ME.EShop.DataEx
