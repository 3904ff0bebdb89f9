/*
 * Maps a row of the EmailingOutputQueue table, which pairs an EmailingAdresa with an
 * EmailingZprava and also holds the PocetPokusuOdeslani count and the NaposledyOdesilan date. The
 * constructor starts both of these at zero values. The row methods move them to and from readers,
 * dictionaries and text. Adresa and Zprava resolve their IDs through DataSource on every get, and
 * setting either one to null stores 0.
 */
using System;
using System.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Web;

using ME.EShop;
using ME.EShop.Common;
using ME.EShop.Data;

namespace ME.EShop.DataEx
{
	public class EmailingOutputQueue : BaseDataObjectEx<EmailingOutputQueue>
	{
		public override string DBTableName { get { return TABLE_NAME; } }
		public const string TABLE_NAME = "EmailingOutputQueue";

		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			AdresaID = rd.GetInt32("AdresaID");
			ID = rd.GetInt32("ID");
			NaposledyOdesilan = rd.GetDateTime("NaposledyOdesilan");
			PocetPokusuOdeslani = rd.GetInt32("PocetPokusuOdeslani");
			ZpravaID = rd.GetInt32("ZpravaID");

			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName) {
			case "AdresaID": AdresaID = objValue.ToIntOrDefault(); break;
			case "ID": ID = objValue.ToIntOrDefault(); break;
			// SetValue parses dates with Culture.enUS, but SetImportValue uses Culture.csCZ, so
			// the same date text is parsed under different rules depending on the path.
			case "NaposledyOdesilan": NaposledyOdesilan = objValue.ToDateTimeOrDefault(Culture.enUS); break;
			case "PocetPokusuOdeslani": PocetPokusuOdeslani = objValue.ToIntOrDefault(); break;
			case "ZpravaID": ZpravaID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["AdresaID"] = AdresaID.NullifyZero();
			// Unlike the two IDs, NaposledyOdesilan and PocetPokusuOdeslani are written as they
			// are, with no NullifyZero, so a fresh entry sends DateTime.MinValue and 0.
			dict["NaposledyOdesilan"] = NaposledyOdesilan;
			dict["PocetPokusuOdeslani"] = PocetPokusuOdeslani;
			dict["ZpravaID"] = ZpravaID.NullifyZero();

			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Keep this in step with SqlToTextBuilder: each name here corresponds to one Utils.Add
		/// call below, in the same position.
		/// </summary>
		public const string SqlToTextBuilderHeader = "AdresaID;ID;NaposledyOdesilan;PocetPokusuOdeslani;ZpravaID";
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["AdresaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddDateTime(rd["NaposledyOdesilan"], sb);
			Utils.AddInt(rd["PocetPokusuOdeslani"], sb);
			Utils.AddInt(rd["ZpravaID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
			case "AdresaID": AdresaID = strValue.ToIntOrDefault(); break;
			case "ID": ID = strValue.ToIntOrDefault(); break;
			case "NaposledyOdesilan": NaposledyOdesilan = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
			case "PocetPokusuOdeslani": PocetPokusuOdeslani = strValue.ToIntOrDefault(); break;
			case "ZpravaID": ZpravaID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[]{
			"AdresaID",
			"ID",
			"NaposledyOdesilan",
			"PocetPokusuOdeslani",
			"ZpravaID",
		};
		public override string[] DataMemberNames { get{ return DATA_MEMBER_NAMES; } }

		public virtual int AdresaID { get; set; }
		public virtual DateTime NaposledyOdesilan { get; set; }
		public virtual int PocetPokusuOdeslani { get; set; }
		public virtual int ZpravaID { get; set; }

		public virtual EmailingAdresa Adresa
		{
			get { return DataSource.SelectByID<EmailingAdresa>(AdresaID); }
			set { AdresaID = value?.ID ?? 0; }
		}

		public virtual EmailingZprava Zprava
		{
			get { return DataSource.SelectByID<EmailingZprava>(ZpravaID); }
			set { ZpravaID = value?.ID ?? 0; }
		}

		protected override bool IsEmptyRaw
		{
			get
			{
				if (!AdresaID.IsEmpty()) return false;
				// NaposledyOdesilan counts toward emptiness, so whether a fresh object is empty
				// depends on how IsEmpty treats DateTime.MinValue.
				if (!NaposledyOdesilan.IsEmpty()) return false;
				if (!PocetPokusuOdeslani.IsEmpty()) return false;
				if (!ZpravaID.IsEmpty()) return false;
				return true;
			}
		}

		public override void CopyTo(EmailingOutputQueue a)
		{
			CopyToEx(a);
			a.AdresaID = AdresaID;
			a.ID = ID;
			a.NaposledyOdesilan = NaposledyOdesilan;
			a.PocetPokusuOdeslani = PocetPokusuOdeslani;
			a.ZpravaID = ZpravaID;
		}

		public override bool Equals(EmailingOutputQueue b)
		{
			return EqualsDataEx(b);
		}

		public override bool EqualsDataEx(EmailingOutputQueue b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (AdresaID != b.AdresaID) return false;
			if (ID != b.ID) return false;
			// DateTime != compares ticks only, so two entries that differ only in DateTime.Kind
			// still compare equal.
			if (NaposledyOdesilan != b.NaposledyOdesilan) return false;
			if (PocetPokusuOdeslani != b.PocetPokusuOdeslani) return false;
			if (ZpravaID != b.ZpravaID) return false;
			return true;
		}

		/// <summary>
		/// These starting values are what SaveToDict writes for an entry whose two columns were
		/// never set.
		/// </summary>
		public EmailingOutputQueue(ME.EShop.Common.IDataManager dataSource)
			: base(dataSource)
		{
			this.PocetPokusuOdeslani  = 0;
			this.NaposledyOdesilan = DateTime.MinValue;
		}
	}
}
