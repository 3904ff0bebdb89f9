/*
 * Maps rows of the RezervaceObjednavky table, each linking one order (ObjednavkaID) to one
 * reservation (RezervaceID). Column values come from a SqlDataReader, a name/value pair or an
 * import string, and leave through a dictionary or a semicolon text row. The Objednavka and
 * Rezervace properties turn the stored IDs into loaded objects on each read. SaveToData and
 * CreateFromData convert between this object and the I_RezervaceObjednavka_Data interface object,
 * carrying only the two link IDs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.Collections;
using System.Collections.Generic;
using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.Data;				// IDataSqlCommon
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

using FentaNex.Data.Sql;		// SqlDataReader_Extensions
using FentaNex.Sys;			// Ma, String_Extensions, IntExt
using FentaNex.Text;			// TextBuilder


namespace ME.EShop.DataEx
{
	// ************************************* RezervaceObjednavka *************************************
	public class RezervaceObjednavka : BaseDataObjectEx<RezervaceObjednavka>
	{
		// General constants
		public const string TABLE_NAME = "RezervaceObjednavky";
		/// <summary>
		/// Column order must match what SqlToTextBuilder writes: ID, ObjednavkaID, RezervaceID.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;ObjednavkaID;RezervaceID";
	
		// Database
		public override string DBTableName {
			get => TABLE_NAME;
		}
	
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			ObjednavkaID = rd.GetInt32("ObjednavkaID");
			RezervaceID = rd.GetInt32("RezervaceID");
			// ReadFromFinish runs only after all three columns are set.
			ReadFromFinish();
		}

		public override void SetValue(string strName, Object objValue)
		{
			switch (strName) {
			case "ID":						ID = objValue.ToIntOrDefault(); break;
			case "ObjednavkaID":	ObjednavkaID = objValue.ToIntOrDefault(); break;
			// Names not listed here are ignored.
			case "RezervaceID":	RezervaceID = objValue.ToIntOrDefault(); break;
			}
		}
	
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) 
		{
			// Both link columns go through NullifyZero before storing. ID is added only when
			// bSaveID is set.
			dict["ObjednavkaID"] = ObjednavkaID.NullifyZero();
			dict["RezervaceID"] = RezervaceID.NullifyZero();
			if (bSaveID)	dict["ID"] = ID;
		}
		
   		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ObjednavkaID"], sb);
			Utils.AddInt(rd["RezervaceID"], sb);
		}
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
			case "ID":						ID = strValue.ToIntOrDefault(); break;
			case "ObjednavkaID":	ObjednavkaID = strValue.ToIntOrDefault(); break;
			case "RezervaceID":	RezervaceID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "ObjednavkaID", "RezervaceID" };

		public override string[] DataMemberNames { get {
			return DATA_MEMBER_NAMES;
		} }

		// Columns
		public virtual int ObjednavkaID { get; set; }
		public virtual int RezervaceID { get; set; }
		
		public virtual ObjednavkaEx Objednavka {
			// Each get runs a new SelectByID lookup, and nothing is cached. The setter stores only
			// the ID, and null becomes 0.
			get { return DataSource.SelectByID<ObjednavkaEx>(ObjednavkaID); }
			set { ObjednavkaID = value == null ? 0 : value.ID; }
		}
		public virtual Rezervace Rezervace {
			get { return DataSource.SelectByID<Rezervace>(RezervaceID); }
			set { RezervaceID = value == null ? 0 : value.ID; }
		}
		
			
	
		protected override bool IsEmptyRaw { get {
			// The link counts as empty only when both IDs are empty.
			return ObjednavkaID.IsEmpty() && RezervaceID.IsEmpty();
		} }
		
		public override void CopyTo(RezervaceObjednavka a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.ObjednavkaID = ObjednavkaID;
			a.RezervaceID = RezervaceID;
		}
		
		public override bool Equals(RezervaceObjednavka b) => EqualsDataEx(b);
		
		public override bool EqualsDataEx(RezervaceObjednavka b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
if (ID != b.ID) return false;
if (ObjednavkaID != b.ObjednavkaID) return false;
if (RezervaceID != b.RezervaceID) return false;
return true;
		}

		
		// get + set methods based on columns and kids

		
		// Other Methods
		
		
		public static GridFormatter GridFormat { get {
			GridFormatter grid = new GridFormatter();
			grid.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
			return grid;
		} }
		
		public string SerializationNeededReason { get {
				// Returns a reason text when the link holds data, and null when it is empty.
				if (!IsEmpty) return "RezervaceObjednavka: !IsEmpty";
				return null;
		} }

	
		public RezervaceObjednavka(IDataManager dataSource) : base(dataSource) { }

		
		#region Integration with Data Interface

		internal I_RezervaceObjednavka_Data SaveToData()
		{
			// The factory takes RezervaceID first and ObjednavkaID second, the reverse of the
			// column order. ID is not passed on.
			return DataSource.CF.Cms.VisitorStatusServices.NewRezervaceObjednavka(RezervaceID, ObjednavkaID);
		}

		public static RezervaceObjednavka CreateFromData(I_RezervaceObjednavka_Data src, IDataManager dataSource)
		{
			// A null source gives null. A missing (null) ID on the source becomes the int default
			// 0, and ID is never taken from the source.
			if (src == null) return null;
			return new RezervaceObjednavka(dataSource) {
				RezervaceID = src.RezervaceID ?? default,
				ObjednavkaID = src.ObjednavkaID ?? default,
			};
		}
		#endregion Integration with Data Interface

	}
}
