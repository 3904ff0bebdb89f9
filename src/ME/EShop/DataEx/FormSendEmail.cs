/*
 * Ties a form, named by the FormIdent text, to two FormEmailSettings records through
 * MailMajiteliID and MailZakaznikoviID. It reads and writes those three columns plus ID through
 * the same routes as the other tables: reader rows, name/value pairs, a save dictionary and
 * semicolon text. FormEmailSettings queries this table by each of the two ids to list its
 * children. CreateShell wraps an instance together with its DataSource in a FormSendEmailShell.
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

  // STARTNAME: FormSendEmail:FormSendEmail

  ///<summary>
  ///   Tabulka: FormSendEmail
  ///</summary>
  public class FormSendEmail : BaseDataObjectEx<FormSendEmail>
  {
    public const string TABLE_NAME = "FormSendEmail";

    /// <summary>
    /// Column titles for SqlToTextBuilder; the values written there follow this same order.
    /// </summary>
    public const string SqlToTextBuilderHeader = "FormIdent;ID;MailMajiteliID;MailZakaznikoviID";

    // $generate_table_meta_data
    public static string[]    DATA_MEMBER_NAMES    = new string []{"FormIdent"
                                                             ,"ID"
                                                             ,"MailMajiteliID"
                                                             ,"MailZakaznikoviID"};
    public override string DBTableName { get { return TABLE_NAME; } }

    /// <summary>
    /// Loads the four columns and calls ReadFromFinish only after all are set.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd)
    {
      FormIdent = rd.GetString("FormIdent");
      ID = rd.GetInt32("ID");
      MailMajiteliID = rd.GetInt32("MailMajiteliID");
      MailZakaznikoviID = rd.GetInt32("MailZakaznikoviID");
      ReadFromFinish();
    }

    /// <summary>
    /// Unknown names are ignored, and a non-string FormIdent value becomes null through the as
    /// cast.
    /// </summary>
    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      { 
        case "FormIdent":              FormIdent           = objValue as string; break;      
        case "ID":              ID           = objValue.ToIntOrDefault(); break;      
        case "MailMajiteliID":              MailMajiteliID           = objValue.ToIntOrDefault(); break;      
        case "MailZakaznikoviID":              MailZakaznikoviID           = objValue.ToIntOrDefault(); break;   
      }
    }
    /// <summary>
    /// Both foreign keys go through NullifyZero; ID is written only when bSaveID is true.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
        dict["FormIdent"]         = FormIdent;
        dict["MailMajiteliID"]    = MailMajiteliID.NullifyZero();
        dict["MailZakaznikoviID"] = MailZakaznikoviID.NullifyZero();
        if (bSaveID) dict["ID"] = ID;
    }

    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddString(rd["FormIdent"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddInt(rd["MailMajiteliID"], sb);
      Utils.AddInt(rd["MailZakaznikoviID"], sb);
    }

    /// <summary>
    /// Import text version of SetValue; for example, "7" for MailMajiteliID gives 7 through
    /// ToIntOrDefault.
    /// </summary>
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "FormIdent":              FormIdent           = strValue.ToStringFromExport(); break;      
        case "ID":              ID           = strValue.ToIntOrDefault(); break;      
        case "MailMajiteliID":              MailMajiteliID           = strValue.ToIntOrDefault(); break;      
        case "MailZakaznikoviID":              MailZakaznikoviID           = strValue.ToIntOrDefault(); break;   
      }
    }

    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

    protected string _strFormIdent;
    /// <summary>
    /// The FormIdent setter checks the value against this 100-character limit with
    /// Utils__.CheckLength before storing it.
    /// </summary>
    public const int FormIdent_MaxLength = 100;
    [XmlNameTag]
    public virtual string FormIdent { get { return _strFormIdent; } set { Utils__.CheckLength(value, "FormIdent", FormIdent_MaxLength); _strFormIdent = value; } }

    /// <summary>
    /// Email majiteli.
    /// </summary>

    [XmlNameTag(Ident = "A_B96107AD_B8D2_45FB_98B3_788EE1EEA895")]
    public virtual int MailMajiteliID { get; set; }

    /// <summary>
    /// Email zakaznikovi
    /// </summary>

    [XmlNameTag(Ident = "A_B96107AD_B8D2_45FB_98B3_788EE1EEA895_1")]
    public virtual int MailZakaznikoviID { get; set; }


    /// <summary>
    /// Resolved through DataSource.SelectByID on each get; setting null stores 0, otherwise the
    /// settings record's ID. MailZakaznikovi below does the same for MailZakaznikoviID.
    /// </summary>
    [XmlNameTag]
    public virtual FormEmailSettings MailMajiteli
    {
      get { return DataSource.SelectByID<FormEmailSettings>(MailMajiteliID); }
      set { MailMajiteliID = (value == null ? 0 : value.ID); }
    }

    [XmlNameTag]
    public virtual FormEmailSettings MailZakaznikovi
    {
      get { return DataSource.SelectByID<FormEmailSettings>(MailZakaznikoviID); }
      set { MailZakaznikoviID = (value == null ? 0 : value.ID); }
    }
    /// <summary>
    /// Empty when FormIdent and both ids are empty; ID is not checked.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get
      {
        return FormIdent.IsEmpty() && MailMajiteliID.IsEmpty() && MailZakaznikoviID.IsEmpty();
      }
    }
    /// <summary>
    /// CopyToEx runs first, then all four columns including ID are copied.
    /// </summary>
    public override void CopyTo(FormSendEmail a)
    {
      CopyToEx(a);
      a.FormIdent = FormIdent;
      a.ID = ID;
      a.MailMajiteliID = MailMajiteliID;
      a.MailZakaznikoviID = MailZakaznikoviID;
    }

    public override bool Equals(FormSendEmail b) => EqualsDataEx(b);

    /// <summary>
    /// Null or an EqualsEx mismatch gives false; otherwise FormIdent is compared via EqualsNotNull
    /// and the three ints directly.
    /// </summary>
    public override bool EqualsDataEx(FormSendEmail b)
    {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;
      if (!FormIdent.EqualsNotNull(b.FormIdent)) return false;
      if (ID != b.ID) return false;
      if (MailMajiteliID != b.MailMajiteliID) return false;
      if (MailZakaznikoviID != b.MailZakaznikoviID) return false;
      return true;
    }
    

#region "ADAPTERS"

    public FormSendEmail(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
    {
    }

    /// <summary>
    /// Creates a new FormSendEmailShell from DataSource and this object on every call; nothing is
    /// kept.
    /// </summary>
    public FormSendEmailShell CreateShell()
    {
      return new FormSendEmailShell(DataSource, this);
    }
#endregion
  }//class

  // END
} //namespace
