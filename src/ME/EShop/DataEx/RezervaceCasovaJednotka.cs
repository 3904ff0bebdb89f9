/*
 * Maps rows of the RezervaceCasoveJednotky table, each holding an ID and a Nazev, and turns the
 * stored Nazev into an ETyp time unit. Data comes in from a SqlDataReader, a name/value pair or an
 * import string, and goes out to a dictionary or a semicolon text row. Typ compares Nazev with the
 * enum member names, and the instance Accomodate uses that unit to round a DateTime. FindByTyp
 * returns the first row whose Nazev equals an enum name, or else creates, saves and returns a new
 * one.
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
	// ************************************* RezervaceCasovaJednotka *************************************
	public class RezervaceCasovaJednotka : BaseDataObjectEx<RezervaceCasovaJednotka>
	{
		// General constants

		public const string TABLE_NAME = "RezervaceCasoveJednotky";
		/// <summary>
		/// Column order must match what SqlToTextBuilder writes: ID first, then Nazev.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Nazev";

		public const int Nazev_MaxLength = 150;

		protected string _strNazev;

	
		// Database
		public override string DBTableName {
			get => TABLE_NAME;
		}
	
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			// The value passes through the Nazev setter, so a value read from the database is also
			// length-checked. ReadFromFinish runs only after every column is set.
			Nazev = rd.GetString("Nazev");
			ReadFromFinish();
		}

		public override void SetValue(string strName, Object objValue)
		{
			switch (strName) {
			// Names not listed here are ignored. A Nazev value that is not a string becomes null
			// through the `as` cast.
			case "ID":						ID = objValue.ToIntOrDefault(); break;
			case "Nazev":				Nazev = objValue as string; break;
			}
		}
	
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) 
		{
			// ID is written only when bSaveID is set, so a dictionary built without it holds just
			// Nazev.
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
				// Every assignment to Nazev, including reads and imports, is checked against
				// Nazev_MaxLength (150).
				Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
				_strNazev = value;
			}
		}
		
		
		// Kids
		public virtual RezervacniJednotka[] Kids_RezervacniJednotky { get {
			// An object with an ID of zero or less returns an empty array and runs no query.
			return ID <= 0 ? new RezervacniJednotka[] {} : DataSource.SelectWhereArray<RezervacniJednotka, int>("CasovaJednotkaID", ID, a => a.CasovaJednotkaID);
		} }
		
			
	
		protected override bool IsEmptyRaw { get {
			// The row counts as empty when Nazev is empty, whatever its ID.
			return Nazev.IsEmpty();
		} }
		
		public override void CopyTo(RezervaceCasovaJednotka a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.Nazev = Nazev;
		}
		
		public override bool Equals(RezervaceCasovaJednotka b) => EqualsDataEx(b);
		
		public override bool EqualsDataEx(RezervaceCasovaJednotka b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
if (ID != b.ID) return false;
if (!Nazev.EqualsNotNull(b.Nazev)) return false;
return true;
		}

		
		// get + set methods based on columns and kids

		
		// Other Methods
		
		public enum ETyp {
			Den,
			Noc,
			Hodina,
			Minuta
		}		
		
		public ETyp Typ {
			get {
				// The match is exact and case-sensitive. Nazev "Noc" gives ETyp.Noc, while "noc"
				// or a null Nazev falls through to the exception.
				foreach (ETyp o in Obj.GetEnumFields(typeof(ETyp)))
					if (o.ToString() == Nazev)
						return o;

				throw new Exception("Nedefinovaný typ časové jednotky rezervace: " + Nazev);
			}
		}
		
				
		// Accomodate to time unit - such as DateTime.Date
		public static DateTime AccomodateNoc(DateTime dtDate) { 
			return Accomodate(dtDate, ETyp.Noc);
		}
		
		public static DateTime Accomodate(DateTime dtDate, ETyp typ) { 
			// DateTime.MinValue is returned unchanged.
			if (dtDate == DateTime.MinValue) return dtDate;
			switch (typ)
			{
				case ETyp.Den: return dtDate.Date; 
				// Noc maps any time of day to 12:00 of the same day, so 23:10 becomes 12:00.
				case ETyp.Noc: return dtDate.Date.AddHours(12);
						
				case ETyp.Hodina: 
						// Rounds to the nearest hour by minutes only: 10:29:59 becomes 10:00 and
						// 10:30 becomes 11:00. AddHours carries 23:45 over to 00:00 of the next
						// day.
						if (dtDate.Minute < 30)	return new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, dtDate.Hour, 0, 0);
						return new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, dtDate.Hour, 0, 0).AddHours(1);
				case ETyp.Minuta:
						// Rounds to the nearest minute by seconds only, and milliseconds are
						// dropped: 10:15:29.9 becomes 10:15 and 10:15:30 becomes 10:16.
						if (dtDate.Second < 30) return new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, dtDate.Hour, dtDate.Minute, 0);
						return new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, dtDate.Hour, dtDate.Minute, 0).AddMinutes(1);
				default:
						throw new Exception("Nedefinovaný typ časové jednotky: " + typ.ToString());
			}
		}
		
		public static RezervaceCasovaJednotka FindByTyp(ETyp typ, IDataManager dataSource)
		{
			// When several rows share the name, only the first is returned. When there is none, a
			// new row is created and saved with UpdateSmart.
			RezervaceCasovaJednotka[] arr = dataSource.SelectWhereArray<RezervaceCasovaJednotka, string>("Nazev", typ.ToString(), a => a.Nazev);
			if (arr.Length > 0)
				return arr[0];
			RezervaceCasovaJednotka o = new RezervaceCasovaJednotka(dataSource);
			o.Nazev = typ.ToString();
			o.UpdateSmart();
			return o;
		}
		
		
		public RezervaceCasovaJednotka(IDataManager dataSource) : base(dataSource) { }

		
		
		public DateTime Accomodate(DateTime dtDate)
		{
			// Goes through Typ, so a Nazev that is not an ETyp name throws here.
			return Accomodate(dtDate, Typ);
		}
		
		
		public static GridFormatter GridFormat { get {
			var grid = new GridFormatter();
			// Only the Nazev column is formatted, and its width equals Nazev_MaxLength.
			grid.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), Nazev_MaxLength);
			return grid;
		} }
		
		


	}
}
