/*
 * Maps one row of the CKDealeri table, a dealer tied to a company row through FirmaID with two
 * commission decimals, to an object and back. ReadFrom, SaveToDict, SetValue and SetImportValue
 * move the fields between readers, dictionaries, loose objects and exported text, and
 * SqlToTextBuilder writes raw rows in header order. Name, town and postcode are not stored here
 * but are read from the linked company on every access. Deleting a dealer also deletes its company
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using ME.EShop.Common;
using System.Windows.Forms;

using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Sys.Globalization;

namespace ME.EShop.DataEx
{
	public class CKDealer : BaseDataObjectEx<CKDealer>
	{
		// The name of the table for UI scripting
		public const string TABLE_NAME = "CKDealeri";
		
		/// <summary>
		/// Column order here must match SqlToTextBuilder and DATA_MEMBER_NAMES, since the export
		/// carries no column names.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CKCA;FirmaID;ID;ProvizeLastMinute;ProvizeUbytovani";

		#region BaseDataObjectEx

		public override string DBTableName
		{
			get
			{ return TABLE_NAME; }
		}

		public override void ReadFrom(SqlDataReader rd)
		{
			this.CKCA = rd.GetString("CKCA");
			this.FirmaID = rd.GetInt32("FirmaID");
			this.ID = rd.GetInt32("ID");
			this.ProvizeLastMinute = rd.GetDecimal("ProvizeLastMinute");
			this.ProvizeUbytovani = rd.GetDecimal("ProvizeUbytovani");
			
			this.ReadFromFinish();
		}
		
		public override void SetValue(string strName, object objValue)
		{
			switch (strName) {
				case "CKCA": this.CKCA = objValue as string; break;
				case "FirmaID": this.FirmaID = objValue.ToIntOrDefault(); break;
				case "ID": this.ID = objValue.ToIntOrDefault(); break;
				// Object values are parsed with the en-US culture, while SetImportValue parses the
				// same decimals with cs-CZ, the culture of the exported text.
				case "ProvizeLastMinute": this.ProvizeLastMinute = objValue.ToDecimalOrDefault(Culture.enUS); break;
				case "ProvizeUbytovani": this.ProvizeUbytovani = objValue.ToDecimalOrDefault(Culture.enUS); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CKCA"] = this.CKCA;
			// Only FirmaID goes through NullifyZero(true); the commission decimals are stored as
			// they are, zero included.
			dict["FirmaID"] = this.FirmaID.NullifyZero(true);
			dict["ProvizeLastMinute"] = this.ProvizeLastMinute;
			dict["ProvizeUbytovani"] = this.ProvizeUbytovani;
			if (bSaveID) dict["ID"] = this.ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddString(rd["CKCA"], sb);
			Utils.AddInt(rd["FirmaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddDecimal(rd["ProvizeLastMinute"], sb);
			Utils.AddDecimal(rd["ProvizeUbytovani"], sb);
		}
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
				case "CKCA": this.CKCA = Utils.ToStringFromExport(strValue); break;
				case "FirmaID": this.FirmaID = strValue.ToIntOrDefault(); break;
				case "ID": this.ID = strValue.ToIntOrDefault(); break;
				case "ProvizeLastMinute": this.ProvizeLastMinute = strValue.ToDecimalOrDefault(Culture.csCZ); break;
				case "ProvizeUbytovani": this.ProvizeUbytovani = strValue.ToDecimalOrDefault(Culture.csCZ); break;
			}
		}

		// This data structure is fixed for all time, because of csv export with no names of the columns.
		public override string[] DataMemberNames
		{
			get { return DATA_MEMBER_NAMES; }
		}
		public static string[] DATA_MEMBER_NAMES = {
			"CKCA", "FirmaID", "ID", "ProvizeLastMinute", "ProvizeUbytovani"
		};

		#endregion

		#region Data fields

		#region CKCA field

		protected string _strCKCA;
		public const int CKCA_MaxLength = 150;
		public virtual string CKCA
		{
			get { return _strCKCA; }
			set
			{
				// CKCA_MaxLength is 150; CheckLength runs before the field is assigned.
				Utils__.CheckLength(value, "CKCA", CKCA_MaxLength);
				_strCKCA = value;
			}
		}

		#endregion

		#region FirmaID field

		public virtual int FirmaID
		{
			get;
			set;
		}

		#endregion

		#region ProvizeLastMinute field

		public virtual decimal ProvizeLastMinute
		{
			get;
			set;
		}

		#endregion

		#region ProvizeUbytovani field

		public virtual decimal ProvizeUbytovani
		{
			get;
			set;
		}

		#endregion

		#endregion

		#region Refnames helpers

		#region References to other tables

		public virtual Firma Firma
		{
			get { return DataSource.SelectByID<Firma>(FirmaID); }
			set { FirmaID = value != null ? value.ID : 0; }
		}
		#endregion

		#region Kids

		public virtual CKRezervace[] Kids_CKRezervace
		{
			get
			{
				// A dealer with ID 0 or below has no saved rows to match, so an empty array is
				// returned without a query.
				if (ID <= 0) return new CKRezervace[0];
				// Selects reservations whose DealerID column equals this dealer's ID.
				return DataSource.SelectWhereArray<CKRezervace, int>("DealerID", ID, a => a.DealerID);
			}
		}

		#endregion

		#endregion

		protected override bool IsEmptyRaw
		{
			get
			{
				// ID is not part of the emptiness test; zero commissions count as empty.
				return CKCA.IsEmpty() && FirmaID.IsEmpty() && ProvizeLastMinute.IsEmpty() && ProvizeUbytovani.IsEmpty();
			}
		}

		public override void CopyTo(CKDealer a)
		{
			this.CopyToEx(a);
			a.CKCA = this.CKCA;
			a.FirmaID = this.FirmaID;
			a.ID = this.ID;
			a.ProvizeLastMinute = this.ProvizeLastMinute;
			a.ProvizeUbytovani = this.ProvizeUbytovani;
		}
		
		public override bool Equals(CKDealer b)
		{
			return EqualsDataEx(b);
		}
		public override bool EqualsDataEx(CKDealer b)
		{
			if (b == null) return false;
			if (!this.EqualsEx(b)) return false;
			// Equality covers ID and the base EqualsEx as well as each data field.
			if (!this.CKCA.EqualsNotNull(b.CKCA)) return false;
			if (this.FirmaID != b.FirmaID) return false;
			if (this.ID != b.ID) return false;
			if (this.ProvizeLastMinute != b.ProvizeLastMinute) return false;
			if (this.ProvizeUbytovani != b.ProvizeUbytovani) return false;
			return true;
		}

		public string Nazev
		{
			get
			{
				// Each read loads the company through the Firma getter, which calls SelectByID on
				// FirmaID.
				return Firma.Nazev;
			}
		}

		public override string NazevDoComba
		{
			get { return Nazev; }
		}


		public string Obec
		{
			get
			{
				return Firma.Obec;
			}
		}

		public string PSC
		{
			get
			{
				return Firma.PSC;
			}
		}

		public static CKDealer FindOneByNazev(string strNazev, IDataManager dataSource)
		{
			System.Collections.ArrayList a = new System.Collections.ArrayList();
			// Loads every dealer and, through Nazev, each dealer's company, then collects exact
			// name matches.
			foreach (CKDealer d in dataSource.SelectAll<CKDealer>())
				if (d.Nazev == strNazev) a.Add(d);
			// Two or more matches throw; exactly one is returned; none gives null.
			if (a.Count > 1) throw new Exception("Chyba: více dopravců má stejný název: " + strNazev);
			else if (a.Count == 1) return a[0] as CKDealer;
			return null;
		}

		public static ME.DataGridEx.GridFormatter GridFormat
		{
			get
			{
				ME.DataGridEx.GridFormatter ret = new ME.DataGridEx.GridFormatter();

				ret.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 250);
				// The town column reuses CKCA_MaxLength, 150, as its width.
				ret.AddColumnFormatter("Obec", "Město", typeof(DataGridTextBoxColumn), CKCA_MaxLength);
				ret.AddColumnFormatter("PSC", "PSČ", typeof(DataGridTextBoxColumn), 50);
				ret.AddColumnFormatter("CKCA", "CK/CA", typeof(DataGridTextBoxColumn), CKCA_MaxLength);

				return ret;
			}
		}


		public CKDealer(IDataManager dataSource) : base(dataSource)
		{
		}


		public override void Delete()
		{
			// The company is fetched before the dealer row is removed, then deleted itself when it
			// was found.
			Firma f = this.Firma;

			this.DataSource.DeleteRaw<CKDealer>(this);

			if (f != null) f.Delete();
		}
	}
}
