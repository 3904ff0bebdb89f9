/*
 * Maps one row of the SlevyDopravy table, holding three decimals and two int keys, to a
 * SlevaDopravy object and back. Data arrive through ReadFrom, SetValue or SetImportValue and leave
 * through SaveToDict or SqlToTextBuilder. TypDopravyID and TypSlevyID each have a navigation
 * property. That property looks up the referenced TypDopravy or TypSlevyDopravy through DataSource
 * on every read and stores only the ID when set.
 */
using FentaNex.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;
namespace ME.EShop.DataEx {
  public class SlevaDopravy : BaseDataObjectEx<SlevaDopravy> {
    public const string TABLE_NAME = "SlevyDopravy";
    /// <summary>
    /// Columns are listed alphabetically, the same order SqlToTextBuilder appends them and
    /// DATA_MEMBER_NAMES lists them. Changing one of the three means changing all three.
    /// </summary>
    public const string SqlToTextBuilderHeader = "CenaBezDPH;ID;SlevaProcent;TriggerValue;TypDopravyID;TypSlevyID";
    public override string DBTableName { get { return TABLE_NAME; } }
    /// <summary>
    /// ReadFromFinish is called only after all six columns are assigned.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd) {
      CenaBezDPH = rd.GetDecimal("CenaBezDPH");
      ID = rd.GetInt32("ID");
      SlevaProcent = rd.GetDecimal("SlevaProcent");
      TriggerValue = rd.GetDecimal("TriggerValue");
      TypDopravyID = rd.GetInt32("TypDopravyID");
      TypSlevyID = rd.GetInt32("TypSlevyID");
      ReadFromFinish();
    }
    /// <summary>
    /// Names matched by no case are ignored; decimals are converted with Culture.enUS here.
    /// </summary>
    public override void SetValue(string strName, object objValue) {
      switch (strName) {
        case "CenaBezDPH":
          CenaBezDPH = objValue.ToDecimalOrDefault(Culture.enUS);
          break;
        case "ID":
          ID = objValue.ToIntOrDefault();
          break;
        case "SlevaProcent":
          SlevaProcent = objValue.ToDecimalOrDefault(Culture.enUS);
          break;
        case "TriggerValue":
          TriggerValue = objValue.ToDecimalOrDefault(Culture.enUS);
          break;
        case "TypDopravyID":
          TypDopravyID = objValue.ToIntOrDefault();
          break;
        case "TypSlevyID":
          TypSlevyID = objValue.ToIntOrDefault();
          break;
      }
    }
    /// <summary>
    /// The two keys go through NullifyZero while the decimals are written unchanged. ID is added
    /// only when bSaveID is true.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
      dict["CenaBezDPH"] = CenaBezDPH;
      dict["SlevaProcent"] = SlevaProcent;
      dict["TriggerValue"] = TriggerValue;
      dict["TypDopravyID"] = TypDopravyID.NullifyZero();
      dict["TypSlevyID"] = TypSlevyID.NullifyZero();
      if (bSaveID) dict["ID"] = ID;
    }
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
      Utils.AddDecimal(rd["CenaBezDPH"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddDecimal(rd["SlevaProcent"], sb);
      Utils.AddDecimal(rd["TriggerValue"], sb);
      Utils.AddInt(rd["TypDopravyID"], sb);
      Utils.AddInt(rd["TypSlevyID"], sb);
    }
    /// <summary>
    /// Decimals are parsed with Culture.csCZ rather than the enUS used by SetValue, so the same
    /// decimal string can be read differently by the two paths.
    /// </summary>
    public override void SetImportValue(string strName, string strValue) {
      switch (strName) {
        case "CenaBezDPH":
          CenaBezDPH = strValue.ToDecimalOrDefault(Culture.csCZ);
          break;
        case "ID":
          ID = strValue.ToIntOrDefault();
          break;
        case "SlevaProcent":
          SlevaProcent = strValue.ToDecimalOrDefault(Culture.csCZ);
          break;
        case "TriggerValue":
          TriggerValue = strValue.ToDecimalOrDefault(Culture.csCZ);
          break;
        case "TypDopravyID":
          TypDopravyID = strValue.ToIntOrDefault();
          break;
        case "TypSlevyID":
          TypSlevyID = strValue.ToIntOrDefault();
          break;
      }
    }
    public static string[] DATA_MEMBER_NAMES = new string [] {
  "CenaBezDPH", 
        "ID", 
        "SlevaProcent", 
        "TriggerValue", 
        "TypDopravyID", 
        "TypSlevyID"};
    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    public virtual decimal CenaBezDPH { get; set; }
    public virtual decimal SlevaProcent { get; set; }
    public virtual decimal TriggerValue { get; set; }
    public virtual int TypDopravyID { get; set; }
    public virtual int TypSlevyID { get; set; }
    /// <summary>
    /// Setting null stores 0, and so does an object whose ID is still 0, so such an object gives
    /// the same key as null.
    /// </summary>
    public virtual TypDopravy TypDopravy { get { return DataSource.SelectByID<TypDopravy>(TypDopravyID); } set { TypDopravyID = value == null ? 0 : value.ID; } }
    /// <summary>
    /// Same pattern as TypDopravy: the getter queries DataSource by TypSlevyID on each read, and
    /// the setter stores only the ID.
    /// </summary>
    public virtual TypSlevyDopravy TypSlevy { get { return DataSource.SelectByID<TypSlevyDopravy>(TypSlevyID); } set { TypSlevyID = value == null ? 0 : value.ID; } }
    /// <summary>
    /// ID is not part of the test; every other column must be empty for the row to count as empty.
    /// </summary>
    protected override bool IsEmptyRaw {
      get {
        return 
                CenaBezDPH.IsEmpty() &&
                SlevaProcent.IsEmpty() &&
                TriggerValue.IsEmpty() &&
                TypDopravyID.IsEmpty() &&
                TypSlevyID.IsEmpty();
      }
    }
    #pragma warning disable 612, 618
    /// <summary>
    /// CopyToEx copies the base part first, then each column including ID is copied onto a.
    /// </summary>
    public override void CopyTo(SlevaDopravy a) {
      CopyToEx(a);
      a.CenaBezDPH = CenaBezDPH;
      a.ID = ID;
      a.SlevaProcent = SlevaProcent;
      a.TriggerValue = TriggerValue;
      a.TypDopravyID = TypDopravyID;
      a.TypSlevyID = TypSlevyID;
    }
    public override bool Equals(SlevaDopravy b) { return EqualsDataEx(b); }
    /// <summary>
    /// After the null check and the base comparison through EqualsEx, every column including ID
    /// must match; the first difference returns false.
    /// </summary>
    public override bool EqualsDataEx(SlevaDopravy b) {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;
      if (CenaBezDPH != b.CenaBezDPH) return false;
      if (ID != b.ID) return false;
      if (SlevaProcent != b.SlevaProcent) return false;
      if (TriggerValue != b.TriggerValue) return false;
      if (TypDopravyID != b.TypDopravyID) return false;
      if (TypSlevyID != b.TypSlevyID) return false;
      return true;
    }
    #pragma warning restore 612, 618
    public SlevaDopravy(ME.EShop.Common.IDataManager dataSource) : base(dataSource) {}
  }
}
