/*
 * Holds a per-language Nazev for one HotelVlastnostPokoje, keyed by HotelVlastnostPokojeID and
 * LanguageID. Values are read from a SqlDataReader, set by name, imported from export text, saved
 * to a dictionary or written as export text. Every path that assigns Nazev goes through its
 * property setter, so its length check applies on load, import, SetValue and CopyTo alike. The
 * HotelVlastnostPokoje and Language properties resolve their IDs through DataSource on each read.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

using FentaNex.Data.Sql;
using ME.DataGridEx;
using FentaNex.Sys;
using FentaNex.Text;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
  public class HotelVlastnostPokojeLangSpec : BaseDataObjectEx<HotelVlastnostPokojeLangSpec>
  {
    public const string TABLE_NAME = "HotelVlastnostPokojeLangSpec";
    /// <summary>
    /// Must stay in the same order as SqlToTextBuilder and DATA_MEMBER_NAMES.
    /// </summary>
    public const string SqlToTextBuilderHeader = "HotelVlastnostPokojeID;ID;LanguageID;Nazev";
    public const int Nazev_MaxLength = 250;
    /// <summary>
    /// Backing field for Nazev. Assign through the property so the length check runs.
    /// </summary>
    protected string _strNazev;
    public override string DBTableName { get { return TABLE_NAME; } }
    public override void ReadFrom(SqlDataReader rd)
    {
      HotelVlastnostPokojeID = rd.GetInt32("HotelVlastnostPokojeID");
      ID = rd.GetInt32("ID");
      LanguageID = rd.GetInt32("LanguageID");
      // Goes through the Nazev setter, so a stored value longer than Nazev_MaxLength is checked
      // here too.
      Nazev = rd.GetString("Nazev");
      ReadFromFinish();
    }
    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      {
        case "HotelVlastnostPokojeID": HotelVlastnostPokojeID = objValue.ToIntOrDefault(0); break;
        case "ID": ID = objValue.ToIntOrDefault(0); break;
        case "LanguageID": LanguageID = objValue.ToIntOrDefault(0); break;
        // A value that is not a string becomes null through the as cast.
        case "Nazev": Nazev = objValue as string; break;
      }
    }
    /// <summary>
    /// ID is written only when bSaveID is true. Nazev is saved as it stands, and the two keys pass
    /// through NullifyZero.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
      dict["HotelVlastnostPokojeID"] = HotelVlastnostPokojeID.NullifyZero();
      dict["LanguageID"] = LanguageID.NullifyZero();
      dict["Nazev"] = Nazev;
      if (bSaveID) dict["ID"] = ID;
    }
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddInt(rd["HotelVlastnostPokojeID"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddInt(rd["LanguageID"], sb);
      Utils.AddString(rd["Nazev"], sb);
    }
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "HotelVlastnostPokojeID": HotelVlastnostPokojeID = strValue.ToIntOrDefault(); break;
        case "ID": ID = strValue.ToIntOrDefault(); break;
        case "LanguageID": LanguageID = strValue.ToIntOrDefault(); break;
        // Import text is converted with ToStringFromExport, the counterpart of the AddString call
        // in SqlToTextBuilder.
        case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
      }
    }
    public static string[] DATA_MEMBER_NAMES = new string[] { "HotelVlastnostPokojeID", "ID", "LanguageID", "Nazev" };
    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    public virtual int HotelVlastnostPokojeID { get; set; }
    public virtual int LanguageID { get; set; }
    public virtual string Nazev
    {
      get { return _strNazev; }
      set
      {
        // CheckLength runs before the field changes, so whatever it does with an overlong value
        // happens before the old value is replaced.
        Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
        _strNazev = value;
      }
    }
    /// <summary>
    /// Each get queries DataSource again. Setting null stores ID 0.
    /// </summary>
    public virtual HotelVlastnostPokoje HotelVlastnostPokoje
    {
      get { return DataSource.SelectByID<HotelVlastnostPokoje>(HotelVlastnostPokojeID); }
      set { HotelVlastnostPokojeID = value?.ID ?? 0; }
    }
    public virtual Language Language
    {
      get { return DataSource.SelectByID<Language>(LanguageID); }
      set { LanguageID = value?.ID ?? 0; }
    }

    /// <summary>
    /// ID is ignored. All three of the keys and Nazev must be empty for the row to count as empty.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get
      {
        return HotelVlastnostPokojeID.IsEmpty() &&
 LanguageID.IsEmpty() &&
 Nazev.IsEmpty();
      }
    }
    public override void CopyTo(HotelVlastnostPokojeLangSpec a)
    {
      CopyToEx(a);
      a.HotelVlastnostPokojeID = HotelVlastnostPokojeID;
      a.ID = ID;
      a.LanguageID = LanguageID;
      a.Nazev = Nazev;
    }
    public override bool Equals(HotelVlastnostPokojeLangSpec b) => EqualsDataEx(b);
    /// <summary>
    /// Nulls fail, then the base check runs, then each field is compared. Nazev is compared with
    /// EqualsNotNull.
    /// </summary>
    public override bool EqualsDataEx(HotelVlastnostPokojeLangSpec b)
    {
      if (b == null) return false;
      else if (!EqualsEx(b)) return false;
      else if (!(HotelVlastnostPokojeID == b.HotelVlastnostPokojeID)) return false;
      else if (!(ID == b.ID)) return false;
      else if (!(LanguageID == b.LanguageID)) return false;
      else if (!Nazev.EqualsNotNull(b.Nazev)) return false;
      else return true;
    }
    public HotelVlastnostPokojeLangSpec(IDataManager dataSource) : base(dataSource) { }
  }
}
