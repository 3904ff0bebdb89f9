/*
 * Stores a language-specific name of a Velicina in the VelicinaLangSpecs table, keyed by
 * LanguageID and VelicinaID. It follows the same pattern as the other data classes: ReadFrom,
 * SetValue, SetImportValue, SaveToDict and SqlToTextBuilder move the four columns between reader,
 * object, dictionary and text. Insert, Update and Delete are overridden to go straight to the Raw
 * methods of DataSource.
 */
using ME.EShop.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
  public class VelicinaLangSpec : BaseDataObjectEx<VelicinaLangSpec>
  {
    #region static
    public const string TABLE_NAME = "VelicinyLangSpecs";
    public const string SqlToTextBuilderHeader = "ID;LanguageID;Nazev;VelicinaID";
    public const int Nazev_MaxLength = 100;
    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "LanguageID", "Nazev", "VelicinaID" };
    #endregion

    protected string _strNazev;

    public VelicinaLangSpec(IDataManager dataSource) : base(dataSource)
    {
    } // VelicinaLangSpec

    public override string DBTableName => TABLE_NAME;

    public override string[] DataMemberNames => DATA_MEMBER_NAMES;

    // CRUD
    public override void Insert(){ DataSource.InsertRaw<VelicinaLangSpec>(this); }
    /// <summary>
    /// Insert, Update and Delete pass this object directly to the InsertRaw, UpdateRaw and
    /// DeleteRaw methods of DataSource without calling the base implementations.
    /// </summary>
    public override void Update(){ DataSource.UpdateRaw<VelicinaLangSpec>(this); }
    public override void Delete(){ DataSource.DeleteRaw<VelicinaLangSpec>(this); }

    public override void ReadFrom(SqlDataReader rd)
    {
      ID = rd.GetInt32("ID");
      LanguageID = rd.GetInt32("LanguageID");
      Nazev = rd.GetString("Nazev");
      VelicinaID = rd.GetInt32("VelicinaID");

      ReadFromFinish();
    }
    /// <summary>
    /// An unmatched column name is ignored, and a non-string Nazev becomes null.
    /// </summary>
    public override void SetValue(string strName, Object objValue)
    {
      switch(strName)
      {
        case "ID":
          ID = objValue.ToIntOrDefault();
          break;
        case "LanguageID":
          LanguageID = objValue.ToIntOrDefault();
          break;
        case "Nazev":
          Nazev = objValue as string;
          break;
        case "VelicinaID":
          VelicinaID = objValue.ToIntOrDefault();
          break;
      }
    }

    public override void SaveToDict(IDictionary<string, Object> dict, bool bSaveID)
    {
      // Both foreign keys go through NullifyZero. ID is written only when bSaveID is true.
      dict["LanguageID"] = LanguageID.NullifyZero(true);
      dict["Nazev"] = Nazev;
      dict["VelicinaID"] = VelicinaID.NullifyZero(true);
      if(bSaveID) dict["ID"] = ID;
    }

    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      // The output follows SqlToTextBuilderHeader order: ID, LanguageID, Nazev, VelicinaID.
      Utils.AddInt(rd["ID"], sb);
      Utils.AddInt(rd["LanguageID"], sb);
      Utils.AddString(rd["Nazev"], sb);
      Utils.AddInt(rd["VelicinaID"], sb);
    }

    public override void SetImportValue(string strName, string strValue)
    {
      switch(strName)
      {
        case "ID":
          ID = strValue.ToIntOrDefault();
          break;
        case "LanguageID":
          LanguageID = strValue.ToIntOrDefault();
          break;
        case "Nazev":
          Nazev = Utils.ToStringFromExport(strValue);
          break;
        case "VelicinaID":
          VelicinaID = strValue.ToIntOrDefault();
          break;
      }
    }

    public virtual int LanguageID { get; set; }
    public virtual string Nazev
    {
      get => _strNazev;
      set
      {
        // The name is limited to Nazev_MaxLength (100) before it is stored.
        Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
        _strNazev = value;
      }
    }
    public virtual int VelicinaID { get; set; }

    public virtual Language Language
    {
      // Each read queries DataSource by LanguageID. Assigning null stores 0.
      get => DataSource.SelectByID<Language>(LanguageID);
      set => LanguageID = value?.ID ?? 0;
    }
    public virtual Velicina Velicina
    {
      // Each read queries DataSource by VelicinaID. Assigning null stores 0.
      get => DataSource.SelectByID<Velicina>(VelicinaID);
      set => VelicinaID = value?.ID ?? 0;
    }

    /// <summary>
    /// ID is ignored, so a row with only an ID counts as empty.
    /// </summary>
    protected override bool IsEmptyRaw =>
      LanguageID.IsEmpty() && Nazev.IsEmpty() && VelicinaID.IsEmpty();

    public override void CopyTo(VelicinaLangSpec a)
    {
      // CopyToEx runs before the four columns are copied.
      CopyToEx(a);
      a.ID = ID;
      a.LanguageID = LanguageID;
      a.Nazev = Nazev;
      a.VelicinaID = VelicinaID;
    }
    public override bool Equals(VelicinaLangSpec b) => EqualsDataEx(b);
    /// <summary>
    /// Compares ID, LanguageID, Nazev and VelicinaID in turn and stops at the first difference.
    /// </summary>
    public override bool EqualsDataEx(VelicinaLangSpec b)
    {
      if(b == null) return false;
      if(!EqualsEx(b)) return false;
      if(ID != b.ID) return false;
      if(LanguageID != b.LanguageID) return false;
      if(!Nazev.EqualsNotNull(b.Nazev)) return false;
      if(VelicinaID != b.VelicinaID) return false;
      return true;
    }
  } // VelicinaLangSpec
} // namespace ME.EShop.DataEx
