/*
 * Maps one row of the DarkovyPoukazKampan table onto a record object and back, using the same
 * read, write, import and export members as the other generated records. The row holds a named
 * campaign with a PDF template and two e-mail prototypes. Besides those three forward references,
 * the class exposes two child lists found by the campaign's ID: its Polozky items and its links to
 * delivery types, from which TypyDopravy takes the delivery types themselves. As a combo master,
 * it is the parent that DarkovyPoukazKampanPolozka points to.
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
	/// A gift voucher campaign: its items (voucher values), the delivery types it applies to, the PDF template of the voucher and the e-mails sent with and without the voucher.
	/// </summary>
	public partial class DarkovyPoukazKampan : BaseDataObjectEx<DarkovyPoukazKampan>, IComboMaster<DarkovyPoukazKampan>
	{
		public const string TABLE_NAME = "DarkovyPoukazKampan";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			EmailBezKuponuID = rd.GetInt32("EmailBezKuponuID");
			EmailSKuponemID = rd.GetInt32("EmailSKuponemID");
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			PdfSablonaKuponuID = rd.GetInt32("PdfSablonaKuponuID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "EmailBezKuponuID": EmailBezKuponuID = objValue.ToIntOrDefault(); break;
				case "EmailSKuponemID": EmailSKuponemID = objValue.ToIntOrDefault(); break;
				case "ID": ID = objValue.ToIntOrDefault(); break;
				// Nazev is the only text column; a value that is not a string sets it to null.
				case "Nazev": Nazev = objValue as string; break;
				case "PdfSablonaKuponuID": PdfSablonaKuponuID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["EmailBezKuponuID"] = EmailBezKuponuID.NullifyZero();
			dict["EmailSKuponemID"] = EmailSKuponemID.NullifyZero();
			// Nazev is written unchanged, while the template and e-mail IDs go through
			// NullifyZero.
			dict["Nazev"] = Nazev;
			dict["PdfSablonaKuponuID"] = PdfSablonaKuponuID.NullifyZero();
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "EmailBezKuponuID;EmailSKuponemID;ID;Nazev;PdfSablonaKuponuID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["EmailBezKuponuID"], sb);
			Utils.AddInt(rd["EmailSKuponemID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
			Utils.AddInt(rd["PdfSablonaKuponuID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "EmailBezKuponuID": EmailBezKuponuID = strValue.ToIntOrDefault(); break;
				case "EmailSKuponemID": EmailSKuponemID = strValue.ToIntOrDefault(); break;
				case "ID": ID = strValue.ToIntOrDefault(); break;
				// Export text for Nazev goes through Utils.ToStringFromExport, whereas the numeric
				// columns use ToIntOrDefault.
				case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
				case "PdfSablonaKuponuID": PdfSablonaKuponuID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"EmailBezKuponuID", "EmailSKuponemID", "ID", "Nazev", "PdfSablonaKuponuID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int EmailBezKuponuID {get; set;}
		public virtual int EmailSKuponemID {get; set;}
		public virtual string Nazev {get; set;}
		public virtual int PdfSablonaKuponuID {get; set;}

		public virtual Sablona PdfSablonaKuponu
		{
			get { return DataSource.SelectByID<Sablona>(PdfSablonaKuponuID); }
			set { PdfSablonaKuponuID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// EmailSKuponem and EmailBezKuponu both resolve to EmailPrototype records, one for each
		/// stored ID.
		/// </summary>
		public virtual EmailPrototype EmailSKuponem
		{
			get { return DataSource.SelectByID<EmailPrototype>(EmailSKuponemID); }
			set { EmailSKuponemID = value == null ? 0 : value.ID; }
		}

		public virtual EmailPrototype EmailBezKuponu
		{
			get { return DataSource.SelectByID<EmailPrototype>(EmailBezKuponuID); }
			set { EmailBezKuponuID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// A campaign with an ID of 0 or below has no child rows to find, so an empty array is
		/// returned without a query. Otherwise, each get selects anew the items whose
		/// DarkovyPoukazKampanID equals this ID.
		/// </summary>
		public virtual DarkovyPoukazKampanPolozka[] Polozky { get { return ID > 0 ? DataSource.SelectWhereArray<DarkovyPoukazKampanPolozka, int>("DarkovyPoukazKampanID", ID, a => a.DarkovyPoukazKampanID) : new DarkovyPoukazKampanPolozka[0]; } }

		public virtual DarkovyPoukazKampanTypDopravy[] Kids_DarkovyPoukazKampanTypDopravy { get { return ID > 0 ? DataSource.SelectWhereArray<DarkovyPoukazKampanTypDopravy, int>("DarkovyPoukazKampanID", ID, a => a.DarkovyPoukazKampanID) : new DarkovyPoukazKampanTypDopravy[0]; } }

		/// <summary>
		/// Builds on the link rows of Kids_DarkovyPoukazKampanTypDopravy and maps each link to its
		/// TypDopravy. Links whose TypDopravy is null are dropped, so the result can be shorter
		/// than the link list.
		/// </summary>
		public virtual TypDopravy[] TypyDopravy => Kids_DarkovyPoukazKampanTypDopravy.Select(a => a.TypDopravy).Where(a => a != null).ToArray();

		/// <summary>
		/// A campaign whose Nazev and three reference IDs are all empty counts as empty, regardless
		/// of ID.
		/// </summary>
		protected override bool IsEmptyRaw { get { return EmailBezKuponuID.IsEmpty() && EmailSKuponemID.IsEmpty() && Nazev.IsEmpty() && PdfSablonaKuponuID.IsEmpty(); } }

		public override void CopyTo(DarkovyPoukazKampan a)
		{
			base.CopyToEx(a);
			a.EmailBezKuponuID = EmailBezKuponuID;
			a.EmailSKuponemID = EmailSKuponemID;
			a.ID = ID;
			a.Nazev = Nazev;
			a.PdfSablonaKuponuID = PdfSablonaKuponuID;
		}

		public override bool Equals(DarkovyPoukazKampan b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(DarkovyPoukazKampan b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (EmailBezKuponuID != b.EmailBezKuponuID) return false;
			if (EmailSKuponemID != b.EmailSKuponemID) return false;
			if (ID != b.ID) return false;
			// Nazev is compared with EqualsNotNull and the ID columns with plain inequality; the
			// child lists are not compared.
			if (!Nazev.EqualsNotNull(b.Nazev)) return false;
			if (PdfSablonaKuponuID != b.PdfSablonaKuponuID) return false;
			return true;
		}

		/// <summary>
		/// Polozky and Kids_DarkovyPoukazKampanTypDopravy query through this data source.
		/// </summary>
		public DarkovyPoukazKampan(IDataManager dataSource) { DataSource = dataSource; }
	}//DarkovyPoukazKampan
} //namespace ME.EShop.DataEx
