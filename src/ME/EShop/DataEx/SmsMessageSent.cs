/*
 * Maps one row of the SmsMessagesSent table to an SmsMessageSent object and back. The row holds
 * MessageText, OkruhNazev, DatumOdeslani, counts and sums, an int Okruh pointing at an SmsOkruh,
 * and SmsTypID pointing at an SmsTyp. Values come in through ReadFrom, SetValue or SetImportValue
 * and go out through SaveToDict or SqlToTextBuilder. Child SmsMessageUserSent rows are found by
 * SmsMessageID, and Delete removes them before the row itself. FindByExternal and Duplicate carry
 * a message into another data manager by locating its SmsOkruh and SmsTyp there and then matching
 * on content rather than ID.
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
  public class SmsMessageSent : BaseDataObjectEx<SmsMessageSent> {
    public const string TABLE_NAME = "SmsMessagesSent";
    /// <summary>
    /// Columns are listed alphabetically, the order SqlToTextBuilder appends them and
    /// DATA_MEMBER_NAMES lists them.
    /// </summary>
    public const string SqlToTextBuilderHeader = "CelkovaCenaBezDPH;DatumOdeslani;ID;MessageText;Okruh;OkruhNazev;PocetSMS;SmsTypID";
    public const int MessageText_MaxLength = 2000;
    public const int OkruhNazev_MaxLength = 250;
    protected string _strMessageText;
    protected string _strOkruhNazev;
    public override string DBTableName { get { return TABLE_NAME; } }
    /// <summary>
    /// Both strings go through their length-checking setters here, so a stored value longer than
    /// the limit is caught on read.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd) {
      CelkovaCenaBezDPH = rd.GetDecimal("CelkovaCenaBezDPH");
      DatumOdeslani = rd.GetDateTime("DatumOdeslani");
      ID = rd.GetInt32("ID");
      MessageText = rd.GetString("MessageText");
      Okruh = rd.GetInt32("Okruh");
      OkruhNazev = rd.GetString("OkruhNazev");
      PocetSMS = rd.GetInt32("PocetSMS");
      SmsTypID = rd.GetInt32("SmsTypID");
      ReadFromFinish();
    }
    /// <summary>
    /// Decimal and date conversions use Culture.enUS; names matched by no case are ignored.
    /// </summary>
    public override void SetValue(string strName, object objValue) {
      switch (strName) {
        case "CelkovaCenaBezDPH":
          CelkovaCenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS);
          break;
        case "DatumOdeslani":
          DatumOdeslani = objValue.ToDateTimeOrDefault(Culture.enUS);
          break;
        case "ID":
          ID = objValue.ToIntOrDefault();
          break;
        case "MessageText":
          MessageText = objValue as string;
          break;
        case "Okruh":
          Okruh = objValue.ToIntOrDefault();
          break;
        case "OkruhNazev":
          OkruhNazev = objValue as string;
          break;
        case "PocetSMS":
          PocetSMS = objValue.ToIntOrDefault();
          break;
        case "SmsTypID":
          SmsTypID = objValue.ToIntOrDefault();
          break;
      }
    }
    /// <summary>
    /// Okruh is written as a plain int while SmsTypID goes through NullifyZero, so the two
    /// references are stored differently when they hold 0. ID is added only when bSaveID is true.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
      dict["CelkovaCenaBezDPH"] = CelkovaCenaBezDPH;
      dict["DatumOdeslani"] = DatumOdeslani;
      dict["MessageText"] = MessageText;
      dict["Okruh"] = Okruh;
      dict["OkruhNazev"] = OkruhNazev;
      dict["PocetSMS"] = PocetSMS;
      dict["SmsTypID"] = SmsTypID.NullifyZero();
      if (bSaveID) dict["ID"] = ID;
    }
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
      Utils.AddDecimal(rd["CelkovaCenaBezDPH"], sb);
      Utils.AddDateTime(rd["DatumOdeslani"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddString(rd["MessageText"], sb);
      Utils.AddInt(rd["Okruh"], sb);
      Utils.AddString(rd["OkruhNazev"], sb);
      Utils.AddInt(rd["PocetSMS"], sb);
      Utils.AddInt(rd["SmsTypID"], sb);
    }
    /// <summary>
    /// The decimal and DatumOdeslani are parsed with Culture.csCZ, unlike SetValue. Both strings
    /// pass through Utils.ToStringFromExport before their length checks.
    /// </summary>
    public override void SetImportValue(string strName, string strValue) {
      switch (strName) {
        case "CelkovaCenaBezDPH":
          CelkovaCenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ);
          break;
        case "DatumOdeslani":
          DatumOdeslani = strValue.ToDateTimeOrDefault(Culture.csCZ);
          break;
        case "ID":
          ID = strValue.ToIntOrDefault();
          break;
        case "MessageText":
          MessageText = Utils.ToStringFromExport(strValue);
          break;
        case "Okruh":
          Okruh = strValue.ToIntOrDefault();
          break;
        case "OkruhNazev":
          OkruhNazev = Utils.ToStringFromExport(strValue);
          break;
        case "PocetSMS":
          PocetSMS = strValue.ToIntOrDefault();
          break;
        case "SmsTypID":
          SmsTypID = strValue.ToIntOrDefault();
          break;
      }
    }
    public static string[] DATA_MEMBER_NAMES = new string [] {
  "CelkovaCenaBezDPH", 
        "DatumOdeslani", 
        "ID", 
        "MessageText", 
        "Okruh", 
        "OkruhNazev", 
        "PocetSMS", 
        "SmsTypID"};
    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    public virtual decimal CelkovaCenaBezDPH { get; set; }
    public virtual DateTime DatumOdeslani { get; set; }
    /// <summary>
    /// The MessageText_MaxLength (2000) check runs on every assignment, including ReadFrom,
    /// SetValue and CopyTo.
    /// </summary>
    public virtual string MessageText { get { return _strMessageText;} set {   Utils__.CheckLength(value, "MessageText", MessageText_MaxLength); _strMessageText = value; } }
    public virtual int Okruh { get; set; }
    /// <summary>
    /// Checked against OkruhNazev_MaxLength (250) on every assignment.
    /// </summary>
    public virtual string OkruhNazev { get { return _strOkruhNazev;} set {   Utils__.CheckLength(value, "OkruhNazev", OkruhNazev_MaxLength); _strOkruhNazev = value; } }
    public virtual int PocetSMS { get; set; }
    public virtual int SmsTypID { get; set; }
    /// <summary>
    /// This is the navigation property for the int column Okruh. The getter queries DataSource on
    /// each read. Setting null, or an object whose ID is 0, stores 0.
    /// </summary>
    public virtual SmsOkruh Okruh_Ref { get { return DataSource.SelectByID<SmsOkruh>(Okruh); } set { Okruh = value == null ? 0 : value.ID; } }
    public virtual SmsTyp SmsTyp { get { return DataSource.SelectByID<SmsTyp>(SmsTypID); } set { SmsTypID = value == null ? 0 : value.ID; } }
    /// <summary>
    /// Queried anew on each read; a row without a positive ID gets an empty array. Delete relies on
    /// this list to find the children.
    /// </summary>
    public virtual SmsMessageUserSent[] Kids_SmsMessagesUsersSent { get { return ID > 0 ? DataSource.SelectWhereArray<SmsMessageUserSent, int>("SmsMessageID", ID, a => a.SmsMessageID) : new SmsMessageUserSent[0]; } }
    /// <summary>
    /// ID is not part of the test; all seven other columns must be empty.
    /// </summary>
    protected override bool IsEmptyRaw {
      get {
        return 
                CelkovaCenaBezDPH.IsEmpty() &&
                DatumOdeslani.IsEmpty() &&
                MessageText.IsEmpty() &&
                Okruh.IsEmpty() &&
                OkruhNazev.IsEmpty() &&
                PocetSMS.IsEmpty() &&
                SmsTypID.IsEmpty();
      }
    }
    #pragma warning disable 612, 618
    public override void CopyTo(SmsMessageSent a) {
      CopyToEx(a);
      a.CelkovaCenaBezDPH = CelkovaCenaBezDPH;
      a.DatumOdeslani = DatumOdeslani;
      a.ID = ID;
      a.MessageText = MessageText;
      a.Okruh = Okruh;
      a.OkruhNazev = OkruhNazev;
      a.PocetSMS = PocetSMS;
      a.SmsTypID = SmsTypID;
    }
    public override bool Equals(SmsMessageSent b) { return EqualsDataEx(b); }
    /// <summary>
    /// After the null check and EqualsEx, every column including ID must match; strings compare
    /// through EqualsNotNull.
    /// </summary>
    public override bool EqualsDataEx(SmsMessageSent b) {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;
      if (CelkovaCenaBezDPH != b.CelkovaCenaBezDPH) return false;
      if (DatumOdeslani != b.DatumOdeslani) return false;
      if (ID != b.ID) return false;
      if (!MessageText.EqualsNotNull(b.MessageText)) return false;
      if (Okruh != b.Okruh) return false;
      if (!OkruhNazev.EqualsNotNull(b.OkruhNazev)) return false;
      if (PocetSMS != b.PocetSMS) return false;
      if (SmsTypID != b.SmsTypID) return false;
      return true;
    }
    #pragma warning restore 612, 618
    /// <summary>
    /// Finds in dataSource the message matching extMsgSent by content; ID is not compared. SmsTyp
    /// and SmsOkruh are resolved in dataSource first, and null is returned if either has no match.
    /// extMsgSent must not be null, since its references are read straight away.
    /// </summary>
    public static SmsMessageSent FindByExternal(SmsMessageSent extMsgSent, ME.EShop.Common.IDataManager dataSource) {
      SmsTyp typ = ME.EShop.DataEx.SmsTyp.FindByExternal(extMsgSent.SmsTyp, dataSource);
      SmsOkruh okruh = SmsOkruh.FindByExternal(extMsgSent.Okruh_Ref, dataSource);
      if (typ == null || okruh == null) return null;
      // Candidates are only the found okruh's Kids_SmsMessagesSent. Each must equal extMsgSent in
      // text, date, OkruhNazev, PocetSMS and CelkovaCenaBezDPH. Its SmsTyp is loaded per candidate
      // and compared by Enum rather than ID. The first match wins.
      return okruh.Kids_SmsMessagesSent.FirstOrDefault(a => a.MessageText == extMsgSent.MessageText && a.DatumOdeslani == extMsgSent.DatumOdeslani && a.OkruhNazev == extMsgSent.OkruhNazev && a.SmsTyp.Enum == typ.Enum && a.PocetSMS == extMsgSent.PocetSMS && a.CelkovaCenaBezDPH == extMsgSent.CelkovaCenaBezDPH);
    }
    public static ME.DataGridEx.GridFormatter GridFormat {
      get {
         return new ME.DataGridEx.GridFormatter();
      }
     }
    public SmsMessageSent(ME.EShop.Common.IDataManager dataSource) : base(dataSource) {}
    /// <summary>
    /// Children pointing at this message through SmsMessageID are deleted first; only then is the
    /// row itself removed by base.Delete.
    /// </summary>
    public override void Delete() {
      BaseDataObjectEx_Extenstions.DeleteAll(this.Kids_SmsMessagesUsersSent);
      base.Delete();
    }
    /// <summary>
    /// Clones into tgt and resets ID to 0. Both references are then re-pointed at the SmsOkruh and
    /// SmsTyp that FindByExternal finds in tgt.
    /// </summary>
    public override SmsMessageSent Duplicate(ME.EShop.Common.IDataManager tgt) {
      SmsMessageSent a = Clone(tgt);
      a.ID = 0;
      a.Okruh_Ref = SmsOkruh.FindByExternal(Okruh_Ref, tgt);
      a.SmsTyp = ME.EShop.DataEx.SmsTyp.FindByExternal(this.SmsTyp, tgt);
      // The checks run after the assignments and read the references back through the copy. An
      // exception is thrown when tgt holds no suitable SmsOkruh or SmsTyp.
      if (a.Okruh_Ref == null)
        throw new Exception("SmsMessageSent.Duplicate(): Cílová databáze neobsahuje vhodný SmsOkruh");
      if (a.SmsTyp == null)
        throw new Exception("SmsMessageSent.Duplicate(): Cílová databáze neobsahuje vhodný SmsTyp");
      return a;
    }
  }
}
