/*
 * Maps one row of the SmsMessagesUsersSent table to an object and back. The row links one
 * SmsMessageSent to one SmsZakaznik and holds Telefon. Values flow through ReadFrom, SetValue,
 * SetImportValue, SaveToDict and SqlToTextBuilder like the other tables. Both links are int keys
 * whose navigation properties query DataSource on each read. FindByExternal and Duplicate carry a
 * row into another data manager by resolving its message and SmsZakaznik there first. The message
 * is matched by content through SmsMessageSent.FindByExternal.
 */
using System;
using FentaNex.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;
namespace ME.EShop.DataEx {
  public class SmsMessageUserSent : BaseDataObjectEx<SmsMessageUserSent> {
    public const string TABLE_NAME = "SmsMessagesUsersSent";
    /// <summary>
    /// Order matches the values SqlToTextBuilder appends and the entries in DATA_MEMBER_NAMES.
    /// </summary>
    public const string SqlToTextBuilderHeader = "ID;SmsMessageID;SmsZakaznikID;Telefon";
    /// <summary>
    /// The Telefon setter checks this limit of 20 on every assignment, including ReadFrom and
    /// CopyTo.
    /// </summary>
    public const int Telefon_MaxLength = 20;
    protected string _strTelefon;
    public override string DBTableName { get { return TABLE_NAME; } }
    public override void ReadFrom(SqlDataReader rd) {
      ID = rd.GetInt32("ID");
      SmsMessageID = rd.GetInt32("SmsMessageID");
      SmsZakaznikID = rd.GetInt32("SmsZakaznikID");
      Telefon = rd.GetString("Telefon");
      ReadFromFinish();
    }
    /// <summary>
    /// Names matched by no case are ignored; Telefon is taken only if the object is a string,
    /// otherwise it becomes null.
    /// </summary>
    public override void SetValue(string strName, object objValue) {
      switch (strName) {
        case "ID":
          ID = objValue.ToIntOrDefault();
          break;
        case "SmsMessageID":
          SmsMessageID = objValue.ToIntOrDefault();
          break;
        case "SmsZakaznikID":
          SmsZakaznikID = objValue.ToIntOrDefault();
          break;
        case "Telefon":
          Telefon = objValue as string;
          break;
      }
    }
    /// <summary>
    /// Both keys go through NullifyZero before storing; ID is added only when bSaveID is true.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
      dict["SmsMessageID"] = SmsMessageID.NullifyZero();
      dict["SmsZakaznikID"] = SmsZakaznikID.NullifyZero();
      dict["Telefon"] = Telefon;
      if (bSaveID) dict["ID"] = ID;
    }
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
      Utils.AddInt(rd["ID"], sb);
      Utils.AddInt(rd["SmsMessageID"], sb);
      Utils.AddInt(rd["SmsZakaznikID"], sb);
      Utils.AddString(rd["Telefon"], sb);
    }
    /// <summary>
    /// Telefon passes through Utils.ToStringFromExport before its length check; ints are parsed
    /// without a culture.
    /// </summary>
    public override void SetImportValue(string strName, string strValue) {
      switch (strName) {
        case "ID":
          ID = strValue.ToIntOrDefault();
          break;
        case "SmsMessageID":
          SmsMessageID = strValue.ToIntOrDefault();
          break;
        case "SmsZakaznikID":
          SmsZakaznikID = strValue.ToIntOrDefault();
          break;
        case "Telefon":
          Telefon = Utils.ToStringFromExport(strValue);
          break;
      }
    }
    public static string[] DATA_MEMBER_NAMES = new string [] {
  "ID", 
        "SmsMessageID", 
        "SmsZakaznikID", 
        "Telefon"};
    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    public virtual int SmsMessageID { get; set; }
    public virtual int SmsZakaznikID { get; set; }
    public virtual string Telefon { get { return _strTelefon;} set {   Utils__.CheckLength(value, "Telefon", Telefon_MaxLength); _strTelefon = value; } }
    /// <summary>
    /// The getter queries DataSource by SmsMessageID on every read. Setting null, or an object
    /// whose ID is still 0, stores 0.
    /// </summary>
    public virtual SmsMessageSent SmsMessage { get { return DataSource.SelectByID<SmsMessageSent>(SmsMessageID); } set { SmsMessageID = value == null ? 0 : value.ID; } }
    public virtual SmsZakaznik SmsZakaznik { get { return DataSource.SelectByID<SmsZakaznik>(SmsZakaznikID); } set { SmsZakaznikID = value == null ? 0 : value.ID; } }
    /// <summary>
    /// ID is not considered; both keys and Telefon must be empty.
    /// </summary>
    protected override bool IsEmptyRaw {
      get {
        return 
                SmsMessageID.IsEmpty() &&
                SmsZakaznikID.IsEmpty() &&
                Telefon.IsEmpty();
      }
    }
    #pragma warning disable 612, 618
    public override void CopyTo(SmsMessageUserSent a) {
      CopyToEx(a);
      a.ID = ID;
      a.SmsMessageID = SmsMessageID;
      a.SmsZakaznikID = SmsZakaznikID;
      a.Telefon = Telefon;
    }
    public override bool Equals(SmsMessageUserSent b) { return EqualsDataEx(b); }
    /// <summary>
    /// Returns false at the first difference after the null check and EqualsEx. Telefon compares
    /// through EqualsNotNull.
    /// </summary>
    public override bool EqualsDataEx(SmsMessageUserSent b) {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;
      if (ID != b.ID) return false;
      if (SmsMessageID != b.SmsMessageID) return false;
      if (SmsZakaznikID != b.SmsZakaznikID) return false;
      if (!Telefon.EqualsNotNull(b.Telefon)) return false;
      return true;
    }
    #pragma warning restore 612, 618
    /// <summary>
    /// Resolves the message by content and the SmsZakaznik in tgt, returning null if either is
    /// missing. It then scans that SmsZakaznik's Kids_SmsMessagesUsersSent for the first row with
    /// both resolved IDs, so Telefon is not compared.
    /// </summary>
    internal static SmsMessageUserSent FindByExternal(SmsMessageUserSent ext, ME.EShop.Common.IDataManager tgt) {
      SmsMessageSent msg = SmsMessageSent.FindByExternal(ext.SmsMessage, tgt);
      SmsZakaznik zak = ME.EShop.DataEx.SmsZakaznik.FindByExternal(ext.SmsZakaznik, tgt);
      if (msg == null || zak == null) return null;
      return zak.Kids_SmsMessagesUsersSent.FirstOrDefault(a => a.SmsMessageID == msg.ID && a.SmsZakaznikID == zak.ID);
    }
    /// <summary>
    /// Each read builds a new GridFormatter.
    /// </summary>
    public static ME.DataGridEx.GridFormatter GridFormat {
      get {
         return new ME.DataGridEx.GridFormatter();
      }
     }
    public SmsMessageUserSent(ME.EShop.Common.IDataManager dataSource) : base(dataSource) {}
    /// <summary>
    /// Clones into tgt and resets ID to 0. The message and SmsZakaznik are re-pointed at their
    /// matches in tgt. The null checks run after the assignments and throw when tgt lacks either.
    /// </summary>
    public override SmsMessageUserSent Duplicate(ME.EShop.Common.IDataManager tgt) {
      SmsMessageUserSent a = Clone(tgt);
      a.ID = 0;
      a.SmsMessage = SmsMessageSent.FindByExternal(this.SmsMessage, tgt);
      a.SmsZakaznik = ME.EShop.DataEx.SmsZakaznik.FindByExternal(this.SmsZakaznik, tgt);
      if (a.SmsMessage == null)
        throw new Exception("SmsMessageUserSent.Duplicate(): Cílová databáze neobsahuje vhodný SmsMessage");
      if (a.SmsZakaznik == null)
        throw new Exception("SmsMessageUserSent.Duplicate(): Cílová databáze neobsahuje vhodný SmsZakaznik");
      return a;
    }
  }
}
