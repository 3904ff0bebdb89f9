/*
 * Maps one row of the EmailAttachment table onto an object that links an EmailPrototype to a
 * Priloha by their IDs and carries a Název text. ReadFrom fills it from an open SqlDataReader.
 * SetValue and SetImportValue set single columns by name, and SaveToDict writes the columns back
 * for storage. The EmailPrototype and Priloha properties do not cache anything: each get asks
 * DataSource for the row with the stored ID, and each set only copies the ID across.
 */
using System.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Text;
using FentaNex.Web;

using ME.EShop;
using ME.EShop.Common;
using ME.EShop.Data;

namespace ME.EShop.DataEx
{
	public class EmailAttachment : BaseDataObjectEx<EmailAttachment>
	{
		public override string DBTableName { get { return TABLE_NAME; } }
		public const string TABLE_NAME = "EmailAttachment";

		/// <summary>
		/// Reads the four columns by name from the reader's current row, then calls ReadFromFinish,
		/// so the reader must already be positioned on a row.
		/// </summary>
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			EmailPrototypeID = rd.GetInt32("EmailPrototypeID");
			ID = rd.GetInt32("ID");
			Název = rd.GetString("Název");
			PrilohaID = rd.GetInt32("PrilohaID");

			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			// Names that match no case are ignored, so a misspelt column name leaves the object
			// unchanged without any error.
			switch (strName) {
			case "EmailPrototypeID": EmailPrototypeID = objValue.ToIntOrDefault(); break;
			case "ID": ID = objValue.ToIntOrDefault(); break;
			case "Název": Název = objValue as string; break;
			case "PrilohaID": PrilohaID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// The two reference IDs pass through NullifyZero. ID is written only when bSaveID is
			// true, which lets callers leave the key out of the dictionary.
			dict["EmailPrototypeID"] = EmailPrototypeID.NullifyZero();
			dict["Název"] = Název;
			dict["PrilohaID"] = PrilohaID.NullifyZero();

			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The header lists the columns in the same order as the Utils.Add calls in
		/// SqlToTextBuilder, so adding or moving a column means changing both places.
		/// </summary>
		public const string SqlToTextBuilderHeader = "EmailPrototypeID;ID;Název;PrilohaID";
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["EmailPrototypeID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Název"], sb);
			Utils.AddInt(rd["PrilohaID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
			case "EmailPrototypeID": EmailPrototypeID = strValue.ToIntOrDefault(); break;
			case "ID": ID = strValue.ToIntOrDefault(); break;
			case "Název": Název = strValue.ToStringFromExport(); break;
			case "PrilohaID": PrilohaID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[]{
			"EmailPrototypeID",
			"ID",
			"Název",
			"PrilohaID",
		};
		public override string[] DataMemberNames { get{ return DATA_MEMBER_NAMES; } }

		public virtual int EmailPrototypeID { get; set; }

		public const int Název_MaxLength = 250;

		protected string _strNázev;
		public virtual string Název
		{
			get { return _strNázev; }
			set
			{
				Utils__.CheckLength(value, "Název", Název_MaxLength);
				_strNázev = value;
			}
		}

		public virtual int PrilohaID { get; set; }


		public virtual EmailPrototype EmailPrototype
		{
			get { return DataSource.SelectByID<EmailPrototype>(EmailPrototypeID); }
			set { EmailPrototypeID = value?.ID ?? 0; }
		}

		public virtual Priloha Priloha
		{
			get { return DataSource.SelectByID<Priloha>(PrilohaID); }
			set { PrilohaID = value?.ID ?? 0; }
		}

		/// <summary>
		/// ID is left out, so a row that has an ID but no other values still counts as empty here.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				if (!EmailPrototypeID.IsEmpty()) return false;
				if (!Název.IsEmpty()) return false;
				if (!PrilohaID.IsEmpty()) return false;
				return true;
			}
		}

		public override void CopyTo(EmailAttachment a)
		{
			CopyToEx(a);
			a.EmailPrototypeID = EmailPrototypeID;
			a.ID = ID;
			a.Název = Název;
			a.PrilohaID = PrilohaID;
		}

		public override bool Equals(EmailAttachment b)
		{
			return EqualsDataEx(b);
		}

		public override bool EqualsDataEx(EmailAttachment b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (EmailPrototypeID != b.EmailPrototypeID) return false;
			if (ID != b.ID) return false;
			if (!Název.EqualsNotNull(b.Název)) return false;
			if (PrilohaID != b.PrilohaID) return false;
			return true;
		}

		public EmailAttachment(ME.EShop.Common.IDataManager dataSource)
			: base(dataSource)
		{
		}
	}
}
