/*
 * Records one consent row. The row links a GdprEmail, a GdprNavrh and optionally an Objednavka by
 * ID, and stores a copy of the GdprNavrh text, a date and a form URL. CreateAndSaveSouhlas is the
 * main path: it finds or creates the email row, fills a new object and inserts it. InsertRaw
 * requires the date, both referenced rows, a non-blank Text and a non-blank URLForm. UpdateRaw
 * always throws, so a consent written through this class cannot be changed afterwards.
 */
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using ME.EShop.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace ME.EShop.DataEx {
	public class GdprSouhlas : BaseDataObjectEx<GdprSouhlas> {
		public const string TABLE_NAME = "GdprSouhlas";
		public const string SqlToTextBuilderHeader = "Datum;GdprEmailID;GdprNavrhID;ID;ObjednavkaID;Text;URLForm";
		public override string DBTableName { get { return TABLE_NAME; } }
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd) {
			Datum = rd.GetDateTime("Datum");
			GdprEmailID = rd.GetInt32("GdprEmailID");
			GdprNavrhID = rd.GetInt32("GdprNavrhID");
			ID = rd.GetInt32("ID");
			ObjednavkaID = rd.GetInt32("ObjednavkaID");
			Text = rd.GetString("Text");
			URLForm = rd.GetString("URLForm");
			ReadFromFinish();
		}
		public override void SetValue(string strName, object objValue) {
			switch (strName) {
				// SetValue converts dates with Culture.enUS, while SetImportValue uses
				// Culture.csCZ, so each path expects the date format of its own culture.
				case "Datum": Datum = objValue.ToDateTimeOrDefault(Culture.enUS); break;
				case "GdprEmailID": GdprEmailID = objValue.ToIntOrDefault(); break;
				case "GdprNavrhID": GdprNavrhID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				case "ObjednavkaID": ObjednavkaID = objValue.ToIntOrDefault(); break;
				case "Text": Text = objValue as string; break;
				case "URLForm": URLForm = objValue as string; break;
			}
		}
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
			dict["Datum"] = Datum;
			// The three foreign keys go through NullifyZero. The navigation setters store 0 when
			// assigned null, so 0 here means no linked row.
			dict["GdprEmailID"] = GdprEmailID.NullifyZero();
			dict["GdprNavrhID"] = GdprNavrhID.NullifyZero();
			dict["ObjednavkaID"] = ObjednavkaID.NullifyZero();
			dict["Text"] = Text;
			dict["URLForm"] = URLForm;
			if (bSaveID) dict["ID"] = ID;
		}
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb) {
			Utils.AddDateTime(rd["Datum"], sb);
			Utils.AddInt(rd["GdprEmailID"], sb);
			Utils.AddInt(rd["GdprNavrhID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ObjednavkaID"], sb);
			Utils.AddString(rd["Text"], sb);
			Utils.AddString(rd["URLForm"], sb);
		}
		public override void SetImportValue(string strName, string strValue) {
			switch (strName) {
				case "Datum": Datum = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
				case "GdprEmailID": GdprEmailID = strValue.ToIntOrDefault(); break;
				case "GdprNavrhID": GdprNavrhID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				case "ObjednavkaID": ObjednavkaID = strValue.ToIntOrDefault(); break;
				case "Text": Text = Utils.ToStringFromExport(strValue); break;
				case "URLForm": URLForm = Utils.ToStringFromExport(strValue); break;
			}
		}
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		/// <summary>
		/// Unlike the other row classes, these properties have no length checks, so Text and
		/// URLForm are limited only by what the database accepts.
		/// </summary>
		public virtual DateTime Datum { get; set; }

		public virtual int GdprEmailID { get; set; }

		public virtual int GdprNavrhID { get; set; }

		public virtual int ObjednavkaID { get; set; }

		public virtual string Text { get; set; }

		public virtual string URLForm { get; set; }
		/// <summary>
		/// Each read queries the data source by GdprEmailID. The setter keeps only the ID, storing
		/// 0 for null.
		/// </summary>
		public virtual GdprEmail GdprEmail {
			get { return DataSource.SelectByID<GdprEmail>(GdprEmailID); }
			set { GdprEmailID = value == null ? 0 : value.ID; }
		}
		public virtual GdprNavrh GdprNavrh {
			get { return DataSource.SelectByID<GdprNavrh>(GdprNavrhID); }
			set { GdprNavrhID = value == null ? 0 : value.ID; }
		}
		public virtual Objednavka Objednavka {
			get { return DataSource.SelectByID<Objednavka>(ObjednavkaID); }
			set { ObjednavkaID = value == null ? 0 : value.ID; }
		}
		protected override bool IsEmptyRaw {
			get {
				// The row counts as empty only when all six data columns are empty at once. ID is
				// not considered.
				return Datum.IsEmpty() && GdprEmailID.IsEmpty() && GdprNavrhID.IsEmpty() && ObjednavkaID.IsEmpty() && Text.IsEmpty() && URLForm.IsEmpty();
			}
		}
		public override void CopyTo(GdprSouhlas a) {
			CopyToEx(a);
			a.Datum = Datum;
			a.GdprEmailID = GdprEmailID;
			a.GdprNavrhID = GdprNavrhID;
			a.ID = ID;
			a.ObjednavkaID = ObjednavkaID;
			a.Text = Text;
			a.URLForm = URLForm;
		}
		public override bool Equals(GdprSouhlas b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(GdprSouhlas b) {
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (Datum != b.Datum) return false;
			else if (GdprEmailID != b.GdprEmailID) return false;
			else if (GdprNavrhID != b.GdprNavrhID) return false;
			else if (ID != b.ID) return false;
			else if (ObjednavkaID != b.ObjednavkaID) return false;
			else if (!Text.EqualsNotNull(b.Text)) return false;
			else if (!URLForm.EqualsNotNull(b.URLForm)) return false;
			else return true;
		}
		static public string[] DATA_MEMBER_NAMES = new string[] { "Datum", "GdprEmailID", "GdprNavrhID", "ID", "ObjednavkaID", "Text", "URLForm" };
		/// <summary>
		/// The Objednavka may be null, which leaves ObjednavkaID at 0. An empty strEmail passes the
		/// null check here but throws ArgumentNullException inside FindOrCreateByEmailAddress, and
		/// a malformed one throws ArgumentException there. Text is copied from navrh, so the stored
		/// consent keeps the wording as it was at this moment. Datum is the local time from
		/// DateTime.Now.
		/// </summary>
		public static GdprSouhlas CreateAndSaveSouhlas(GdprNavrh navrh, Objednavka objednavka, string strEmail, string strUrlForm, IDataManager dataSource) {
			if (navrh == null || strEmail == null || strUrlForm == null || dataSource == null) throw new ArgumentNullException();
			var email = DataEx.GdprEmail.FindOrCreateByEmailAddress(strEmail, dataSource);
			GdprSouhlas souhlas = new GdprSouhlas(dataSource) {
				Datum = DateTime.Now,
				GdprEmail = email,
				GdprNavrh = navrh,
				Text = navrh.Text,
				URLForm = strUrlForm,
				Objednavka = objednavka,
			};
			souhlas.Insert();
			return souhlas;
		}
		public GdprSouhlas(IDataManager dataSource) : base(dataSource) { }
		public override void InsertRaw() {
			// Both GdprEmail and GdprNavrh are loaded by ID here, so the referenced rows must be
			// found, not merely have their IDs set. ObjednavkaID is not checked, which keeps it
			// optional. Text and URLForm fail when null, empty or whitespace only.
			if (Datum.IsNull() || GdprEmail == null || GdprNavrh == null || Text.IsEmptyTrim() || URLForm.IsEmptyTrim()) throw new ArgumentNullException();
			base.InsertRaw();
		}
		public override void UpdateRaw() {
			// Every update is rejected, whatever changed.
			throw new Exception("Záznam o GDPR souhlasu nesmí být změněn");
		}
	}
}
