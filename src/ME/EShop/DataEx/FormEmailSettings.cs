/*
 * Stores the mail settings used when a form is sent: Komu, Copy and BCC recipients, a sender
 * Odesilatel, a Subject and a SablonaID reference. It converts them between reader rows,
 * name/value pairs, a save dictionary and semicolon text, always with the same seven-column set.
 * Besides its own foreign key to Sablona, it is the parent side of two FormSendEmail links. One
 * child query matches FormSendEmail rows by MailZakaznikoviID and the other by MailMajiteliID,
 * both against this record's ID. Its string properties are plain auto-properties with no length
 * check.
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

  // STARTNAME: FormEmailSettings:FormEmailSettings

  ///<summary>
  ///   Tabulka: FormEmailSettings
  ///</summary>
  public class FormEmailSettings : BaseDataObjectEx<FormEmailSettings>
  {
    public const string TABLE_NAME = "FormEmailSettings";

    /// <summary>
    /// Column titles for text output; SqlToTextBuilder writes values in this same order, with
    /// strings through AddString and the two ids through AddInt.
    /// </summary>
    public const string SqlToTextBuilderHeader = "BCC;Copy;ID;Komu;Odesilatel;SablonaID;Subject";

    // $generate_table_meta_data
    public static string[]    DATA_MEMBER_NAMES    = new string []{"BCC"
                                                             ,"Copy"
                                                             ,"ID"
                                                             ,"Komu"
                                                             ,"Odesilatel"
                                                             ,"SablonaID"
                                                             ,"Subject"};
    public override string DBTableName { get { return TABLE_NAME; } }

    /// <summary>
    /// Loads all seven columns from the reader row and calls ReadFromFinish only after every field
    /// is set.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd)
    {
      BCC = rd.GetString("BCC");
      Copy = rd.GetString("Copy");
      ID = rd.GetInt32("ID");
      Komu = rd.GetString("Komu");
      Odesilatel = rd.GetString("Odesilatel");
      SablonaID = rd.GetInt32("SablonaID");
      Subject = rd.GetString("Subject");
      ReadFromFinish();
    }

    /// <summary>
    /// Assigns by column name. An unknown name changes nothing, and any non-string value for a text
    /// column becomes null through the as cast.
    /// </summary>
    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      { 
        case "BCC":              BCC           = objValue as string; break;      
        case "Copy":              Copy           = objValue as string; break;      
        case "ID":              ID           = objValue.ToIntOrDefault(); break;      
        case "Komu":              Komu           = objValue as string; break;      
        case "Odesilatel":              Odesilatel           = objValue as string; break;      
        case "SablonaID":              SablonaID           = objValue.ToIntOrDefault(); break;      
        case "Subject":              Subject           = objValue as string; break;   
      }
    }
    /// <summary>
    /// Only SablonaID goes through NullifyZero, while the five text columns are written as they
    /// are; ID is added only when bSaveID is set.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
        dict["BCC"]        = BCC;
        dict["Copy"]       = Copy;
        dict["Komu"]       = Komu;
        dict["Odesilatel"] = Odesilatel;
        dict["SablonaID"]  = SablonaID.NullifyZero();
        dict["Subject"]    = Subject;
        if (bSaveID) dict["ID"] = ID;
    }

    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddString(rd["BCC"], sb);
      Utils.AddString(rd["Copy"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddString(rd["Komu"], sb);
      Utils.AddString(rd["Odesilatel"], sb);
      Utils.AddInt(rd["SablonaID"], sb);
      Utils.AddString(rd["Subject"], sb);
    }

    /// <summary>
    /// Same names as SetValue but read from import text. Ids go through ToIntOrDefault, so "12" for
    /// SablonaID gives 12, and every text column goes through ToStringFromExport.
    /// </summary>
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "BCC":              BCC           = strValue.ToStringFromExport(); break;      
        case "Copy":              Copy           = strValue.ToStringFromExport(); break;      
        case "ID":              ID           = strValue.ToIntOrDefault(); break;      
        case "Komu":              Komu           = strValue.ToStringFromExport(); break;      
        case "Odesilatel":              Odesilatel           = strValue.ToStringFromExport(); break;      
        case "SablonaID":              SablonaID           = strValue.ToIntOrDefault(); break;      
        case "Subject":              Subject           = strValue.ToStringFromExport(); break;   
      }
    }

    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

    [XmlNameTag]
    public virtual string BCC { get; set; }

    [XmlNameTag]
    public virtual string Copy { get; set; }

    [XmlNameTag]
    public virtual string Komu { get; set; }

    [XmlNameTag]
    public virtual string Odesilatel { get; set; }

    [XmlNameTag(Ident = "A_77B5C8AA_C0D3_4C3A_8EFA_D1B9F3A3A4DC")]
    public virtual int SablonaID { get; set; }

    [XmlNameTag]
    public virtual string Subject { get; set; }


    /// <summary>
    /// Looked up from SablonaID through DataSource on every get; assigning null stores 0.
    /// </summary>
    [XmlNameTag]
    public virtual Sablona Sablona
    {
      get { return DataSource.SelectByID<Sablona>(SablonaID); }
      set { SablonaID = (value == null ? 0 : value.ID); }
    }

    /// <summary>
    /// Returns the FormSendEmail rows whose MailZakaznikoviID equals this ID. While ID is 0 or
    /// negative, for example before insert, it returns an empty array and runs no query.
    /// </summary>
    [XmlNameTag]
    public virtual FormSendEmail[] Kids_FormSendEmail_MailZakaznikovi
    {
      get { return ID <= 0 ? new FormSendEmail[0] : DataSource.SelectWhereArray<FormSendEmail, int>("MailZakaznikoviID", ID, a => a.MailZakaznikoviID); }
    }

    /// <summary>
    /// Same as the property above, but matched on MailMajiteliID.
    /// </summary>
    [XmlNameTag]
    public virtual FormSendEmail[] Kids_FormSendEmail_MailMajiteli
    {
      get { return ID <= 0 ? new FormSendEmail[0] : DataSource.SelectWhereArray<FormSendEmail, int>("MailMajiteliID", ID, a => a.MailMajiteliID); }
    }
    /// <summary>
    /// Checks only the six data columns; ID plays no part in emptiness.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get
      {
        return BCC.IsEmpty() && Copy.IsEmpty() && Komu.IsEmpty() && Odesilatel.IsEmpty() && SablonaID.IsEmpty() && Subject.IsEmpty();
      }
    }
    /// <summary>
    /// Base state is copied via CopyToEx first, then every column including ID.
    /// </summary>
    public override void CopyTo(FormEmailSettings a)
    {
      CopyToEx(a);
      a.BCC = BCC;
      a.Copy = Copy;
      a.ID = ID;
      a.Komu = Komu;
      a.Odesilatel = Odesilatel;
      a.SablonaID = SablonaID;
      a.Subject = Subject;
    }

    public override bool Equals(FormEmailSettings b) => EqualsDataEx(b);

    /// <summary>
    /// Null or an EqualsEx mismatch gives false; otherwise all seven columns must match, with text
    /// compared through EqualsNotNull.
    /// </summary>
    public override bool EqualsDataEx(FormEmailSettings b)
    {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;
      if (!BCC.EqualsNotNull(b.BCC)) return false;
      if (!Copy.EqualsNotNull(b.Copy)) return false;
      if (ID != b.ID) return false;
      if (!Komu.EqualsNotNull(b.Komu)) return false;
      if (!Odesilatel.EqualsNotNull(b.Odesilatel)) return false;
      if (SablonaID != b.SablonaID) return false;
      if (!Subject.EqualsNotNull(b.Subject)) return false;
      return true;
    }
    

#region "ADAPTERS"

    public FormEmailSettings(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
    {
    }

#endregion
  }//class

  // END
} //namespace
