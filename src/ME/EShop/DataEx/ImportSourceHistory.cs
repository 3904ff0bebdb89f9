using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Alvivel.Interfaces.Cms;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;
using ME.EShop.Common;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Provides elementar object for databasel table ImportSourceHistory
	/// </summary>
	public class ImportSourceHistory : BaseDataObjectEx<ImportSourceHistory>
	{
		public ImportSourceHistory(IDataManager dataSource) : base(dataSource) { }
			
		/// <summary>
		/// Redirects call of ReadFrom to standard one
		/// </summary>
		/// <param name="rd">SqlDataReader that contains data</param>
		public override void ReadFrom(SqlDataReader rd)
		{
			// Both times are read as DateTime values without any conversion, so they come back in
			// whatever time the database stored them.
			ID = rd.GetInt32("ID");
			ImportEndTime = rd.GetDateTime("ImportEndTime");
			ImportSourceID = rd.GetInt32("ImportSourceID");
			ImportStartTime = rd.GetDateTime("ImportStartTime");
			ProduktyDeaktivovane = rd.GetInt32("ProduktyDeaktivovane");
			ProduktyError = rd.GetInt32("ProduktyError");
			ProduktyNezmenene = rd.GetInt32("ProduktyNezmenene");
			ProduktyNove = rd.GetInt32("ProduktyNove");
			ProduktyZmenene = rd.GetInt32("ProduktyZmenene");
			ReportFileName = rd.GetString("ReportFileName");
			TotalErrors = rd.GetInt32("TotalErrors");
			// Runs last so the base class sees every counter already filled.
			ReadFromFinish();
		}
		/// <summary>
		/// Not for general usage, used by reflection
		/// </summary>
		/// <param name="strName">Data member name</param>
		/// <param name="objValue">New value of data member</param>
		public override void SetValue(string strName,object objValue)
		{
		    switch (strName)
		    {
		    case "ID": ID = objValue.ToIntOrDefault(	0); break;
		    // Values given as objects are converted with the en-US culture, while SetImportValue
		    // uses cs-CZ for text, so the two paths read the same date string differently.
		    case "ImportEndTime": ImportEndTime = objValue.ToDateTimeOrDefault(	Culture.enUS); break;
		    case "ImportSourceID": ImportSourceID = objValue.ToIntOrDefault(	0); break;
		    case "ImportStartTime": ImportStartTime = objValue.ToDateTimeOrDefault(	Culture.enUS); break;
		    // Counters that cannot be converted become 0, which looks the same as a run where
		    // nothing happened.
		    case "ProduktyDeaktivovane": ProduktyDeaktivovane = objValue.ToIntOrDefault(	0); break;
		    case "ProduktyError": ProduktyError = objValue.ToIntOrDefault(	0); break;
		    case "ProduktyNezmenene": ProduktyNezmenene = objValue.ToIntOrDefault(	0); break;
		    case "ProduktyNove": ProduktyNove = objValue.ToIntOrDefault(	0); break;
		    case "ProduktyZmenene": ProduktyZmenene = objValue.ToIntOrDefault(	0); break;
		    case "ReportFileName": ReportFileName = objValue as string; break;
		    // TotalErrors is kept on its own and is not worked out from ProduktyError here; the
		    // two can differ.
		    case "TotalErrors": TotalErrors = objValue.ToIntOrDefault(	0); break;
		    }
		}
		/// <summary>
		/// Get values stored in object as dictionary name / value for saving to data source.
		/// </summary>
		/// <param name="dict">Dictionary to fill</param>
		/// <param name="bSaveID">TRUE if PK value should be saved too</param>
		public override void SaveToDict(IDictionary<string, object> dict,bool bSaveID) 
		{ 
			// Every counter is written, zeros included, so saving over an existing row resets any
			// counter not set on this object.
			dict["ImportEndTime"] = ImportEndTime;
			dict["ImportSourceID"] = ImportSourceID;
			dict["ImportStartTime"] = ImportStartTime;
			dict["ProduktyDeaktivovane"] = ProduktyDeaktivovane;
			dict["ProduktyError"] = ProduktyError;
			dict["ProduktyNezmenene"] = ProduktyNezmenene;
			dict["ProduktyNove"] = ProduktyNove;
			dict["ProduktyZmenene"] = ProduktyZmenene;
			dict["ReportFileName"] = ReportFileName;
			dict["TotalErrors"] = TotalErrors;
			// ID is written only on request, leaving the key to the database on insert.
			if(bSaveID) dict["ID"] = ID; 

		}
		/// <summary>
		/// Takes given database record and puts it to string representation given by SqlToTextBuilderHeader
		///</summary>
		public const string SqlToTextBuilderHeader = "ID;ImportEndTime;ImportSourceID;ImportStartTime;ProduktyDeaktivovane;ProduktyError;ProduktyNezmenene;ProduktyNove;ProduktyZmenene;ReportFileName;TotalErrors";
				
		/// <summary>
		/// Takes given database record and puts it to string representation given by SqlToTextBuilderHeader
		///</summary>
		///<param name="rd">Active data reader, see SqlDataReader</param>
		///<param name="sb">Target string builder</param>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb )
		{
			// Column order here must follow SqlToTextBuilderHeader exactly, or values end up in
			// the wrong column of the export.
			Utils.AddInt(rd["ID"], sb);
			// Dates are written by AddDateTime; SetImportValue reads them back with the cs-CZ
			// culture, so the two must keep agreeing on one format.
			Utils.AddDateTime(rd["ImportEndTime"], sb);
			Utils.AddInt(rd["ImportSourceID"], sb);
			Utils.AddDateTime(rd["ImportStartTime"], sb);
			Utils.AddInt(rd["ProduktyDeaktivovane"], sb);
			Utils.AddInt(rd["ProduktyError"], sb);
			Utils.AddInt(rd["ProduktyNezmenene"], sb);
			Utils.AddInt(rd["ProduktyNove"], sb);
			Utils.AddInt(rd["ProduktyZmenene"], sb);
			Utils.AddString(rd["ReportFileName"], sb);
			Utils.AddInt(rd["TotalErrors"], sb);
		}
		/// <summary>
		/// Not for general usage, used by reflection
		/// </summary>
		/// <param name="strName">Data member name</param>
		/// <param name="strValue">New value of data member as string</param>
		public override void SetImportValue(string strName,string strValue)
		{
		    switch (strName)
		    {
		    case "ID": ID = strValue.ToIntOrDefault(	0); break;
		    // Imported text dates are parsed with the cs-CZ culture, so a day-first date such as
		    // 3.4. means the third of April.
		    case "ImportEndTime": ImportEndTime = strValue.ToDateTimeOrDefault(	Culture.csCZ); break;
		    case "ImportSourceID": ImportSourceID = strValue.ToIntOrDefault(	0); break;
		    case "ImportStartTime": ImportStartTime = strValue.ToDateTimeOrDefault(	Culture.csCZ); break;
		    case "ProduktyDeaktivovane": ProduktyDeaktivovane = strValue.ToIntOrDefault(	0); break;
		    case "ProduktyError": ProduktyError = strValue.ToIntOrDefault(	0); break;
		    case "ProduktyNezmenene": ProduktyNezmenene = strValue.ToIntOrDefault(	0); break;
		    case "ProduktyNove": ProduktyNove = strValue.ToIntOrDefault(	0); break;
		    case "ProduktyZmenene": ProduktyZmenene = strValue.ToIntOrDefault(	0); break;
		    // The file name comes back through ToStringFromExport, matching how AddString wrote it
		    // out.
		    case "ReportFileName": ReportFileName = Utils.ToStringFromExport(strValue); break;
		    case "TotalErrors": TotalErrors = strValue.ToIntOrDefault(	0); break;
		    }
		}
		/// <summary>
		/// Gets array of percise data member names to be used by Compare, instead of
		/// default use of GetDataMembers(typeof()) to gain names of data members.
		/// Please update this part in case of changes in table structure.
		///</summary>
		public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "ImportEndTime", "ImportSourceID", "ImportStartTime", "ProduktyDeaktivovane", "ProduktyError", "ProduktyNezmenene", "ProduktyNove", "ProduktyZmenene", "ReportFileName", "TotalErrors" };
		/// <summary>
		/// Gets array of percise data member names to be used by Compare, instead of
		/// default use of GetDataMembers(typeof()) to gain names of data members.
		/// Please update this part in case of changes in table structure.
		///</summary>
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		
		/// <summary>
		/// Gets or sets ImportEndTime which corresponds to field ImportEndTime in database
		/// </summary>
		public virtual System.DateTime ImportEndTime{get;set;}
		/// <summary>
		/// Gets or sets ImportSourceID which corresponds to field ImportSourceID in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual int ImportSourceID{get;set;}
		/// <summary>
		/// Gets or sets ImportStartTime which corresponds to field ImportStartTime in database
		/// </summary>
		public virtual System.DateTime ImportStartTime{get;set;}
		/// <summary>
		/// Gets or sets ProduktyDeaktivovane which corresponds to field ProduktyDeaktivovane in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual int ProduktyDeaktivovane{get;set;}
		/// <summary>
		/// Gets or sets ProduktyError which corresponds to field ProduktyError in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual int ProduktyError{get;set;}
		/// <summary>
		/// Gets or sets ProduktyNezmenene which corresponds to field ProduktyNezmenene in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual int ProduktyNezmenene{get;set;}
		/// <summary>
		/// Gets or sets ProduktyNove which corresponds to field ProduktyNove in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual int ProduktyNove{get;set;}
		/// <summary>
		/// Gets or sets ProduktyZmenene which corresponds to field ProduktyZmenene in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual int ProduktyZmenene{get;set;}
		/// <summary>
		/// Gets or sets ReportFileName which corresponds to field ReportFileName in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual string ReportFileName{get;set;}
		/// <summary>
		/// Gets or sets TotalErrors which corresponds to field TotalErrors in database
		/// Non-empty field
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual int TotalErrors{get;set;}
		/// <summary>
		/// Gets or sets TABLE_NAME which corresponds to table name in database
		/// </summary>
		public const string TABLE_NAME = "ImportSourceHistory";
		/// <summary>
		/// Gets or sets DBTableName which corresponds to field TABLE_NAME in database
		/// </summary>
		public override string DBTableName { get { return TABLE_NAME; } }
		/// <summary>
		/// Gets if class is empty (all properties non empty)
		/// </summary>
		protected override bool IsEmptyRaw { get { return ImportEndTime.IsEmpty() && ImportSourceID.IsEmpty() && ImportStartTime.IsEmpty() && ProduktyDeaktivovane.IsEmpty() && ProduktyError.IsEmpty() && ProduktyNezmenene.IsEmpty() && ProduktyNove.IsEmpty() && ProduktyZmenene.IsEmpty() && ReportFileName.IsEmpty() && TotalErrors.IsEmpty(); } }
		/// <summary>
		/// CopyTo copy parameters to given object A
		/// </summary>
		public override void CopyTo(ImportSourceHistory a) 
		{
			// Base members go first so the per-field copies below win where names overlap.
			CopyToEx(a);

			// Copying ID makes the target stand for the same history row.
			a.ID = ID;
			a.ImportEndTime = ImportEndTime;
			a.ImportSourceID = ImportSourceID;
			a.ImportStartTime = ImportStartTime;
			a.ProduktyDeaktivovane = ProduktyDeaktivovane;
			a.ProduktyError = ProduktyError;
			a.ProduktyNezmenene = ProduktyNezmenene;
			a.ProduktyNove = ProduktyNove;
			a.ProduktyZmenene = ProduktyZmenene;
			a.ReportFileName = ReportFileName;
			a.TotalErrors = TotalErrors;
		}
		/// <summary>
		/// Gets if all member are equal to member of some other ImportSourceHistory object
		/// </summary>
		/// <param name="b">Other instance to be compared with</param>
		/// <returns>true if members are equal</returns>
		public override bool Equals(ImportSourceHistory b) 
		{
			return EqualsDataEx(b);
		}
		/// <summary>
		/// Gets if all member are equal to member of some other ImportSourceHistory object
		/// </summary>
		/// <param name="b">Other instance to be compared with</param>
		/// <returns>true if members are equal</returns>
		public override bool EqualsDataEx(ImportSourceHistory b) 
		{
			// Null is never equal, even to an object that is empty.
			if(b == null)
				return false;		
			if(!EqualsEx(b))
				return false;
			if(!(this.ID == b.ID))
				return false;
			// DateTime != compares ticks only, so two times that differ only in Kind still count
			// as equal.
			if(this.ImportEndTime != b.ImportEndTime)
				return false;
			if(!(this.ImportSourceID == b.ImportSourceID))
				return false;
			if(this.ImportStartTime != b.ImportStartTime)
				return false;
			if(!(this.ProduktyDeaktivovane == b.ProduktyDeaktivovane))
				return false;
			if(!(this.ProduktyError == b.ProduktyError))
				return false;
			if(!(this.ProduktyNezmenene == b.ProduktyNezmenene))
				return false;
			if(!(this.ProduktyNove == b.ProduktyNove))
				return false;
			if(!(this.ProduktyZmenene == b.ProduktyZmenene))
				return false;
			// ReportFileName is compared with EqualsNotNull, so its null handling follows that
			// helper.
			if(!this.ReportFileName.EqualsNotNull(b.ReportFileName))
				return false;
			if(!(this.TotalErrors == b.TotalErrors))
				return false;
			
			// All members matched, counters and both times included.
			return true;
			
		}
	}
}
