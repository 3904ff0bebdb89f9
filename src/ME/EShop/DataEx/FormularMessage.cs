/*
 * Records one submitted form message: the DatePosted time, IPAddress, Message text, PageURL,
 * SendFrom and SendTo addresses, and a Subject. Like the other tables, it moves these eight
 * columns between reader rows, name/value pairs, a save dictionary and semicolon text. Every
 * string setter checks a length limit. Attached FormularMessageData rows are listed by matching
 * their FormularMessageID to this ID. Insert, Update and Delete are overridden to call the data
 * source's raw operations directly, without calling the base versions.
 */
namespace ME.EShop.DataEx
{
  using global::System;
  using FentaNex.Text;
  using FentaNex.Sys;
  using FentaNex.Sys.Globalization;
  using FentaNex.Data.Sql;
  using FentaNex.Data.RemoteSql;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text;
  using global::System.Data.SqlClient;

  // STARTNAME: Formular_MessagesEx:FormularMessage

  ///<summary>
  ///   Tabulka: Formular_MessagesEx
  ///</summary>
  public class FormularMessage : BaseDataObjectEx<FormularMessage>
  {
    public const string TABLE_NAME = "FormularMessages";

    /// <summary>
    /// Column titles for SqlToTextBuilder; values must be written in this same order.
    /// </summary>
    public const string SqlToTextBuilderHeader = "DatePosted;ID;IPAddress;Message;PageURL;SendFrom;SendTo;Subject";

    // $generate_table_meta_data
    public static string[]    DATA_MEMBER_NAMES    = new string []{"DatePosted"
                                                             ,"ID"
                                                             ,"IPAddress"
                                                             ,"Message"
                                                             ,"PageURL"
                                                             ,"SendFrom"
                                                             ,"SendTo"
                                                             ,"Subject"};
    public override string DBTableName { get { return TABLE_NAME; } }

    /// <summary>
    /// Reads DatePosted as a DateTime and the seven other columns, then calls ReadFromFinish after
    /// all are set.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd)
    {
      DatePosted = rd.GetDateTime("DatePosted");
      ID = rd.GetInt32("ID");
      IPAddress = rd.GetString("IPAddress");
      Message = rd.GetString("Message");
      PageURL = rd.GetString("PageURL");
      SendFrom = rd.GetString("SendFrom");
      SendTo = rd.GetString("SendTo");
      Subject = rd.GetString("Subject");
      ReadFromFinish();
    }

