/*
 * Maps one row of the Slevy table, holding Nazev and two decimal values, to a Sleva object and
 * back. Values come in through ReadFrom from a SqlDataReader, through SetValue from typed objects,
 * or through SetImportValue from exported text. They go out through SaveToDict or the static
 * SqlToTextBuilder. Kids_TypyDopravy queries DataSource for the TypDopravy rows whose SlevaID
 * points at this row.
 */
using FentaNex.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Data.Sql;
namespace ME.EShop.DataEx {
  public class Sleva : BaseDataObjectEx<Sleva> {
    public const string TABLE_NAME = "Slevy";
    /// <summary>
    /// The columns here must stay in the order in which SqlToTextBuilder appends values, or header
    /// names and values stop lining up.
    /// </summary>
    public const string SqlToTextBuilderHeader = "ID;NadCastkuSDPH;Nazev;VyseSlevy";
    public const int Nazev_MaxLength = 200;
    protected string _strNazev;
    public override string DBTableName { get { return TABLE_NAME; } }
    /// <summary>
    /// Reads every column by name; ReadFromFinish runs only after all properties are set.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd) {
      ID = rd.GetInt32("ID");
      NadCastkuSDPH = rd.GetDecimal("NadCastkuSDPH");
      Nazev = rd.GetString("Nazev");
      VyseSlevy = rd.GetDecimal("VyseSlevy");
      ReadFromFinish();
    }
    /// <summary>
    /// Names that match no case fall through and are ignored. Decimals are converted with
    /// Culture.enUS, unlike SetImportValue.
    /// </summary>
    public override void SetValue(string strName, object objValue) {
      switch (strName) {
        case "ID":
          ID = objValue.ToIntOrDefault();
          break;
        case "NadCastkuSDPH":
          NadCastkuSDPH = objValue.ToDecimalOrDefault(Culture.enUS);
          break;
        case "Nazev":
          Nazev = objValue as string;
          break;
        case "VyseSlevy":
          VyseSlevy = objValue.ToDecimalOrDefault(Culture.enUS);
          break;
      }
    }
    /// <summary>
    /// The data columns are always written; ID is added only when bSaveID is true.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
      dict["NadCastkuSDPH"] = NadCastkuSDPH;
      dict["Nazev"] = Nazev;
      dict["VyseSlevy"] = VyseSlevy;
      if (bSaveID) dict["ID"] = ID;
    }
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
      Utils.AddInt(rd["ID"], sb);
      Utils.AddDecimal(rd["NadCastkuSDPH"], sb);
      Utils.AddString(rd["Nazev"], sb);
      Utils.AddDecimal(rd["VyseSlevy"], sb);
    }
    /// <summary>
    /// Export text is parsed with Culture.csCZ, so "12,5" reads as twelve and a half here, while
    /// SetValue would use enUS. Strings pass through Utils.ToStringFromExport.
    /// </summary>
    public override void SetImportValue(string strName, string strValue) {
      switch (strName) {
        case "ID":
          ID = strValue.ToIntOrDefault();
          break;
        case "NadCastkuSDPH":
          NadCastkuSDPH = strValue.ToDecimalOrDefault(Culture.csCZ);
          break;
        case "Nazev":
          Nazev = Utils.ToStringFromExport(strValue);
          break;
        case "VyseSlevy":
          VyseSlevy = strValue.ToDecimalOrDefault(Culture.csCZ);
          break;
      }
    }
    public static string[] DATA_MEMBER_NAMES = new string [] {
  "ID", 
        "NadCastkuSDPH", 
        "Nazev", 
        "VyseSlevy"};
    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    public virtual decimal NadCastkuSDPH { get; set; }
    /// <summary>
    /// Every assignment, including those from ReadFrom, SetValue and CopyTo, passes the check
    /// against Nazev_MaxLength (200).
    /// </summary>
    public virtual string Nazev { get { return _strNazev;} set {   Utils__.CheckLength(value, "Nazev", Nazev_MaxLength); _strNazev = value; } }
    public virtual decimal VyseSlevy { get; set; }
    /// <summary>
    /// Runs a query on each read. An ID of 0 or less gives an empty array without touching
    /// DataSource.
    /// </summary>
    public virtual TypDopravy[] Kids_TypyDopravy { get { return ID > 0 ? DataSource.SelectWhereArray<TypDopravy, int>("SlevaID", ID, a => a.SlevaID) : new TypDopravy[0]; } }
    /// <summary>
    /// ID is left out, so a row with only an ID set still counts as empty.
    /// </summary>
    protected override bool IsEmptyRaw {
      get {
        return 
                NadCastkuSDPH.IsEmpty() &&
                Nazev.IsEmpty() &&
                VyseSlevy.IsEmpty();
      }
    }
    #pragma warning disable 612, 618
    public override void CopyTo(Sleva a) {
      CopyToEx(a);
      a.ID = ID;
      a.NadCastkuSDPH = NadCastkuSDPH;
      a.Nazev = Nazev;
      a.VyseSlevy = VyseSlevy;
    }
    public override bool Equals(Sleva b) { return EqualsDataEx(b); }
    /// <summary>
    /// Compares the base part through EqualsEx first, then ID and each column, and returns false at
    /// the first difference; null never equals.
    /// </summary>
    public override bool EqualsDataEx(Sleva b) {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;
      if (ID != b.ID) return false;
      if (NadCastkuSDPH != b.NadCastkuSDPH) return false;
      if (!Nazev.EqualsNotNull(b.Nazev)) return false;
      if (VyseSlevy != b.VyseSlevy) return false;
      return true;
    }
    #pragma warning restore 612, 618
    /// <summary>
    /// Each read builds a new GridFormatter.
    /// </summary>
    public static ME.DataGridEx.GridFormatter GridFormat {
      get {
         return new ME.DataGridEx.GridFormatter();
      }
     }
    public Sleva(ME.EShop.Common.IDataManager dataSource) : base(dataSource) {}
  }
}
