/*
 * Maps one row of the CKApartmany table to an object and back. ReadFrom fills the fields from a
 * SqlDataReader, SaveToDict writes them into a column dictionary for saving, and SetValue and
 * SetImportValue set one field at a time by column name. SqlToTextBuilder writes a raw reader row
 * as text in the column order of SqlToTextBuilderHeader and DATA_MEMBER_NAMES. The three integer
 * IDs link to a hotel, a reservation unit and an apartment type, and the matching properties fetch
 * those rows through DataSource on every access. SaveToData and CreateFromData convert to and from
 * the I_CKApartman_Data shape used by the visitor status services.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

using Alvivel.Interfaces.Cms;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	public class CKApartman : BaseDataObjectEx<CKApartman>
	{
		// The name of the table for UI scripting
		public const string TABLE_NAME = "CKApartmany";
		
		/// <summary>
		/// Column order here must match the order SqlToTextBuilder appends values and the order of
		/// DATA_MEMBER_NAMES, since exported rows carry no column names.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CisloApartmanu;HotelID;ID;RezervacniJednotkaID;TypApartmanuID";

		#region BaseDataObjectEx

		public override string DBTableName
		{
			get
			{ return TABLE_NAME; }
		}

		public override void ReadFrom(SqlDataReader rd)
		{
			this.CisloApartmanu = rd.GetString("CisloApartmanu");
			this.HotelID = rd.GetInt32("HotelID");
			this.ID = rd.GetInt32("ID");
			this.RezervacniJednotkaID = rd.GetInt32("RezervacniJednotkaID");
			this.TypApartmanuID = rd.GetInt32("TypApartmanuID");
			
			// Runs after every field is set, so whatever the base class does on finish sees the
			// complete row.
			this.ReadFromFinish();
		}
		
		public override void SetValue(string strName, object objValue)
		{
			switch (strName) {
				case "CisloApartmanu": this.CisloApartmanu = objValue as string; break;
				// Values come in as loose objects and go through ToIntOrDefault rather than a
				// cast; unknown names fall through the switch and are ignored.
				case "HotelID": this.HotelID = objValue.ToIntOrDefault(); break;
				case "ID": this.ID = objValue.ToIntOrDefault(); break;
				case "RezervacniJednotkaID": this.RezervacniJednotkaID = objValue.ToIntOrDefault(); break;
				case "TypApartmanuID": this.TypApartmanuID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CisloApartmanu"] = this.CisloApartmanu;
			// Foreign keys pass through NullifyZero(true) while the string is stored as is; ID is
			// written only when bSaveID is set.
			dict["HotelID"] = this.HotelID.NullifyZero(true);
			dict["RezervacniJednotkaID"] = this.RezervacniJednotkaID.NullifyZero(true);
			dict["TypApartmanuID"] = this.TypApartmanuID.NullifyZero(true);
			if (bSaveID) dict["ID"] = this.ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddString(rd["CisloApartmanu"], sb);
			Utils.AddInt(rd["HotelID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["RezervacniJednotkaID"], sb);
			Utils.AddInt(rd["TypApartmanuID"], sb);
		}
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
				// Imported text goes through Utils.ToStringFromExport, the counterpart of the
				// Utils.AddString call in SqlToTextBuilder.
				case "CisloApartmanu": this.CisloApartmanu = Utils.ToStringFromExport(strValue); break;
				case "HotelID": this.HotelID = strValue.ToIntOrDefault(); break;
				case "ID": this.ID = strValue.ToIntOrDefault(); break;
				case "RezervacniJednotkaID": this.RezervacniJednotkaID = strValue.ToIntOrDefault(); break;
				case "TypApartmanuID": this.TypApartmanuID = strValue.ToIntOrDefault(); break;
			}
		}

		// This data structure is fixed for all time, because of csv export with no names of the columns.
		public override string[] DataMemberNames
		{
			get { return DATA_MEMBER_NAMES; }
		}
		public static string[] DATA_MEMBER_NAMES = {
			"CisloApartmanu", "HotelID", "ID", "RezervacniJednotkaID", "TypApartmanuID"
		};

		#endregion

		#region Data fields

		#region CisloApartmanu field

		protected string _strCisloApartmanu;
		public const int CisloApartmanu_MaxLength = 20;
		public virtual string CisloApartmanu
		{
			get { return _strCisloApartmanu; }
			set
			{
				// Utils__.CheckLength runs before assignment, so a value over 20 characters is
				// checked before the field changes.
				Utils__.CheckLength(value, "CisloApartmanu", CisloApartmanu_MaxLength);
				_strCisloApartmanu = value;
			}
		}

		#endregion

		#region HotelID field

		public virtual int HotelID
		{
			get;
			set;
		}

		#endregion

		#region RezervacniJednotkaID field

		public virtual int RezervacniJednotkaID
		{
			get;
			set;
		}

		#endregion

		#region TypApartmanuID field

		public virtual int TypApartmanuID
		{
			get;
			set;
		}

		#endregion

		#endregion

		#region Refnames helpers

		#region References to other tables

		public virtual CKHotel Hotel
		{
			get { return DataSource.SelectByID<CKHotel>(HotelID); }
			// Assigning null stores 0 in HotelID; the getter runs SelectByID each time it is read.
			set { HotelID = value != null ? value.ID : 0; }
		}

		public virtual RezervacniJednotka RezervacniJednotka
		{
			get { return DataSource.SelectByID<RezervacniJednotka>(RezervacniJednotkaID); }
			set { RezervacniJednotkaID = value != null ? value.ID : 0; }
		}

		public virtual CKTypApartmanu TypApartmanu
		{
			get { return DataSource.SelectByID<CKTypApartmanu>(TypApartmanuID); }
			set { TypApartmanuID = value != null ? value.ID : 0; }
		}
		#endregion

		#endregion

		protected override bool IsEmptyRaw
		{
			get
			{
				// ID is left out, so an object that has only its ID set still counts as empty
				// here.
				return CisloApartmanu.IsEmpty() && HotelID.IsEmpty() && RezervacniJednotkaID.IsEmpty() && TypApartmanuID.IsEmpty();
			}
		}

		public override void CopyTo(CKApartman a)
		{
			this.CopyToEx(a);
			a.CisloApartmanu = this.CisloApartmanu;
			a.HotelID = this.HotelID;
			a.ID = this.ID;
			a.RezervacniJednotkaID = this.RezervacniJednotkaID;
			a.TypApartmanuID = this.TypApartmanuID;
		}
		
		public override bool Equals(CKApartman b)
		{
			// Equality includes ID and whatever the base EqualsEx compares, not just the data
			// fields.
			return EqualsDataEx(b);
		}
		public override bool EqualsDataEx(CKApartman b)
		{
			if (b == null) return false;
			if (!this.EqualsEx(b)) return false;
			if (!this.CisloApartmanu.EqualsNotNull(b.CisloApartmanu)) return false;
			if (this.HotelID != b.HotelID) return false;
			if (this.ID != b.ID) return false;
			if (this.RezervacniJednotkaID != b.RezervacniJednotkaID) return false;
			if (this.TypApartmanuID != b.TypApartmanuID) return false;
			return true;
		}

		public static void FillDataGrid(CKApartman[] arrApartmany, ME.DataGridEx.DataGridView dataGrid)
		{
			// Columns must be added between EnterDesignMode and FinishDesignMode; AddRow then
			// takes values in column order: type name, apartment number, and the object itself.
			dataGrid.EnterDesignMode();

			dataGrid.AddTextColumn("Typ pokoje", 400, false, false);
			dataGrid.AddTextColumn("Číslo pokoje", 90, false, true);

			dataGrid.AddObjectColumn(typeof(CKApartman));

			dataGrid.FinishDesignMode();
			foreach (CKApartman a in arrApartmany)
			{
				CKTypApartmanu typ = a.TypApartmanu;
				// An apartment whose type cannot be loaded shows an empty type name instead of
				// failing.
				dataGrid.AddRow(typ != null ? typ.Nazev : string.Empty, a.CisloApartmanu, a);
			}
		}
		

		public override string NazevDoComba
		{
			get { return CisloApartmanu; }
		}

		public static ME.DataGridEx.GridFormatter GridFormat
		{
			get
			{
				return new ME.DataGridEx.GridFormatter();
			}
		}

		#region IHasSerializationReqason Members
		public string SerializationNeededReason
		{
			get
			{
				// Only non-empty objects report a reason to be serialized; an empty one returns
				// null.
				if (!this.IsEmpty) return "CKApartman: !IsEmpty";
				return null;
			}
		}
		#endregion

		public CKApartman(IDataManager dataSource) : base(dataSource)
		{
		}

		public bool JeVolnoVTerminu(DateTime dtOd, DateTime dtDo)
		{
			// Availability is decided by the linked reservation unit alone; the null argument is
			// passed through to its JeVolnoVTerminu.
			return this.RezervacniJednotka.JeVolnoVTerminu(dtOd, dtDo, null);
		}


		public override void Delete()
		{
			// The unit is fetched before the delete; the apartment row, which holds
			// RezervacniJednotkaID, is removed first and the unit it points to afterwards.
			RezervacniJednotka rj = this.RezervacniJednotka;

			this.DataSource.DeleteRaw<CKApartman>(this);

			if (rj != null) rj.Delete();
		}


		public I_CKApartman_Data SaveToData()
		{
			// ID is not passed; zero IDs go through NullifyZero(true) and the apartment number
			// through NullifyEmpty(true).
			I_CKApartman_Data dat = this.DataSource.CF.Cms.VisitorStatusServices.NewCKApartman(this.HotelID.NullifyZero(true),
					this.RezervacniJednotkaID.NullifyZero(true), this.TypApartmanuID.NullifyZero(true), this.CisloApartmanu.NullifyEmpty(true));
			return dat;
		}


		public static CKApartman CreateFromData(I_CKApartman_Data src, IDataManager dataSource)
		{
			// A null source gives null; nullable IDs missing in the source become 0, and ID stays
			// unset.
			if (src == null) return null;
			CKApartman ret = new CKApartman(dataSource)
				{
					HotelID = src.HotelID.GetValueOrDefault(),
					RezervacniJednotkaID = src.RezervacniJednotkaID.GetValueOrDefault(),
					TypApartmanuID = src.TypApartmanuID.GetValueOrDefault(),
					CisloApartmanu = src.CisloApartmanu,
				};
			return ret;
		}
	}
}
