/*
 * Maps one row of AutoSenderMessages between an SqlDataReader, name/value setters, a write
 * dictionary and semicolon text. The row ties a message to an AutoSenderGroup and holds a send
 * date, a queue flag and three text fields. Info and Nazev go through length-checked setters, so
 * reading, setting, importing and copying all meet the same limits, while Obsah has none. The
 * IDataManager passed to the constructor runs Insert, Update and Delete and resolves the group.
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
public class AutoSenderMessage : BaseDataObjectEx<AutoSenderMessage>
{
// <autoSenderMessageClass>
public const string TABLE_NAME = "AutoSenderMessages" ;
/// <summary>
/// Column names in the exact order SqlToTextBuilder writes values; the two must change together.
/// </summary>
public const string SqlToTextBuilderHeader = "AutoSenderGroupID;DatumPosilani;ID;Info;JePredanoDoQueue;Nazev;Obsah" ;

public override string DBTableName { get { return TABLE_NAME ; }}

/// <summary>
/// Fills every member from the current row by column name, then calls ReadFromFinish; Info and
/// Nazev pass through their length-checked setters here too.
/// </summary>
public override void ReadFrom(SqlDataReader rd)
{
	AutoSenderGroupID = rd.GetInt32("AutoSenderGroupID");
	DatumPosilani = rd.GetDateTime("DatumPosilani");
	ID = rd.GetInt32("ID");
	Info = rd.GetString("Info");
	JePredanoDoQueue = rd.GetBool("JePredanoDoQueue");
	Nazev = rd.GetString("Nazev");
	Obsah = rd.GetString("Obsah");
	ReadFromFinish();
}

/// <summary>
/// String members use as string, so a value that is not a string leaves the member null rather than
/// converted; dates parse with Culture.enUS, and unmatched names are ignored.
/// </summary>
public override void SetValue(string strName, object objValue)
{
	switch (strName)
	{
		case "AutoSenderGroupID":
			AutoSenderGroupID = objValue.ToIntOrDefault();
			break;
		case "DatumPosilani":
			DatumPosilani = objValue.ToDateTimeOrDefault(Culture.enUS);
			break;
		case "ID":
			ID = objValue.ToIntOrDefault();
			break;
		case "Info":
			Info = objValue as string;
			break;
		case "JePredanoDoQueue":
			JePredanoDoQueue = objValue.ToBoolOrDefault();
			break;
		case "Nazev":
			Nazev = objValue as string;
			break;
		case "Obsah":
			Obsah = objValue as string;
			break;
	}
}

/// <summary>
/// AutoSenderGroupID goes through NullifyZero and the text fields go in unchanged; ID is written
/// only when bSaveID is true, so without it the dict has six keys.
/// </summary>
public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
{
	dict["AutoSenderGroupID"] = AutoSenderGroupID.NullifyZero();
	dict["DatumPosilani"] = DatumPosilani;
	dict["Info"] = Info;
	dict["JePredanoDoQueue"] = JePredanoDoQueue;
	dict["Nazev"] = Nazev;
	dict["Obsah"] = Obsah;
	if (bSaveID) dict["ID"] = ID;
}

/// <summary>
/// Writes the seven columns of the current reader row in header order, using the Utils writer that
/// matches each column's type.
/// </summary>
public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
{
    Utils.AddInt(rd["AutoSenderGroupID"], sb);
    Utils.AddDateTime(rd["DatumPosilani"], sb);
    Utils.AddInt(rd["ID"], sb);
    Utils.AddString(rd["Info"], sb);
    Utils.AddBool(rd["JePredanoDoQueue"], sb);
    Utils.AddString(rd["Nazev"], sb);
    Utils.AddString(rd["Obsah"], sb);
}

/// <summary>
/// Text input: strings go through Utils.ToStringFromExport, and dates parse with Culture.csCZ
/// rather than the Culture.enUS used by SetValue.
/// </summary>
public override void SetImportValue(string strName, string strValue)
{
	switch (strName)
	{
		case "AutoSenderGroupID":
			AutoSenderGroupID = strValue.ToIntOrDefault();
			break;
		case "DatumPosilani":
			DatumPosilani = strValue.ToDateTimeOrDefault(Culture.csCZ);
			break;
		case "ID":
			ID = strValue.ToIntOrDefault();
			break;
		case "Info":
			Info = Utils.ToStringFromExport(strValue);
			break;
		case "JePredanoDoQueue":
			JePredanoDoQueue = strValue.ToBoolOrDefault();
			break;
		case "Nazev":
			Nazev = Utils.ToStringFromExport(strValue);
			break;
		case "Obsah":
			Obsah = Utils.ToStringFromExport(strValue);
			break;
	}
}

public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES ; }}
// Names of all properties that should participate in generic serialization
public static string[] DATA_MEMBER_NAMES = new string[] {  
	"AutoSenderGroupID", "DatumPosilani", "ID", "Info", "JePredanoDoQueue", "Nazev", "Obsah" } ;




//########################
// PROPERTIES AND METHODS 
//########################
public virtual int AutoSenderGroupID { get ; set ; }
public virtual DateTime DatumPosilani { get ; set ; }
/// <summary>
/// Info is checked against 500 and Nazev against 250 by Utils__.CheckLength before the backing
/// field is assigned; Obsah has no such check.
/// </summary>
public const int Info_MaxLength = 500 ;
protected string _strInfo ;
public virtual string Info { get { return _strInfo ; }
						set { Utils__.CheckLength(value, "Info", Info_MaxLength) ; 
								_strInfo = value ; }}
public virtual bool JePredanoDoQueue { get ; set ; }
public const int Nazev_MaxLength = 250 ;
protected string _strNazev ;
public virtual string Nazev { get { return _strNazev ; }
						set { Utils__.CheckLength(value, "Nazev", Nazev_MaxLength) ; 
								_strNazev = value ; }}
public virtual string Obsah { get ; set ; }





/// <summary>
/// Each get runs SelectByID against DataSource; setting null stores 0, otherwise the group's ID is
/// stored.
/// </summary>
public virtual AutoSenderGroup AutoSenderGroup
{
	get { return this.DataSource.SelectByID<AutoSenderGroup>(AutoSenderGroupID) ; } 
	set { AutoSenderGroupID = value != null ? value.ID : 0 ; }
}








/// <summary>
/// ID is excluded, so the message is empty only when all six other members are empty.
/// </summary>
protected override bool IsEmptyRaw 
{ 
	get 
	{
		return (this.AutoSenderGroupID.IsEmpty() && this.DatumPosilani.IsEmpty() && this.Info.IsEmpty() && this.JePredanoDoQueue.IsEmpty() && this.Nazev.IsEmpty() && this.Obsah.IsEmpty() ) ; 
	}
}



//########################


public override void CopyTo(AutoSenderMessage a)
{
	// After CopyToEx, all seven members are copied; Info and Nazev go through the target's
	// length-checked setters.
	this.CopyToEx(a) ;
	a.AutoSenderGroupID = this.AutoSenderGroupID;
	a.DatumPosilani = this.DatumPosilani;
	a.ID = this.ID;
	a.Info = this.Info;
	a.JePredanoDoQueue = this.JePredanoDoQueue;
	a.Nazev = this.Nazev;
	a.Obsah = this.Obsah;
}

public override bool Equals(AutoSenderMessage b) { return EqualsDataEx(b) ; }

/// <summary>
/// Checks null, then EqualsEx, then each member in order; strings compare with EqualsNotNull and
/// the other members with !=.
/// </summary>
public override bool EqualsDataEx(AutoSenderMessage b)
{
	if (b == null) return false;
	else if (!this.EqualsEx(b)) return false;
	else if (this.AutoSenderGroupID != b.AutoSenderGroupID) return false;
	else if (this.DatumPosilani != b.DatumPosilani) return false;
	else if (this.ID != b.ID) return false;
	else if (!this.Info.EqualsNotNull(b.Info)) return false;
	else if (this.JePredanoDoQueue != b.JePredanoDoQueue) return false;
	else if (!this.Nazev.EqualsNotNull(b.Nazev)) return false;
	else if (!this.Obsah.EqualsNotNull(b.Obsah)) return false;
	else return true ;
}


/// <summary>
/// Returns a fresh GridFormatter each time.
/// </summary>
public static GridFormatter GridFormat
{
	get
	{
		return new GridFormatter();
	}
}



// </autoSenderMessageClass>
	
	
//-----------------------------
public AutoSenderMessage(IDataManager dataSource) : base(dataSource) { }

//-----------------------------
public override void Insert() { this.DataSource.InsertRaw(this) ; }
/// <summary>
/// Persistence is delegated to the DataSource raw methods, as Insert does.
/// </summary>
public override void Update() { this.DataSource.UpdateRaw(this) ; }
public override void Delete() { this.DataSource.DeleteRaw(this) ; }


}

//##########################################################################
}
