/*
 * Maps one row of AutoSenderGroupToUsers to an object and back. The row pairs an AutoSenderGroup
 * with an AutoSenderUser and adds an activity flag and three timestamps. Rows come in through
 * ReadFrom, or as loose values through SetValue (enUS dates) or SetImportValue (csCZ dates). They
 * go out through SaveToDict for writes or through the static SqlToTextBuilder as text. The
 * IDataManager given to the constructor runs Insert, Update and Delete and resolves both
 * navigation properties each time they are read.
 */
using System ;
using System.Collections.Generic ;

using FentaNex.Data ;
using FentaNex.Data.Sql ;
using FentaNex.Collections.Generic ;

using System.Data;
using System.Data.SqlClient ;

using FentaNex.Sys ; 
using FentaNex.Sys.Globalization ;

using FentaNex.Text ;

using ME.EShop.Common ;
using ME.EShop.Data ; 


using ME.DataGridEx ; 

namespace ME.EShop.DataEx
{

//##########################################################################
public class AutoSenderGroupToUser : BaseDataObjectEx<AutoSenderGroupToUser>
{
// <autoSenderGroupToUserClass> 
public const string TABLE_NAME = "AutoSenderGroupToUsers" ;
/// <summary>
/// Semicolon-joined column names in the exact order SqlToTextBuilder appends values; adding or
/// reordering a column means changing both, or exported values end up under the wrong heading.
/// </summary>
public const string SqlToTextBuilderHeader = "AutoSenderGroupID;AutoSenderUserID;ID;IsActive;Registered;SendingTime;Unregistered" ;

public override string DBTableName { get { return TABLE_NAME ; }}

/// <summary>
/// Reads each column by name rather than by position; ReadFromFinish is called only after every
/// field is filled, so it sees the complete row.
/// </summary>
public override void ReadFrom(SqlDataReader rd)
{
	AutoSenderGroupID = rd.GetInt32("AutoSenderGroupID");
	AutoSenderUserID = rd.GetInt32("AutoSenderUserID");
	ID = rd.GetInt32("ID");
	IsActive = rd.GetBool("IsActive");
	Registered = rd.GetDateTime("Registered");
	SendingTime = rd.GetDateTime("SendingTime");
	Unregistered = rd.GetDateTime("Unregistered");
	ReadFromFinish();
}

/// <summary>
/// Sets one member from a loosely typed value, parsing dates with Culture.enUS; a name that matches
/// no case is silently ignored.
/// </summary>
public override void SetValue(string strName, object objValue)
{
	switch (strName)
	{
		case "AutoSenderGroupID":
			AutoSenderGroupID = objValue.ToIntOrDefault();
			break;
		case "AutoSenderUserID":
			AutoSenderUserID = objValue.ToIntOrDefault();
			break;
		case "ID":
			ID = objValue.ToIntOrDefault();
			break;
		case "IsActive":
			IsActive = objValue.ToBoolOrDefault();
			break;
		case "Registered":
			Registered = objValue.ToDateTimeOrDefault(Culture.enUS);
			break;
		case "SendingTime":
			SendingTime = objValue.ToDateTimeOrDefault(Culture.enUS);
			break;
		case "Unregistered":
			Unregistered = objValue.ToDateTimeOrDefault(Culture.enUS);
			break;
	}
}

/// <summary>
/// Both foreign keys pass through NullifyZero and the other fields go in unchanged; ID is added
/// only when bSaveID is true, so with false the dict holds six keys: the two ids, IsActive and the
/// three dates.
/// </summary>
public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
{
	dict["AutoSenderGroupID"] = AutoSenderGroupID.NullifyZero();
	dict["AutoSenderUserID"] = AutoSenderUserID.NullifyZero();
	dict["IsActive"] = IsActive;
	dict["Registered"] = Registered;
	dict["SendingTime"] = SendingTime;
	dict["Unregistered"] = Unregistered;
	if (bSaveID) dict["ID"] = ID;
}

/// <summary>
/// Appends the current reader row's seven columns in header order, straight from the reader,
/// without building an object.
/// </summary>
public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
{
    Utils.AddInt(rd["AutoSenderGroupID"], sb);
    Utils.AddInt(rd["AutoSenderUserID"], sb);
    Utils.AddInt(rd["ID"], sb);
    Utils.AddBool(rd["IsActive"], sb);
    Utils.AddDateTime(rd["Registered"], sb);
    Utils.AddDateTime(rd["SendingTime"], sb);
    Utils.AddDateTime(rd["Unregistered"], sb);
}

/// <summary>
/// Text counterpart of SetValue: the same conversions, except that dates parse with Culture.csCZ
/// instead of Culture.enUS; unknown names are ignored.
/// </summary>
public override void SetImportValue(string strName, string strValue)
{
	switch (strName)
	{
		case "AutoSenderGroupID":
			AutoSenderGroupID = strValue.ToIntOrDefault();
			break;
		case "AutoSenderUserID":
			AutoSenderUserID = strValue.ToIntOrDefault();
			break;
		case "ID":
			ID = strValue.ToIntOrDefault();
			break;
		case "IsActive":
			IsActive = strValue.ToBoolOrDefault();
			break;
		case "Registered":
			Registered = strValue.ToDateTimeOrDefault(Culture.csCZ);
			break;
		case "SendingTime":
			SendingTime = strValue.ToDateTimeOrDefault(Culture.csCZ);
			break;
		case "Unregistered":
			Unregistered = strValue.ToDateTimeOrDefault(Culture.csCZ);
			break;
	}
}

/// <summary>
/// Returns the shared static array below, which lists the same seven names as the header and the
/// SetValue cases.
/// </summary>
public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES ; }}
// Names of all properties that should participate in generic serialization
public static string[] DATA_MEMBER_NAMES = new string[] {  
	"AutoSenderGroupID", "AutoSenderUserID", "ID", "IsActive", "Registered", "SendingTime", "Unregistered" } ;




