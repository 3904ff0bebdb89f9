/*
 * Maps one row of the SmsZakazniciOkruhy table, a link between an SmsZakaznik and an SmsOkruh held
 * only as their two integer IDs. Rows come in through ReadFrom, SetValue or SetImportValue by
 * column name and go back out through SaveToDict, where both IDs pass through NullifyZero. The
 * related objects are not cached: each property read queries DataSource again. FindBy looks a link
 * up by the two IDs, and FindByExternal and Duplicate carry a link between data sources by
 * matching its customer on Telefon and its okruh on Nazev.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Collections;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using System.Data.SqlClient;
namespace ME.EShop.DataEx
{
   /// <summary>
   /// Reprezentuje záznam v tabulce SmsZakazniciOkruhy
	/// </summary>
	public class SmsZakaznikOkruh : BaseDataObjectEx<SmsZakaznikOkruh>
	{
		public const string TABLE_NAME = "SmsZakazniciOkruhy";

		/// <summary>
		/// Keep this column order the same as the order in which SqlToTextBuilder writes the
		/// values.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;SmsOkruhID;SmsZakaznikID";
        /// <summary>
        /// Vrací název tabulky tohoto objektu. Hodnota je shodná s konstantou typu string SmsZakaznikOkruh.TABLE_NAME
        /// </summary>
        public override string DBTableName{ get { return TABLE_NAME;} }
		
		public override void ReadFrom(SqlDataReader rd)
		{
			this.ID = rd.GetInt32("ID");
			this.SmsOkruhID = rd.GetInt32("SmsOkruhID");
			this.SmsZakaznikID = rd.GetInt32("SmsZakaznikID");
			ReadFromFinish();
		}
		
		public override void SetValue(string strName,object objValue)
		{
			switch(strName)
			{
				// A name not listed here is ignored, so a misspelt column leaves the object
				// unchanged.
				case "ID": this.ID = objValue.ToIntOrDefault(); break;
				case "SmsOkruhID": this.SmsOkruhID = objValue.ToIntOrDefault(); break;
				case "SmsZakaznikID": this.SmsZakaznikID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string,object> dict, bool bSaveID)
		{
			dict["SmsOkruhID"] = this.SmsOkruhID.NullifyZero();
			dict["SmsZakaznikID"] = this.SmsZakaznikID.NullifyZero();
			// ID is written only on request, so an insert can leave the key to the database.
			if(bSaveID) dict["ID"] = this.ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd,TextBuilder sb)
		{
			Utils.AddInt(rd["ID"],sb);
			Utils.AddInt(rd["SmsOkruhID"],sb);
			Utils.AddInt(rd["SmsZakaznikID"],sb);
		}

		public override void SetImportValue(string strName,string strValue)
		{
			switch(strName)
			{
				case "ID": this.ID = strValue.ToIntOrDefault(); break;
				case "SmsOkruhID": this.SmsOkruhID = strValue.ToIntOrDefault(); break;
				case "SmsZakaznikID": this.SmsZakaznikID = strValue.ToIntOrDefault(); break;
			}
		}
		
		
		public static string[] DATA_MEMBER_NAMES = new string[] {"ID","SmsOkruhID","SmsZakaznikID"};
		
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		
		/// <summary>
		/// Property representing data column "SmsOkruhID" which type is System.Int32.
		/// </summary>
		public virtual int SmsOkruhID {get;set;} 
		
		/// <summary>
		/// Property representing data column "SmsZakaznikID" which type is System.Int32.
		/// </summary>
		public virtual int SmsZakaznikID {get;set;} 
		
		/// <summary>
		/// Gets or Sets current related <see cref="SmsOkruh"/> using
		/// <see cref="SmsOkruhID"/> as parameter for search in associated data source.
		/// </summary>
		public virtual SmsOkruh SmsOkruh
		{
		    get{ return DataSource.SelectByID<SmsOkruh>(SmsOkruhID); }
            // Assigning null stores ID 0.
            set{ SmsOkruhID = value?.ID ?? 0; }
		}

		/// <summary>
		/// Gets or Sets current related <see cref="SmsZakaznik"/> using
		/// <see cref="SmsZakaznikID"/> as parameter for search in associated data source.
		/// </summary>
		public virtual SmsZakaznik SmsZakaznik
		{
		    get{ return DataSource.SelectByID<SmsZakaznik>(SmsZakaznikID); }
            set{ SmsZakaznikID = value?.ID ?? 0; }
		}
		

		
		/// <summary>
		/// ID is not checked, so a saved row with both foreign IDs empty still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw {
			get {
				return 
					SmsOkruhID.IsEmpty() &&
					SmsZakaznikID.IsEmpty();
			}
		}
		
		public override void CopyTo(SmsZakaznikOkruh a)
		{
			CopyToEx(a);
			a.ID = this.ID;
			a.SmsOkruhID = this.SmsOkruhID;
			a.SmsZakaznikID = this.SmsZakaznikID;
			
		}
		
		public override bool Equals(SmsZakaznikOkruh b)
		{
			// Equality covers the base part checked by EqualsEx and all three columns, ID
			// included.
			return EqualsDataEx(b);
		}
		
		public override bool EqualsDataEx(SmsZakaznikOkruh b)
		{
			if(b == null) return false;
			else if(!EqualsEx(b)) return false;
			else if(!(this.ID == b.ID)) return false;
			else if(!(this.SmsOkruhID == b.SmsOkruhID)) return false;
			else if(!(this.SmsZakaznikID == b.SmsZakaznikID)) return false;
			else return true;
		}
		

		

	    public static SmsZakaznikOkruh FindBy(SmsZakaznik zakaznik, SmsOkruh okruh, IDataManager dataSource)
	    {
	        // Both arguments must be non-null, because their ID is read directly.
	        return FindBy(zakaznik.ID, okruh.ID, dataSource);
	    }

	    public static SmsZakaznikOkruh FindByExternal(SmsZakaznikOkruh extZakOkruh, IDataManager dataSource)
	    {
	        // The related records are read through extZakOkruh's own data source, then matched in
	        // dataSource by Telefon and Nazev; null is returned when either has no match.
	        var intZakaznik = SmsZakaznik.FindByTelefon(extZakOkruh.SmsZakaznik.Telefon, dataSource);
	        var intOkruh = SmsOkruh.FindByNazev(extZakOkruh.SmsOkruh.Nazev, dataSource);
	        if ((intOkruh == null) || (intZakaznik == null))
	            return null;
	        return FindBy(intZakaznik.ID, intOkruh.ID, dataSource);
	    }

		public static SmsZakaznikOkruh FindBy(int nSmsZakaznikID, int nSmsOkruhID, IDataManager dataSource)
		{
		    // The query filters on SmsZakaznikID only, and SmsOkruhID is then checked in memory.
		    // For example, if customer 5 is linked to okruhy 2 and 7, FindBy(5, 7, ds) loads both
		    // rows and returns the one with 7, or null if neither matches.
		    return dataSource.SelectWhere<SmsZakaznikOkruh, int>("SmsZakaznikID", nSmsZakaznikID,
		        a => a.SmsZakaznikID).FirstOrDefault(a => a.SmsOkruhID == nSmsOkruhID);
		}


		public static ME.DataGridEx.GridFormatter GridFormat { get {
				return new ME.DataGridEx.GridFormatter();
		} }

		public SmsZakaznikOkruh(IDataManager dataSource) : base(dataSource)
		{
		}

	    public override SmsZakaznikOkruh Duplicate(IDataManager tgt)
	    {
	        SmsZakaznikOkruh dup = Clone(tgt);
	        // The copy drops the source ID, and its foreign IDs are resolved again in tgt, because
	        // IDs from the source data source need not match those in the target.
	        dup.ID = 0;
	        // On the right side, SmsOkruh is this record's property, read from its own data
	        // source, while FindByNazev runs against tgt.
	        dup.SmsOkruh = SmsOkruh.FindByNazev(SmsOkruh.Nazev, tgt);
            dup.SmsZakaznik = SmsZakaznik.FindByTelefon(SmsZakaznik.Telefon, tgt);
            if (dup.SmsOkruh == null)
                throw new Exception("SmsZakaznikOkruh Duplicate(): Cílová databáze neobsahuje vhodný SmsOkruh");
            if (dup.SmsZakaznik == null)
                throw new Exception("SmsZakaznikOkruh Duplicate(): Cílová databáze neobsahuje vhodný SmsZakaznik");
	        return dup;
	    }
	}
}
