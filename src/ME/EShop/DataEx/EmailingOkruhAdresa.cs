/*
 * Represents one link row that joins an EmailingAdresa to an EmailingOkruh through AdresaID and
 * OkruhID. The row-mapping methods follow the same column-by-name pattern as the other data
 * objects, and Adresa and Okruh resolve their IDs through DataSource on every get. Add builds a
 * link from an email text and a group name. It reuses Find so that it never inserts a second link
 * when one already exists for the pair.
 */
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Web;

using ME.EShop;
using ME.EShop.Common;
using ME.EShop.Data;

namespace ME.EShop.DataEx
{
	public class EmailingOkruhAdresa : BaseDataObjectEx<EmailingOkruhAdresa>
	{
		public override string DBTableName { get { return TABLE_NAME; } }
		public const string TABLE_NAME = "EmailingOkruhAdresa";

		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			AdresaID = rd.GetInt32("AdresaID");
			ID = rd.GetInt32("ID");
			OkruhID = rd.GetInt32("OkruhID");

			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName) {
			case "AdresaID": AdresaID = objValue.ToIntOrDefault(); break;
			case "ID": ID = objValue.ToIntOrDefault(); break;
			case "OkruhID": OkruhID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["AdresaID"] = AdresaID.NullifyZero();
			dict["OkruhID"] = OkruhID.NullifyZero();

			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "AdresaID;ID;OkruhID";
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["AdresaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["OkruhID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
			case "AdresaID": AdresaID = strValue.ToIntOrDefault(); break;
			case "ID": ID = strValue.ToIntOrDefault(); break;
			case "OkruhID": OkruhID = strValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Lists the same three columns, in the same order, as SqlToTextBuilderHeader.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = new string[]{
			"AdresaID",
			"ID",
			"OkruhID",
		};
		public override string[] DataMemberNames { get{ return DATA_MEMBER_NAMES; } }

		public virtual int AdresaID { get; set; }
		public virtual int OkruhID { get; set; }

		/// <summary>
		/// Setting null stores 0 in AdresaID, and the next get then asks DataSource for ID 0.
		/// </summary>
		public virtual EmailingAdresa Adresa
		{
			get { return DataSource.SelectByID<EmailingAdresa>(AdresaID); }
			set { AdresaID = value?.ID ?? 0; }
		}

		public virtual EmailingOkruh Okruh
		{
			get { return DataSource.SelectByID<EmailingOkruh>(OkruhID); }
			set { OkruhID = value?.ID ?? 0; }
		}

		protected override bool IsEmptyRaw
		{
			get
			{
				// Only the two reference IDs count, so a link with neither set is empty whatever
				// its ID.
				if (!AdresaID.IsEmpty()) return false;
				if (!OkruhID.IsEmpty()) return false;
				return true;
			}
		}

		public override void CopyTo(EmailingOkruhAdresa a)
		{
			CopyToEx(a);
			a.AdresaID = AdresaID;
			a.ID = ID;
			a.OkruhID = OkruhID;
		}

		public override bool Equals(EmailingOkruhAdresa b)
		{
			return EqualsDataEx(b);
		}

		public override bool EqualsDataEx(EmailingOkruhAdresa b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (AdresaID != b.AdresaID) return false;
			if (ID != b.ID) return false;
			if (OkruhID != b.OkruhID) return false;
			return true;
		}

		/// <summary>
		/// Both the address and the group must already exist. FindByEmail and FindByNazev return
		/// null when not found; then nothing is added and null is returned. Calling Add twice with the
		/// same pair returns the existing link without inserting a duplicate.
		/// </summary>
		public static EmailingOkruhAdresa Add(string strEmail, string strOkruh, IDataManager dataSource)
		{
			var adrEmail = EmailingAdresa.FindByEmail(strEmail, dataSource);
			var okrEmail = EmailingOkruh.FindByNazev(strOkruh, dataSource);
			if (adrEmail == null || okrEmail == null) return null;
			var a = Find(adrEmail, okrEmail);
			if (a == null) {
				// Assigning through Adresa and Okruh copies the two IDs found above, and
				// UpdateSmart then saves the new link.
				a = new EmailingOkruhAdresa(dataSource) { Adresa = adrEmail, Okruh = okrEmail };
				a.UpdateSmart();
			}
			return a;
		}

		/// <summary>
		/// Loads every link of the address through Kids_EmailingOkruhAdresa and picks, in memory,
		/// the first one with a matching OkruhID. A null adresa or okruh throws
		/// NullReferenceException. An address with no positive ID yields null because its child
		/// list is empty.
		/// </summary>
		public static EmailingOkruhAdresa Find(EmailingAdresa adresa, EmailingOkruh okruh)
		{
			return adresa.Kids_EmailingOkruhAdresa.FirstOrDefault(a=>a.OkruhID == okruh.ID);
		}

		public EmailingOkruhAdresa(ME.EShop.Common.IDataManager dataSource)
			: base(dataSource)
		{
		}
	}
}
