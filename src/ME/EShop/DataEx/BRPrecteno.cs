/*
 * Maps one row of the BRPrecteno table, which ties a BRCtenar and a BRVers together and holds two
 * dates. ReadFrom fills the object from a SqlDataReader. SetValue and SetImportValue set one field
 * by name, from an object or from imported text. SaveToDict and SqlToTextBuilder write the fields
 * back out, to a column dictionary or to semicolon-separated text. The Ctenar and Vers properties
 * convert between the stored IDs and the linked objects through DataSource.
 */
using System;
using FentaNex.Sys;
using FentaNex.Text;
using System.Collections.Generic;
using System.Web.UI;
using System.Web;
using System.Web.SessionState;
using FentaNex.Windows.Forms;
using FentaNex.Drawing;
using FentaNex.Data.Sql;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	#region BRPrecteno -- Database table BRPrecteno
	public class BRPrecteno : BaseDataObjectEx<BRPrecteno>
	{
		// TABLE_NAME
		public const string TABLE_NAME = "BRPrecteno";

		// DBTableName
		public override string DBTableName { get { return(TABLE_NAME); } }

		// ReadFrom
		public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
		{
			// Every column is read by name before ReadFromFinish runs, so that call sees the fully
			// loaded object.
			CtenarID = rd.GetInt32("CtenarID");
			Datum = rd.GetDateTime("Datum");
			DatumInsert = rd.GetDateTime("DatumInsert");
			ID = rd.GetInt32("ID");
			VersID = rd.GetInt32("VersID");
			ReadFromFinish();
		}

		// SetValue
		public override void SetValue(string strName, object objValue)
		{
			// There is no default case, so an unknown name leaves the object unchanged without any
			// error. Dates here are parsed with the enUS culture.
			switch (strName)
			{
			case "CtenarID":
				CtenarID = objValue.ToIntOrDefault();
				break;

			case "Datum":
				Datum = objValue.ToDateTimeOrDefault(FentaNex.Sys.Globalization.Culture.enUS);
				break;

			case "DatumInsert":
				DatumInsert = objValue.ToDateTimeOrDefault(FentaNex.Sys.Globalization.Culture.enUS);
				break;

			case "ID":
				ID = objValue.ToIntOrDefault();
				break;

			case "VersID":
				VersID = objValue.ToIntOrDefault();
				break;
			}
		}

		// SaveToDict
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			// Only the two link columns pass through NullifyZero; Datum and DatumInsert are
			// written as they stand.
			dict["CtenarID"] = CtenarID.NullifyZero();
			dict["Datum"] = Datum;
			dict["DatumInsert"] = DatumInsert;
			dict["VersID"] = VersID.NullifyZero();
			// ID is added only when bSaveID is true. Otherwise the method writes no ID key, and
			// any ID entry already in a reused dictionary stays as it was.
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// The names and their order must match the five Add calls in SqlToTextBuilder column for
		/// column. If one changes, exported rows no longer line up under the header.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CtenarID;Datum;DatumInsert;ID;VersID";
		// SqlToTextBuilder
		public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["CtenarID"], sb);
			Utils.AddDateTime(rd["Datum"], sb);
			Utils.AddDateTime(rd["DatumInsert"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["VersID"], sb);
		}

		// SetImportValue
		public override void SetImportValue(string strName, string strValue)
		{
			// Imported text parses dates with csCZ, while SetValue uses enUS, so the two paths
			// read date strings under different cultures.
			switch (strName)
			{
			case "CtenarID":
				CtenarID = strValue.ToIntOrDefault();
				break;

			case "Datum":
				Datum = strValue.ToDateTimeOrDefault(FentaNex.Sys.Globalization.Culture.csCZ);
				break;

			case "DatumInsert":
				DatumInsert = strValue.ToDateTimeOrDefault(FentaNex.Sys.Globalization.Culture.csCZ);
				break;

			case "ID":
				ID = strValue.ToIntOrDefault();
				break;

			case "VersID":
				VersID = strValue.ToIntOrDefault();
				break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new[] { "CtenarID", "Datum", "DatumInsert", "ID", "VersID" };

		// DataMemberNames
		public override string[] DataMemberNames { get { return(DATA_MEMBER_NAMES); } }

		#region CtenarID -- Database field CtenarID
		public virtual int CtenarID {get; set;}
		#endregion

		#region Datum -- Database field Datum
		public virtual System.DateTime Datum {get; set;}
		#endregion

		#region DatumInsert -- Database field DatumInsert
		public virtual System.DateTime DatumInsert {get; set;}
		#endregion

		#region VersID -- Database field VersID
		public virtual int VersID {get; set;}
		#endregion

		#region Ctenar -- Connection to BRCtenar
		public virtual BRCtenar Ctenar
		{
			// Each read runs a new SelectByID with the current CtenarID, and the object keeps no
			// result. Assigning null stores 0.
			get { return(DataSource.SelectByID<BRCtenar>(CtenarID)); }
			set { CtenarID = (value == null ? 0 : value.ID); }
		}
		#endregion

		#region Vers -- Connection to BRVers
		public virtual BRVers Vers
		{
			get { return(DataSource.SelectByID<BRVers>(VersID)); }
			set { VersID = (value == null ? 0 : value.ID); }
		}
		#endregion

		// IsEmptyRaw
		protected override bool IsEmptyRaw { get {
			// ID is not part of this test, so two objects that differ only in ID give the same
			// answer.
			return(CtenarID.IsEmpty() && Datum.IsEmpty() && DatumInsert.IsEmpty() && VersID.IsEmpty());
		} }

		// CopyTo
		public override void CopyTo(BRPrecteno a)
		{
			// CopyToEx runs before the fields are copied. ID is copied too, so the target takes on
			// this row's identity.
			CopyToEx(a);
			a.CtenarID = CtenarID;
			a.Datum = Datum;
			a.DatumInsert = DatumInsert;
			a.ID = ID;
			a.VersID = VersID;
		}

		// Equals
		public override bool Equals(BRPrecteno b) { return(EqualsDataEx(b)); }

		// EqualsDataEx
		public override bool EqualsDataEx(BRPrecteno b)
		{
			if (b == null) return(false);
			// The base comparison comes first. After it, each field is checked in turn and the
			// first mismatch returns false.
			if (EqualsEx(b) == false) return(false);
			if (CtenarID != b.CtenarID) return(false);
			if (Datum != b.Datum) return(false);
			if (DatumInsert != b.DatumInsert) return(false);
			if (ID != b.ID) return(false);
			if (VersID != b.VersID) return(false);
			return(true);
		}

		// Constructor
		public BRPrecteno(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
		{
		}

	}
	#endregion BRPrecteno -- Database table BRPrecteno

}
