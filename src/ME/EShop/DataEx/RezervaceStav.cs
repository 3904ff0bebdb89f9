/*
 * Maps rows of the RezervaceStavy table, each holding a reservation state whose Nazev must equal
 * one ETyp member name. Typ turns that name back into the enum, and TypStr turns the enum into a
 * display label. FindByTyp returns the first row with the requested name, or creates and saves
 * one. Kids_Rezervace lists the reservations whose StavRezervaceID points at this row. Column
 * values come from a SqlDataReader, a name/value pair or an import string, and leave through a
 * dictionary or a semicolon text row.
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
using ME.Ut;						// Obj

using FentaNex.Data.Sql;		// SqlDataReader_Extensions
using FentaNex.Sys;			// Ma, String_Extensions, IntExt
using FentaNex.Text;			// TextBuilder


namespace ME.EShop.DataEx
{
	// ************************************* RezervaceStav *************************************
	
	public class RezervaceStav : BaseDataObjectEx<RezervaceStav>
	{
		// General constants
		public const string TABLE_NAME = "RezervaceStavy";
		/// <summary>
		/// Column order must match what SqlToTextBuilder writes: ID, then Nazev.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Nazev";

		public const int Nazev_MaxLength = 150;

		protected string _strNazev;

	
		public enum ETyp {
			/// <summary>
			/// Member names, accents and case included, are the exact strings Typ and FindByTyp
			/// compare with Nazev. Renaming a member stops existing rows from matching it.
			/// </summary>
			zarezervováno,
			schváleno,
			zamítnuto,
			ZaplacenaZáloha,
			zaplaceno
		}
		

		
		// Database
		public override string DBTableName {
			get => TABLE_NAME;
		}
	
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Nazev = rd.GetString("Nazev");
			// Nazev is length-checked by its setter before ReadFromFinish runs.
			ReadFromFinish();
		}

		public override void SetValue(string strName, Object objValue)
		{
			switch (strName) {
			case "ID":						ID = objValue.ToIntOrDefault(); break;
			// A Nazev value that is not a string becomes null. Names not listed here are ignored.
			case "Nazev":				Nazev = objValue as string; break;
			}
		}
	
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) 
		{
			dict["Nazev"] = Nazev;
			if (bSaveID)	dict["ID"] = ID;
		}
		
   		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Nazev"], sb);
		}
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName) {
			case "ID":						ID = strValue.ToIntOrDefault(); break;
			// Imported text goes through Utils.ToStringFromExport before the length-checked
			// setter.
			case "Nazev":				Nazev = Utils.ToStringFromExport(strValue); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev" };

		public override string[] DataMemberNames { get {
			return DATA_MEMBER_NAMES;
		} }
		
		// Columns
		public virtual string Nazev {
			get { return _strNazev; }
			set {
				// Every assignment is checked against Nazev_MaxLength (150).
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}
		
		
		// Kids
		public virtual Rezervace[] Kids_Rezervace { get {
			// An object with an ID of zero or less returns an empty array and runs no query.
			return ID <= 0 ? new Rezervace[] {} : DataSource.SelectWhereArray<Rezervace, int>("StavRezervaceID", ID, a => a.StavRezervaceID);
		} }
		
			
	
		protected override bool IsEmptyRaw { get {
			// The row counts as empty when Nazev is empty.
			return Nazev.IsEmpty();
		} }
		
		public override void CopyTo(RezervaceStav a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.Nazev = Nazev;
		}
		
		public override bool Equals(RezervaceStav b) => EqualsDataEx(b);
		
		public override bool EqualsDataEx(RezervaceStav b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
if (ID != b.ID) return false;
if (!Nazev.EqualsNotNull(b.Nazev)) return false;
return true;
		}

		
		// get + set methods based on columns and kids
		
		
		
		// Other Methods

		
		public ETyp Typ {
			get {
				// The match is exact: Nazev "schváleno" gives ETyp.schváleno, but the display
				// label "Schváleno" throws.
				foreach (ETyp o in Obj.GetEnumFields(typeof(ETyp)))
					if (o.ToString() == Nazev)
						return o;

				throw new Exception("Unknown type: " + Nazev);
			}
		}
		

		public string TypStr {
			get {
				// A Nazev that matches no enum name throws inside Typ before any case is reached.
				switch (Typ) {
				case ETyp.zarezervováno: return "Rezervováno";
				case ETyp.schváleno: return "Schváleno";
				case ETyp.zamítnuto: return "Zamítnuto";
				case ETyp.ZaplacenaZáloha: return "Záloha";
				case ETyp.zaplaceno: return "Zaplaceno";
				default: throw new Exception("Unknown type:" + Typ.ToString());
				}
			}
		}

		
		public static RezervaceStav FindByTyp(ETyp typ, IDataManager dataSource)
		{
			// When several rows share the name, only the first is returned. When there is none, a
			// new row is created and saved with UpdateSmart.
			RezervaceStav[] arr = dataSource.SelectWhereArray<RezervaceStav, string>("Nazev", typ.ToString(), a => a.Nazev);
			if (arr.Length > 0)	return arr[0];
			RezervaceStav o = new RezervaceStav(dataSource);
			o.Nazev = typ.ToString();
			o.UpdateSmart();
			return o;
		}
		
		
		public RezervaceStav(IDataManager dataSource) : base(dataSource) { }

		
		
		public static GridFormatter GridFormat { get {
				GridFormatter grid = new GridFormatter();
				// Only the Nazev column is formatted, and its width equals Nazev_MaxLength.
				grid.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), Nazev_MaxLength);
				return grid;
		} }
	}
}