//########################
// PROPERTIES AND METHODS 
//########################
public virtual int AutoSenderGroupID { get ; set ; }
public virtual int AutoSenderUserID { get ; set ; }
public virtual bool IsActive { get ; set ; }
public virtual DateTime Registered { get ; set ; }
public virtual DateTime SendingTime { get ; set ; }
public virtual DateTime Unregistered { get ; set ; }




/// <summary>
/// Queries DataSource through SelectByID on every get, so repeated reads query again; setting null
/// stores 0, and setting a group with ID 12 stores 12.
/// </summary>
public virtual AutoSenderGroup AutoSenderGroup
{
	get { return this.DataSource.SelectByID<AutoSenderGroup>(AutoSenderGroupID) ; } 
	set { AutoSenderGroupID = value != null ? value.ID : 0 ; }
}
public virtual AutoSenderUser AutoSenderUser
{
	get { return this.DataSource.SelectByID<AutoSenderUser>(AutoSenderUserID) ; } 
	set { AutoSenderUserID = value != null ? value.ID : 0 ; }
}









/// <summary>
/// ID is left out, so an object with only an ID set still counts as empty; the result is true only
/// when all six data members are empty.
/// </summary>
protected override bool IsEmptyRaw 
{ 
	get 
	{
		return (this.AutoSenderGroupID.IsEmpty() && this.AutoSenderUserID.IsEmpty() && this.IsActive.IsEmpty() && this.Registered.IsEmpty() && this.SendingTime.IsEmpty() && this.Unregistered.IsEmpty() ) ; 
	}
}



//########################


public override void CopyTo(AutoSenderGroupToUser a)
{
	// CopyToEx runs first, then every member, ID included, is overwritten on the target.
	this.CopyToEx(a) ;
	a.AutoSenderGroupID = this.AutoSenderGroupID;
	a.AutoSenderUserID = this.AutoSenderUserID;
	a.ID = this.ID;
	a.IsActive = this.IsActive;
	a.Registered = this.Registered;
	a.SendingTime = this.SendingTime;
	a.Unregistered = this.Unregistered;
}

/// <summary>
/// Typed equality is data equality, delegated wholly to EqualsDataEx.
/// </summary>
public override bool Equals(AutoSenderGroupToUser b) { return EqualsDataEx(b) ; }

/// <summary>
/// Returns false on null, then checks EqualsEx, then compares each member in turn and stops at the
/// first difference.
/// </summary>
public override bool EqualsDataEx(AutoSenderGroupToUser b)
{
	if (b == null) return false;
	else if (!this.EqualsEx(b)) return false;
	else if (this.AutoSenderGroupID != b.AutoSenderGroupID) return false;
	else if (this.AutoSenderUserID != b.AutoSenderUserID) return false;
	else if (this.ID != b.ID) return false;
	else if (this.IsActive != b.IsActive) return false;
	else if (this.Registered != b.Registered) return false;
	else if (this.SendingTime != b.SendingTime) return false;
	else if (this.Unregistered != b.Unregistered) return false;
	else return true ;
}


/// <summary>
/// A new GridFormatter is built on every access.
/// </summary>
public static GridFormatter GridFormat
{
	get
	{
		return new GridFormatter();
	}
}



// </autoSenderGroupToUserClass>
	
	
//-----------------------------
public AutoSenderGroupToUser(IDataManager dataSource) : base(dataSource) { }

//-----------------------------
public override void Insert() { this.DataSource.InsertRaw(this) ; }
/// <summary>
/// Update and Delete, like Insert, hand this object to the DataSource raw methods; the object
/// itself holds no SQL.
/// </summary>
public override void Update() { this.DataSource.UpdateRaw(this) ; }
public override void Delete() { this.DataSource.DeleteRaw(this) ; }


}

//##########################################################################

}
