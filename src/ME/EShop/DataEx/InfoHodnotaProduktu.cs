using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Provides elementar object for databasel table InfoHodnotyProduktu
	/// </summary>
	public class InfoHodnotaProduktu : BaseDataObjectEx<InfoHodnotaProduktu>, IComboMaster<InfoHodnotaProduktu>, IComboComponent<InfoHodnotaProduktu>, IHasID, IHasUpdateSmart, IHasDeleteSmart, IHasStoredValue<InfoHodnotaProduktu>, IHasInsert, IHasUpdate, IHasDelete, IHasChanged, IHasCopyTo<InfoHodnotaProduktu>, IHasDuplicatingCleanup<InfoHodnotaProduktu>, IHasJoinedMaster<Produkt>, IHasJoinedTarget<Hodnota>
	{
		public InfoHodnotaProduktu(IDataManager dataSource) : base(dataSource) { }
			
		/// <summary>
		/// Redirects call of ReadFrom to standard one
		/// </summary>
		/// <param name="rd">SqlDataReader that contains data</param>
		public override void ReadFrom(SqlDataReader rd)
		{
			// The fields read here are the two keys and ID, and nothing more.
			HodnotaID = rd.GetInt32("HodnotaID");
			ID = rd.GetInt32("ID");
			ProduktID = rd.GetInt32("ProduktID");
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
		    // Input that cannot be converted gives 0, which the check before insert or update then
		    // rejects as a missing key.
		    case "HodnotaID": HodnotaID = objValue.ToIntOrDefault(	0); break;
		    case "ID": ID = objValue.ToIntOrDefault(	0); break;
		    case "ProduktID": ProduktID = objValue.ToIntOrDefault(	0); break;
		    }
		}
		/// <summary>
		/// Get values stored in object as dictionary name / value for saving to data source.
		/// </summary>
		/// <param name="dict">Dictionary to fill</param>
		/// <param name="bSaveID">TRUE if PK value should be saved too</param>
		public override void SaveToDict(IDictionary<string, object> dict,bool bSaveID) 
		{ 
			// NullifyZero turns an unset key of 0 into a database null, so the foreign key is
			// never stored pointing at row 0.
			dict["HodnotaID"] = HodnotaID.NullifyZero(true);
			dict["ProduktID"] = ProduktID.NullifyZero(true);
			// ID is included only on request, so inserts leave the key to the database.
			if(bSaveID) dict["ID"] = ID; 

		}
		/// <summary>
		/// Takes given database record and puts it to string representation given by SqlToTextBuilderHeader
		///</summary>
		public const string SqlToTextBuilderHeader = "HodnotaID;ID;ProduktID";
				
		/// <summary>
		/// Takes given database record and puts it to string representation given by SqlToTextBuilderHeader
		///</summary>
		///<param name="rd">Active data reader, see SqlDataReader</param>
		///<param name="sb">Target string builder</param>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb )
		{
			// The calls must keep the HodnotaID;ID;ProduktID order of SqlToTextBuilderHeader.
			Utils.AddInt(rd["HodnotaID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ProduktID"], sb);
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
		    // Imported text that is not a number gives 0, which counts as an unset key.
		    case "HodnotaID": HodnotaID = strValue.ToIntOrDefault(	0); break;
		    case "ID": ID = strValue.ToIntOrDefault(	0); break;
		    case "ProduktID": ProduktID = strValue.ToIntOrDefault(	0); break;
		    }
		}
		/// <summary>
		/// Gets array of percise data member names to be used by Compare, instead of
		/// default use of GetDataMembers(typeof()) to gain names of data members.
		/// Please update this part in case of changes in table structure.
		///</summary>
		public static string[] DATA_MEMBER_NAMES = new string[] { "HodnotaID", "ID", "ProduktID" };
		/// <summary>
		/// Gets array of percise data member names to be used by Compare, instead of
		/// default use of GetDataMembers(typeof()) to gain names of data members.
		/// Please update this part in case of changes in table structure.
		///</summary>
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
		/// <summary>
		/// Gets or sets HodnotaID which corresponds to field HodnotaID in database
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual int HodnotaID{get;set;}
		/// <summary>
		/// Gets or sets Hodnota by guesssing name of property from HodnotaID
		/// </summary>
		public virtual Hodnota Hodnota { get { return this.DataSource.SelectByID<Hodnota>(this.HodnotaID); } set { this.HodnotaID = value != null ? value.ID : 0; } }
		/// <summary>
		/// Gets or sets ProduktID which corresponds to field ProduktID in database
		/// Not DB identity
		/// Not primary key of table
		/// Not autoupdated upon insert or update on server
		/// </summary>
		public virtual int ProduktID{get;set;}
		/// <summary>
		/// Gets or sets Produkt by guesssing name of property from ProduktID
		/// </summary>
		public virtual Produkt Produkt { get { return this.DataSource.SelectByID<Produkt>(this.ProduktID); } set { this.ProduktID = value != null ? value.ID : 0; } }
		/// <summary>
		/// Gets or sets TABLE_NAME which corresponds to table name in database
		/// </summary>
		public const string TABLE_NAME = "InfoHodnotyProduktu";
		/// <summary>
		/// Gets or sets DBTableName which corresponds to field TABLE_NAME in database
		/// </summary>
		public override string DBTableName { get { return TABLE_NAME; } }
		/// <summary>
		/// Gets if class is empty (all properties non empty)
		/// </summary>
		protected override bool IsEmptyRaw { get { return HodnotaID.IsEmpty() && ProduktID.IsEmpty(); } }
		/// <summary>
		/// CopyTo copy parameters to given object A
		/// </summary>
		public override void CopyTo(InfoHodnotaProduktu a) 
		{
			// Base members first; the three own members then overwrite them.
			CopyToEx(a);

			a.HodnotaID = HodnotaID;
			a.ID = ID;
			a.ProduktID = ProduktID;
		}
		/// <summary>
		/// Gets if all member are equal to member of some other InfoHodnotaProduktu object
		/// </summary>
		/// <param name="b">Other instance to be compared with</param>
		/// <returns>true if members are equal</returns>
		public override bool Equals(InfoHodnotaProduktu b) 
		{
			// Equality means same key, same product and same value, so two links made for the same
			// pair before saving are still equal.
			return EqualsDataEx(b);
		}
		/// <summary>
		/// Gets if all member are equal to member of some other InfoHodnotaProduktu object
		/// </summary>
		/// <param name="b">Other instance to be compared with</param>
		/// <returns>true if members are equal</returns>
		public override bool EqualsDataEx(InfoHodnotaProduktu b) 
		{
			if(b == null)
				return false;		
			if(!EqualsEx(b))
				return false;
			// Links are compared by their key numbers only; the Hodnota and Produkt records they
			// point at are not loaded.
			if(!(this.HodnotaID == b.HodnotaID))
				return false;
			if(!(this.ID == b.ID))
				return false;
			if(!(this.ProduktID == b.ProduktID))
				return false;
			
			return true;
			
		}
		/// <summary>
		/// GetJoinedMaster get access to business object getter of master
		/// </summary>
		public Produkt JoinedMaster { get { return this.Produkt; } set { if(this.Produkt != null && value != null && this.Produkt.ID != value.ID) { if(value.ID != 0 && this.Produkt.ID != 0) throw new Exception("Join Master failed"); } this.Produkt = value; } }
		/// <summary>
		/// GetJoinedTarget get access to business object getter of target
		/// </summary>
		public Hodnota JoinedTarget { get { return this.Hodnota; } set { this.Hodnota = value; } }
		/// <summary>
		/// The data source is taken from the product, so a null produkt throws here before any link
		/// is made.
		/// </summary>
		public InfoHodnotaProduktu(Produkt produkt, Hodnota hodnota) : base(produkt.DataSource)
		{
			// Only the IDs are kept; a Hodnota or Produkt not saved yet has ID 0 and fails the
			// check before insert.
			this.Hodnota = hodnota;
			this.Produkt = produkt;
		}
		/// <summary>
		/// Redirects call to base implementation
		/// </summary>
		public override void InsertRaw()
		{
			// Runs before the base insert, so a link missing either key never reaches the
			// database.
			this.CheckBeforeRawInsertOrUpdate();
			base.InsertRaw();
		}
		/// <summary>
		/// Redirects call to base implementation
		/// </summary>
		public override void UpdateRaw()
		{
			// Same check on update, so an existing link cannot be saved with a key cleared to 0.
			this.CheckBeforeRawInsertOrUpdate();
			base.UpdateRaw();
		}
		/// <summary>
		/// checks values of required values default, default values of required foregn keys MUST be 1 - mandatory values check
		/// MUST call base class
		/// </summary>
		public override void CheckBeforeRawInsertOrUpdate()
		{
			// Both keys are required: 0 stands for unset, and NullifyZero would otherwise save a
			// null.
			if(this.HodnotaID == 0)
				throw new System.ArgumentNullException();
			if(this.ProduktID == 0)
				throw new System.ArgumentNullException();
			// The base check runs last, after both keys have passed.
			base.CheckBeforeRawInsertOrUpdate();
		}
		/// <summary>
		/// Deletes this record and then smart-deletes the referenced Hodnota, if any.
		///</summary>
		public override void Delete()
		{
			// The Hodnota is loaded before the row is deleted, since afterwards the link that
			// points to it is gone.
			Hodnota hold = Hodnota;
			// DeleteRaw removes only this row, without calling the override again.
			DataSource.DeleteRaw<InfoHodnotaProduktu>(this);
			// The value goes through DeleteSmart rather than a plain delete, so the Hodnota's own
			// rules decide what happens to it.
			if(hold != null) hold.DeleteSmart(); 
		}
		/// <summary>
		///	This method gets called in different scenarios
		///	when strategy is being filled:
		///		- by master object (when master object gets deleted and
		///						Detail records have DeleteBehavior set to Cancel, Cascade of SetNull )
		///						If necessary there can use OverrideMasterStrategy() to override certain things.
		///	or	- by relations (when deleting detail object and this deletion should cascade by
		///		some parameter to master) usualy asking DataManager for object and calling its UpdateStrategyForDelete
		///		this class can determine if it is "detail" in relation to caller by comparing caller's DBTableName with
		///		its properties.
		///</summary>
		public void UpdateStrategyForDelete(StrategyForDelete strategy, long nDepth) 
		{
			// The link row itself is always put in the strategy, at the same depth as the caller.
			strategy.AddDeleteObjectID( TABLE_NAME , nID, nDepth);
			
			// A referenced value, when there is one, is put in the strategy by its table name
			// "Hodnoty", matching what Delete does; a HodnotaID of 0 adds nothing.
			if(this.HodnotaID != 0)
				strategy.AddDeleteObjectID( "Hodnoty" , this.HodnotaID, nDepth);
			
		}
	}
}
