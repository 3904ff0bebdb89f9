/*
 * Maps one row of AutoSenderQueueEmails between an SqlDataReader, name/value setters, a write
 * dictionary and semicolon text. The row holds an email's addresses, subject, language code, HTML
 * flag and TimeToSend, plus a link to an AutoSenderFile for the body. All six text members have
 * maximum lengths enforced in their setters, so reads, imports and copies all meet them. The
 * IDataManager from the constructor runs Insert, Update and Delete. It also serves both the
 * body-file lookup and the attachment query keyed on this email's ID.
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
public class AutoSenderQueueEmail : BaseDataObjectEx<AutoSenderQueueEmail>
{
// <autoSenderQueueEmailClass>
public const string TABLE_NAME = "AutoSenderQueueEmails" ;
/// <summary>
/// Ten column names in the same order SqlToTextBuilder appends them; keep the two in step.
/// </summary>
public const string SqlToTextBuilderHeader = "AutoSenderBodyFileID;ID;MailBCC;MailCC;MailFrom;MailIsHTML;MailLanguageCode;MailSubject;MailTo;TimeToSend" ;

public override string DBTableName { get { return TABLE_NAME ; }}

/// <summary>
/// Reads all ten columns by name and then calls ReadFromFinish; the six string columns go through
/// setters that check their length.
/// </summary>
public override void ReadFrom(SqlDataReader rd)
{
	AutoSenderBodyFileID = rd.GetInt32("AutoSenderBodyFileID");
	ID = rd.GetInt32("ID");
	MailBCC = rd.GetString("MailBCC");
	MailCC = rd.GetString("MailCC");
	MailFrom = rd.GetString("MailFrom");
	MailIsHTML = rd.GetBool("MailIsHTML");
	MailLanguageCode = rd.GetString("MailLanguageCode");
	MailSubject = rd.GetString("MailSubject");
	MailTo = rd.GetString("MailTo");
	TimeToSend = rd.GetDateTime("TimeToSend");
	ReadFromFinish();
}

/// <summary>
/// String members use as string, so a non-string value such as a boxed number leaves the member
/// null; TimeToSend parses with Culture.enUS, and unknown names fall through the switch with no
/// change.
/// </summary>
public override void SetValue(string strName, object objValue)
{
	switch (strName)
	{
		case "AutoSenderBodyFileID":
			AutoSenderBodyFileID = objValue.ToIntOrDefault();
			break;
		case "ID":
			ID = objValue.ToIntOrDefault();
			break;
		case "MailBCC":
			MailBCC = objValue as string;
			break;
		case "MailCC":
			MailCC = objValue as string;
			break;
		case "MailFrom":
			MailFrom = objValue as string;
			break;
		case "MailIsHTML":
			MailIsHTML = objValue.ToBoolOrDefault();
			break;
		case "MailLanguageCode":
			MailLanguageCode = objValue as string;
			break;
		case "MailSubject":
			MailSubject = objValue as string;
			break;
		case "MailTo":
			MailTo = objValue as string;
			break;
		case "TimeToSend":
			TimeToSend = objValue.ToDateTimeOrDefault(Culture.enUS);
			break;
	}
}

/// <summary>
/// AutoSenderBodyFileID is the only value passed through NullifyZero, and ID is added last, only
/// when bSaveID is true; with false the dict gets nine keys.
/// </summary>
public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
{
	dict["AutoSenderBodyFileID"] = AutoSenderBodyFileID.NullifyZero();
	dict["MailBCC"] = MailBCC;
	dict["MailCC"] = MailCC;
	dict["MailFrom"] = MailFrom;
	dict["MailIsHTML"] = MailIsHTML;
	dict["MailLanguageCode"] = MailLanguageCode;
	dict["MailSubject"] = MailSubject;
	dict["MailTo"] = MailTo;
	dict["TimeToSend"] = TimeToSend;
	if (bSaveID) dict["ID"] = ID;
}

/// <summary>
/// Appends the row's columns straight from the reader in header order, sending ints, strings, the
/// bool and the date each through its own Utils writer.
/// </summary>
public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
{
    Utils.AddInt(rd["AutoSenderBodyFileID"], sb);
    Utils.AddInt(rd["ID"], sb);
    Utils.AddString(rd["MailBCC"], sb);
    Utils.AddString(rd["MailCC"], sb);
    Utils.AddString(rd["MailFrom"], sb);
    Utils.AddBool(rd["MailIsHTML"], sb);
    Utils.AddString(rd["MailLanguageCode"], sb);
    Utils.AddString(rd["MailSubject"], sb);
    Utils.AddString(rd["MailTo"], sb);
    Utils.AddDateTime(rd["TimeToSend"], sb);
}

/// <summary>
/// Text import: strings are restored with Utils.ToStringFromExport, and TimeToSend parses with
/// Culture.csCZ rather than enUS. Numbers and the flag use the same ToIntOrDefault and
/// ToBoolOrDefault conversions as SetValue.
/// </summary>
public override void SetImportValue(string strName, string strValue)
{
	switch (strName)
	{
		case "AutoSenderBodyFileID":
			AutoSenderBodyFileID = strValue.ToIntOrDefault();
			break;
		case "ID":
			ID = strValue.ToIntOrDefault();
			break;
		case "MailBCC":
			MailBCC = Utils.ToStringFromExport(strValue);
			break;
		case "MailCC":
			MailCC = Utils.ToStringFromExport(strValue);
			break;
		case "MailFrom":
			MailFrom = Utils.ToStringFromExport(strValue);
			break;
		case "MailIsHTML":
			MailIsHTML = strValue.ToBoolOrDefault();
			break;
		case "MailLanguageCode":
			MailLanguageCode = Utils.ToStringFromExport(strValue);
			break;
		case "MailSubject":
			MailSubject = Utils.ToStringFromExport(strValue);
			break;
		case "MailTo":
			MailTo = Utils.ToStringFromExport(strValue);
			break;
		case "TimeToSend":
			TimeToSend = strValue.ToDateTimeOrDefault(Culture.csCZ);
			break;
	}
}

public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES ; }}
// Names of all properties that should participate in generic serialization
public static string[] DATA_MEMBER_NAMES = new string[] {  
	"AutoSenderBodyFileID", "ID", "MailBCC", "MailCC", "MailFrom", "MailIsHTML", "MailLanguageCode", "MailSubject", "MailTo", "TimeToSend" } ;




//########################
// PROPERTIES AND METHODS 
//########################
public virtual int AutoSenderBodyFileID { get ; set ; }
/// <summary>
/// Each address field and the subject are limited to 250, checked by Utils__.CheckLength before
/// storing. The check sits in the setter, so it applies on every assignment path, including
/// ReadFrom, SetValue, SetImportValue and CopyTo.
/// </summary>
public const int MailBCC_MaxLength = 250 ;
protected string _strMailBCC ;
public virtual string MailBCC { get { return _strMailBCC ; }
						set { Utils__.CheckLength(value, "MailBCC", MailBCC_MaxLength) ; 
								_strMailBCC = value ; }}
public const int MailCC_MaxLength = 250 ;
protected string _strMailCC ;
public virtual string MailCC { get { return _strMailCC ; }
						set { Utils__.CheckLength(value, "MailCC", MailCC_MaxLength) ; 
								_strMailCC = value ; }}
public const int MailFrom_MaxLength = 250 ;
protected string _strMailFrom ;
public virtual string MailFrom { get { return _strMailFrom ; }
						set { Utils__.CheckLength(value, "MailFrom", MailFrom_MaxLength) ; 
								_strMailFrom = value ; }}
public virtual bool MailIsHTML { get ; set ; }
/// <summary>
/// MailLanguageCode is held to 8 characters, far below the 250 of the other text members.
/// </summary>
public const int MailLanguageCode_MaxLength = 8 ;
protected string _strMailLanguageCode ;
public virtual string MailLanguageCode { get { return _strMailLanguageCode ; }
						set { Utils__.CheckLength(value, "MailLanguageCode", MailLanguageCode_MaxLength) ; 
								_strMailLanguageCode = value ; }}
public const int MailSubject_MaxLength = 250 ;
protected string _strMailSubject ;
public virtual string MailSubject { get { return _strMailSubject ; }
						set { Utils__.CheckLength(value, "MailSubject", MailSubject_MaxLength) ; 
								_strMailSubject = value ; }}
public const int MailTo_MaxLength = 250 ;
protected string _strMailTo ;
public virtual string MailTo { get { return _strMailTo ; }
						set { Utils__.CheckLength(value, "MailTo", MailTo_MaxLength) ; 
								_strMailTo = value ; }}
public virtual DateTime TimeToSend { get ; set ; }





/// <summary>
/// The body file is looked up by ID through DataSource on every get; setting null stores 0, and
/// setting a file with ID 7 stores 7.
/// </summary>
public virtual AutoSenderFile AutoSenderBodyFile
{
	get { return this.DataSource.SelectByID<AutoSenderFile>(AutoSenderBodyFileID) ; } 
	set { AutoSenderBodyFileID = value != null ? value.ID : 0 ; }
}





/// <summary>
/// Attachments are queried only for an email with ID above 0; with ID 0 an empty array is returned
/// without touching DataSource. Otherwise the query matches the AutoSenderQueueEmailID column to
/// this ID, and the lambda reads that same key from an AutoSenderAttachment. Each get repeats the
/// query.
/// </summary>
public virtual AutoSenderAttachment[] Kids_AutoSenderAttachments
{ 
	get
	{ 
		return this.ID > 0 ? this.DataSource.SelectWhereArray<AutoSenderAttachment, int>("AutoSenderQueueEmailID", this.ID, 
					new System.Func<AutoSenderAttachment, int>((AutoSenderAttachment a) => a.AutoSenderQueueEmailID)) 
							: new AutoSenderAttachment[0];
	} 
}










/// <summary>
/// ID is left out, so the email is empty only if all nine data members are empty.
/// </summary>
protected override bool IsEmptyRaw 
{ 
	get 
	{
		return (this.AutoSenderBodyFileID.IsEmpty() && this.MailBCC.IsEmpty() && this.MailCC.IsEmpty() && this.MailFrom.IsEmpty() && this.MailIsHTML.IsEmpty() && this.MailLanguageCode.IsEmpty() && this.MailSubject.IsEmpty() && this.MailTo.IsEmpty() && this.TimeToSend.IsEmpty() ) ; 
	}
}



//########################


public override void CopyTo(AutoSenderQueueEmail a)
{
	// CopyToEx runs first, then all ten members are copied; the six strings pass through the
	// target's length-checked setters.
	this.CopyToEx(a) ;
	a.AutoSenderBodyFileID = this.AutoSenderBodyFileID;
	a.ID = this.ID;
	a.MailBCC = this.MailBCC;
	a.MailCC = this.MailCC;
	a.MailFrom = this.MailFrom;
	a.MailIsHTML = this.MailIsHTML;
	a.MailLanguageCode = this.MailLanguageCode;
	a.MailSubject = this.MailSubject;
	a.MailTo = this.MailTo;
	a.TimeToSend = this.TimeToSend;
}

/// <summary>
/// Typed Equals uses the full data comparison, ID included.
/// </summary>
public override bool Equals(AutoSenderQueueEmail b) { return EqualsDataEx(b) ; }

/// <summary>
/// Returns false on null or at the first difference after EqualsEx; strings compare with
/// EqualsNotNull, the other members with !=.
/// </summary>
public override bool EqualsDataEx(AutoSenderQueueEmail b)
{
	if (b == null) return false;
	else if (!this.EqualsEx(b)) return false;
	else if (this.AutoSenderBodyFileID != b.AutoSenderBodyFileID) return false;
	else if (this.ID != b.ID) return false;
	else if (!this.MailBCC.EqualsNotNull(b.MailBCC)) return false;
	else if (!this.MailCC.EqualsNotNull(b.MailCC)) return false;
	else if (!this.MailFrom.EqualsNotNull(b.MailFrom)) return false;
	else if (this.MailIsHTML != b.MailIsHTML) return false;
	else if (!this.MailLanguageCode.EqualsNotNull(b.MailLanguageCode)) return false;
	else if (!this.MailSubject.EqualsNotNull(b.MailSubject)) return false;
	else if (!this.MailTo.EqualsNotNull(b.MailTo)) return false;
	else if (this.TimeToSend != b.TimeToSend) return false;
	else return true ;
}


/// <summary>
/// A new GridFormatter is returned on each access.
/// </summary>
public static GridFormatter GridFormat
{
	get
	{
		return new GridFormatter();
	}
}



// </autoSenderQueueEmailClass>
	
	
//-----------------------------
public AutoSenderQueueEmail(IDataManager dataSource) : base(dataSource) { }

//-----------------------------
public override void Insert() { this.DataSource.InsertRaw(this) ; }
/// <summary>
/// Update and Delete, like Insert, hand the object to the DataSource raw methods.
/// </summary>
public override void Update() { this.DataSource.UpdateRaw(this) ; }
public override void Delete() { this.DataSource.DeleteRaw(this) ; }


}

//##########################################################################
}