    /// <summary>
    /// DatePosted is converted with Culture.enUS here but with Culture.csCZ in SetImportValue, so
    /// the two routes do not share a date format. Unknown names are ignored, and non-string text
    /// values become null.
    /// </summary>
    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      { 
        case "DatePosted":              DatePosted           = objValue.ToDateTimeOrDefault(FentaNex.Sys.Globalization.Culture.enUS); break;      
        case "ID":              ID           = objValue.ToIntOrDefault(); break;      
        case "IPAddress":              IPAddress           = objValue as string; break;      
        case "Message":              Message           = objValue as string; break;      
        case "PageURL":              PageURL           = objValue as string; break;      
        case "SendFrom":              SendFrom           = objValue as string; break;      
        case "SendTo":              SendTo           = objValue as string; break;      
        case "Subject":              Subject           = objValue as string; break;   
      }
    }
    /// <summary>
    /// Writes all seven data columns unchanged, none through NullifyZero; ID is written only when
    /// bSaveID is true.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
        dict["DatePosted"] = DatePosted;
        dict["IPAddress"]  = IPAddress;
        dict["Message"]    = Message;
        dict["PageURL"]    = PageURL;
        dict["SendFrom"]   = SendFrom;
        dict["SendTo"]     = SendTo;
        dict["Subject"]    = Subject;
        if (bSaveID) dict["ID"] = ID;
    }

    /// <summary>
    /// Writes DatePosted with AddDateTime, ID with AddInt and the remaining six with AddString, in
    /// header order.
    /// </summary>
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddDateTime(rd["DatePosted"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddString(rd["IPAddress"], sb);
      Utils.AddString(rd["Message"], sb);
      Utils.AddString(rd["PageURL"], sb);
      Utils.AddString(rd["SendFrom"], sb);
      Utils.AddString(rd["SendTo"], sb);
      Utils.AddString(rd["Subject"], sb);
    }

    /// <summary>
    /// Import text version of SetValue: DatePosted is parsed with Culture.csCZ, ID with
    /// ToIntOrDefault, and text through ToStringFromExport.
    /// </summary>
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "DatePosted":              DatePosted           = strValue.ToDateTimeOrDefault(FentaNex.Sys.Globalization.Culture.csCZ); break;      
        case "ID":              ID           = strValue.ToIntOrDefault(); break;      
        case "IPAddress":              IPAddress           = strValue.ToStringFromExport(); break;      
        case "Message":              Message           = strValue.ToStringFromExport(); break;      
        case "PageURL":              PageURL           = strValue.ToStringFromExport(); break;      
        case "SendFrom":              SendFrom           = strValue.ToStringFromExport(); break;      
        case "SendTo":              SendTo           = strValue.ToStringFromExport(); break;      
        case "Subject":              Subject           = strValue.ToStringFromExport(); break;   
      }
    }

    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

    [XmlNameTag]
    public virtual DateTime DatePosted { get; set; }

    protected string _strIPAddress;
    /// <summary>
    /// IPAddress allows at most 20 characters; the setter enforces this with Utils__.CheckLength
    /// before the field changes.
    /// </summary>
    public const int IPAddress_MaxLength = 20;
    [XmlNameTag]
    public virtual string IPAddress { get { return _strIPAddress; } set { Utils__.CheckLength(value, "IPAddress", IPAddress_MaxLength); _strIPAddress = value; } }

    protected string _strMessage;
    /// <summary>
    /// Message allows up to 4000 characters and is checked in its setter before storing.
    /// </summary>
    public const int Message_MaxLength = 4000;
    [XmlNameTag]
    public virtual string Message { get { return _strMessage; } set { Utils__.CheckLength(value, "Message", Message_MaxLength); _strMessage = value; } }

    /// <summary>
    /// Obsah pole formActionUrl.
    /// </summary>
    /// <remarks>
    /// Budeme do ní ukládat URL kam jsem byl přesměrován (abychom v případě mrtvého emailu věděli na co odpovídat).
    /// </remarks>
    protected string _strPageURL;
    /// <summary>
    /// PageURL allows up to 250 characters, checked in the setter like the others.
    /// </summary>
    public const int PageURL_MaxLength = 250;
    [XmlNameTag]
    public virtual string PageURL { get { return _strPageURL; } set { Utils__.CheckLength(value, "PageURL", PageURL_MaxLength); _strPageURL = value; } }

    protected string _strSendFrom;
    /// <summary>
    /// SendFrom and SendTo each allow 200 characters and Subject 250; each setter checks its limit
    /// first.
    /// </summary>
    public const int SendFrom_MaxLength = 200;
    [XmlNameTag]
    public virtual string SendFrom { get { return _strSendFrom; } set { Utils__.CheckLength(value, "SendFrom", SendFrom_MaxLength); _strSendFrom = value; } }

    protected string _strSendTo;
    public const int SendTo_MaxLength = 200;
    [XmlNameTag]
    public virtual string SendTo { get { return _strSendTo; } set { Utils__.CheckLength(value, "SendTo", SendTo_MaxLength); _strSendTo = value; } }

    protected string _strSubject;
    public const int Subject_MaxLength = 250;
    [XmlNameTag]
    public virtual string Subject { get { return _strSubject; } set { Utils__.CheckLength(value, "Subject", Subject_MaxLength); _strSubject = value; } }


    /// <summary>
    /// Returns the child rows whose FormularMessageID equals this ID, or an empty array without a
    /// query when ID is 0 or less.
    /// </summary>
    [XmlNameTag]
    public virtual FormularMessageData[] Kids_FormularMessagesData
    {
      get { return ID <= 0 ? new FormularMessageData[0] : DataSource.SelectWhereArray<FormularMessageData, int>("FormularMessageID", ID, a => a.FormularMessageID); }
    }
    /// <summary>
    /// DatePosted counts toward emptiness along with the six text columns; ID does not.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get
      {
        return DatePosted.IsEmpty() && IPAddress.IsEmpty() && Message.IsEmpty() && PageURL.IsEmpty() && SendFrom.IsEmpty() && SendTo.IsEmpty() && Subject.IsEmpty();
      }
    }
    /// <summary>
    /// CopyToEx runs first, then all eight columns including ID are copied.
    /// </summary>
    public override void CopyTo(FormularMessage a)
    {
      CopyToEx(a);
      a.DatePosted = DatePosted;
      a.ID = ID;
      a.IPAddress = IPAddress;
      a.Message = Message;
      a.PageURL = PageURL;
      a.SendFrom = SendFrom;
      a.SendTo = SendTo;
      a.Subject = Subject;
    }

    public override bool Equals(FormularMessage b) => EqualsDataEx(b);

    /// <summary>
    /// Returns false for null or an EqualsEx mismatch; then DatePosted and ID are compared directly
    /// and the six strings through EqualsNotNull.
    /// </summary>
    public override bool EqualsDataEx(FormularMessage b)
    {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;
      if (DatePosted != b.DatePosted) return false;
      if (ID != b.ID) return false;
      if (!IPAddress.EqualsNotNull(b.IPAddress)) return false;
      if (!Message.EqualsNotNull(b.Message)) return false;
      if (!PageURL.EqualsNotNull(b.PageURL)) return false;
      if (!SendFrom.EqualsNotNull(b.SendFrom)) return false;
      if (!SendTo.EqualsNotNull(b.SendTo)) return false;
      if (!Subject.EqualsNotNull(b.Subject)) return false;
      return true;
    }
    /// <summary>
    /// Returns a new GridFormatter with no settings on each read.
    /// </summary>
    public static ME.DataGridEx.GridFormatter GridFormat { get { ME.DataGridEx.GridFormatter a = new ME.DataGridEx.GridFormatter();
   return a;} }

#region "ADAPTERS"

    public FormularMessage(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
    {
    }

    /// <summary>
    /// Calls DataSource.InsertRaw directly instead of the base Insert; Update and Delete below do
    /// the same with UpdateRaw and DeleteRaw.
    /// </summary>
    public override void Insert()
    {
      DataSource.InsertRaw(this);
    }
    public override void Update()
    {
      DataSource.UpdateRaw(this);
    }
    public override void Delete()
    {
      DataSource.DeleteRaw(this);
    }
#endregion
  }//class

  // END
} //namespace
