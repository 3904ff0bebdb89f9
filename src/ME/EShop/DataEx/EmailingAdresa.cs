/*
 * Maps a row of the EmailingAdresa table (Email, Jmeno, Prijmeni) and reaches the four child
 * tables that point back at it through their AdresaID column. The Kids_ properties query
 * DataSource on every read. While the address has no positive ID, they return an empty array
 * without running a query. Create and FindByEmail look addresses up by their Email text, so Create
 * either updates the matching row or inserts a new one. Delete removes the child rows of all four
 * tables before the address itself.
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
	public class EmailingAdresa : BaseDataObjectEx<EmailingAdresa>
	{
		public override string DBTableName { get { return TABLE_NAME; } }
		public const string TABLE_NAME = "EmailingAdresa";

		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			Email = rd.GetString("Email");
			ID = rd.GetInt32("ID");
			Jmeno = rd.GetString("Jmeno");
			Prijmeni = rd.GetString("Prijmeni");

			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName) {
			case "Email": Email = objValue as string; break;
			case "ID": ID = objValue.ToIntOrDefault(); break;
			case "Jmeno": Jmeno = objValue as string; break;
			case "Prijmeni": Prijmeni = objValue as string; break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Email"] = Email;
			dict["Jmeno"] = Jmeno;
			dict["Prijmeni"] = Prijmeni;

			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "Email;ID;Jmeno;Prijmeni";
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddString(rd["Email"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Jmeno"], sb);
			Utils.AddString(rd["Prijmeni"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
			case "Email": Email = strValue.ToStringFromExport(); break;
			case "ID": ID = strValue.ToIntOrDefault(); break;
			case "Jmeno": Jmeno = strValue.ToStringFromExport(); break;
			case "Prijmeni": Prijmeni = strValue.ToStringFromExport(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[]{
			"Email",
			"ID",
			"Jmeno",
			"Prijmeni",
		};
		/// <summary>
		/// Returns the shared static array, so changing its contents changes the names for every
		/// EmailingAdresa.
		/// </summary>
		public override string[] DataMemberNames { get{ return DATA_MEMBER_NAMES; } }

		public const int Email_MaxLength = 200;

		protected string _strEmail;
		/// <summary>
		/// Email, Jmeno and Prijmeni each pass the new value to Utils__.CheckLength with their own
		/// maximum before storing it.
		/// </summary>
		public virtual string Email
		{
			get { return _strEmail; }
			set
			{
				Utils__.CheckLength(value, "Email", Email_MaxLength);
				_strEmail = value;
			}
		}

		public const int Jmeno_MaxLength = 100;

		protected string _strJmeno;
		public virtual string Jmeno
		{
			get { return _strJmeno; }
			set
			{
				Utils__.CheckLength(value, "Jmeno", Jmeno_MaxLength);
				_strJmeno = value;
			}
		}

		public const int Prijmeni_MaxLength = 100;

		protected string _strPrijmeni;
		public virtual string Prijmeni
		{
			get { return _strPrijmeni; }
			set
			{
				Utils__.CheckLength(value, "Prijmeni", Prijmeni_MaxLength);
				_strPrijmeni = value;
			}
		}


		public virtual EmailingOkruhAdresa[] Kids_EmailingOkruhAdresa
		{
			get
			{
				// An unsaved object (ID 0) has no children yet, so no query is run.
				if (ID <= 0) return new EmailingOkruhAdresa[0];
				return DataSource.SelectWhereArray<EmailingOkruhAdresa, int>("AdresaID", ID, a => a.AdresaID);
			}
		}

		public virtual EmailingSentError[] Kids_EmailingSentError
		{
			get
			{
				if (ID <= 0) return new EmailingSentError[0];
				return DataSource.SelectWhereArray<EmailingSentError, int>("AdresaID", ID, a => a.AdresaID);
			}
		}

		public virtual EmailingOutputQueue[] Kids_EmailingOutputQueue
		{
			get
			{
				if (ID <= 0) return new EmailingOutputQueue[0];
				return DataSource.SelectWhereArray<EmailingOutputQueue, int>("AdresaID", ID, a => a.AdresaID);
			}
		}

		public virtual EmailingSentOK[] Kids_EmailingSentOK
		{
			get
			{
				if (ID <= 0) return new EmailingSentOK[0];
				return DataSource.SelectWhereArray<EmailingSentOK, int>("AdresaID", ID, a => a.AdresaID);
			}
		}

		protected override bool IsEmptyRaw
		{
			get
			{
				// Only the three text columns are checked, and ID plays no part.
				if (!Email.IsEmpty()) return false;
				if (!Jmeno.IsEmpty()) return false;
				if (!Prijmeni.IsEmpty()) return false;
				return true;
			}
		}

		public override void CopyTo(EmailingAdresa a)
		{
			CopyToEx(a);
			a.Email = Email;
			a.ID = ID;
			a.Jmeno = Jmeno;
			a.Prijmeni = Prijmeni;
		}

		public override bool Equals(EmailingAdresa b)
		{
			return EqualsDataEx(b);
		}

		public override bool EqualsDataEx(EmailingAdresa b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (!Email.EqualsNotNull(b.Email)) return false;
			if (ID != b.ID) return false;
			if (!Jmeno.EqualsNotNull(b.Jmeno)) return false;
			if (!Prijmeni.EqualsNotNull(b.Prijmeni)) return false;
			return true;
		}

		/// <summary>
		/// Returns the row for strEmail, inserting it when FindByEmail finds none. An existing row
		/// is saved only when Jmeno or Prijmeni differ. The test uses string !=, so a stored null
		/// and a passed empty string count as different and trigger a save, while identical names
		/// cause no write at all.
		/// </summary>
		public static EmailingAdresa Create(string strEmail, string strJmeno, string strPrijmeni, IDataManager dataSource)
		{
			var adr = FindByEmail(strEmail, dataSource);
			if (adr != null) { // exists, only update
				if (adr.Jmeno != strJmeno || adr.Prijmeni != strPrijmeni) {
					adr.Jmeno = strJmeno;
					adr.Prijmeni = strPrijmeni;
					adr.UpdateSmart();
				}
			} else { // new, insert
				adr = new EmailingAdresa(dataSource) { Email = strEmail, Jmeno = strJmeno, Prijmeni = strPrijmeni };
				adr.UpdateSmart();
			}

			return adr;
		}

		public static EmailingAdresa FindByEmail(string strEmail, IDataManager dataSource)
		{
			return dataSource.SelectWhereFirst<EmailingAdresa, string>("Email", strEmail, a=>a.Email);
		}

		public IEnumerable<EmailingOkruh> Okruhy
		{
			// Kids_EmailingOkruhAdresa is fetched once when this property is read, but the Select
			// is lazy. Each enumeration runs one SelectByID per link, so enumerating twice repeats
			// those lookups.
			get { return this.Kids_EmailingOkruhAdresa.Select(a=>a.Okruh); }
		}

		public EmailingAdresa(ME.EShop.Common.IDataManager dataSource)
			: base(dataSource)
		{
		}

		/// <summary>
		/// Children are deleted before base.Delete, each through DeleteSmart, so that no row in the
		/// four child tables is left holding this address's ID.
		/// </summary>
		public override void Delete()
		{
			foreach (var a in this.Kids_EmailingOkruhAdresa) a.DeleteSmart();
			foreach (var a in this.Kids_EmailingOutputQueue) a.DeleteSmart();
			foreach (var a in this.Kids_EmailingSentError) a.DeleteSmart();
			foreach (var a in this.Kids_EmailingSentOK) a.DeleteSmart();

			base.Delete();
		}
	}
}
