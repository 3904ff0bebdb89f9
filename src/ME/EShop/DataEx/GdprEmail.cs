/*
 * Maps rows of the GdprEmail table, each holding one address in Email. FindByEmailAddress looks a
 * row up by that column. FindOrCreateByEmailAddress adds a saved row when none exists, checking
 * the format through SetEmailWithCheck first. InsertRaw checks the format again, and UpdateRaw
 * always throws, so through this class a row can be inserted but not changed.
 */
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Web;
using ME.EShop.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ME.EShop.DataEx {
	public class GdprEmail : BaseDataObjectEx<GdprEmail> {
		public const string TABLE_NAME = "GdprEmail";
		/// <summary>
		/// The header order, Email then ID, matches the order in which SqlToTextBuilder writes the
		/// values.
		/// </summary>
		public const string SqlToTextBuilderHeader = "Email;ID";
		public const int Email_MaxLength = 250;
		protected string _strEmail;
		public override string DBTableName { get { return TABLE_NAME; } }
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd) {
			Email = rd.GetString("Email");
			ID = rd.GetInt32("ID");
			ReadFromFinish();
		}
		public override void SetValue(string strName, object objValue) {
			switch (strName) {
				case "Email": Email = objValue as string; break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
			}
		}
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
			dict["Email"] = Email;
			if (bSaveID) dict["ID"] = ID;
		}
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb) {
			Utils.AddString(rd["Email"], sb);
			Utils.AddInt(rd["ID"], sb);
		}
		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				case "Email": Email = Utils.ToStringFromExport(strValue); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
			}
		}
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		public virtual string Email {
			get { return _strEmail; }
			set {
				// The setter only checks length against Email_MaxLength (250). Format is checked
				// in SetEmailWithCheck and InsertRaw.
				Utils__.CheckLength(value, "Email", Email_MaxLength);
				_strEmail = value;
			}
		}
		/// <summary>
		/// An unsaved object (ID 0 or less) returns an empty array without querying.
		/// </summary>
		public virtual GdprSouhlas[] Kids_GdprSouhlas { get { return (ID > 0) ? DataSource.SelectWhereArray<GdprSouhlas, int>("GdprEmailID", ID, a => a.GdprEmailID) : new GdprSouhlas[] { }; } }
		protected override bool IsEmptyRaw {
			get {
				return Email.IsEmpty();
			}
		}
		public override void CopyTo(GdprEmail a) {
			CopyToEx(a);
			a.Email = Email;
			a.ID = ID;
		}
		public override bool Equals(GdprEmail b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(GdprEmail b) {
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (!Email.EqualsNotNull(b.Email)) return false;
			else if (ID != b.ID) return false;
			else return true;
		}
		static public string[] DATA_MEMBER_NAMES = new string[] { "Email", "ID" };
		/// <summary>
		/// A null or empty address and a null data source both throw ArgumentNullException.
		/// Otherwise the result is the first matching row, or null when none matches.
		/// </summary>
		public static GdprEmail FindByEmailAddress(string strEmail, IDataManager dataSource) {
			if (strEmail.IsEmpty() || dataSource == null) throw new ArgumentNullException();
			else return dataSource.SelectWhere<GdprEmail, string>("Email", strEmail, a => a.Email).FirstOrDefault();
		}
		/// <summary>
		/// A malformed address throws ArgumentException from SetEmailWithCheck before UpdateSmart
		/// is reached, so no row is written for it.
		/// </summary>
		public static GdprEmail FindOrCreateByEmailAddress(string strEmail, IDataManager dataSource) {
			if (strEmail.IsEmpty() || dataSource == null) throw new ArgumentNullException();
			var email = FindByEmailAddress(strEmail, dataSource);
			if (email == null) {
				email = new GdprEmail(dataSource);
				email.SetEmailWithCheck(strEmail);
				email.UpdateSmart();
			}
			return email;
		}
		public GdprEmail(IDataManager dataSource) : base(dataSource) { }
		public void SetEmailWithCheck(string strEmail) {
			// Only an address accepted by IsEmailAddress is stored. Any other value leaves Email
			// unchanged and throws.
			if (strEmail.IsEmailAddress()) Email = strEmail;
			else throw new ArgumentException("Toto není emailová adresa: " + strEmail);
		}
		public override void InsertRaw() {
			// This guards objects whose Email was set directly rather than through
			// SetEmailWithCheck. A null Email throws ArgumentNullException, and a malformed one
			// throws Exception before base.InsertRaw runs.
			if (Email == null) throw new ArgumentNullException();
			if (!Email.IsEmailAddress()) throw new Exception("Toto není emailová adresa: " + Email);
			base.InsertRaw();
		}
		public override void UpdateRaw() {
			// Every update is rejected, whatever changed.
			throw new Exception("Záznam GDPR emailu nesmí být měněn");
		}
	}
}
