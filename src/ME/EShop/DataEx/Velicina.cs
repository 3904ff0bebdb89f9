/*
 * Maps rows of the Veliciny table to Velicina objects and back, using the same set of reader,
 * dictionary, import and text-export methods as the other data classes. A Velicina has a name, a
 * Sealed flag and a base unit referenced by ZakladniJednotkaID. It exposes its language-specific
 * names, units and properties as child arrays loaded through DataSource. Lookups by name go
 * through FindByNazev here and Jednotka.FindByNazev for the base unit.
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
  public class Velicina : BaseDataObjectEx<Velicina>
  {
    #region static
    public const string TABLE_NAME = "Veliciny";
    public const string SqlToTextBuilderHeader = "ID;Nazev;Sealed;ZakladniJednotkaID";
    public const int Nazev_MaxLength = 100;
    /// <summary>
    /// This list is in the same order as SqlToTextBuilderHeader and the Utils.Add calls in
    /// SqlToTextBuilder.
    /// </summary>
    public static string[] DATA_MEMBER_NAMES = new string[] { "ID", "Nazev", "Sealed", "ZakladniJednotkaID" };
    #endregion

    protected string _strNazev;

    public Velicina(IDataManager dataSource) : base(dataSource)
    {
    } // Velicina

    public override string DBTableName => TABLE_NAME;

    public override string[] DataMemberNames => DATA_MEMBER_NAMES;

    public override void ReadFrom(SqlDataReader rd)
    {
      ID = rd.GetInt32("ID");
      Nazev = rd.GetString("Nazev");
      Sealed = rd.GetBool("Sealed");
      ZakladniJednotkaID = rd.GetInt32("ZakladniJednotkaID");

      ReadFromFinish();
    }
    /// <summary>
    /// An unmatched column name is ignored. A non-string Nazev value becomes null through the "as"
    /// cast.
    /// </summary>
    public override void SetValue(string strName, Object objValue)
    {
      switch(strName)
      {
        case "ID":
          ID = objValue.ToIntOrDefault();
          break;
        case "Nazev":
          Nazev = objValue as string;
          break;
        case "Sealed":
          Sealed = objValue.ToBoolOrDefault();
          break;
        case "ZakladniJednotkaID":
          ZakladniJednotkaID = objValue.ToIntOrDefault();
          break;
      }
    }

    public override void SaveToDict(IDictionary<string, Object> dict, bool bSaveID)
    {
      dict["Nazev"] = Nazev;
      dict["Sealed"] = Sealed;
      // The base-unit key goes through NullifyZero, while Sealed is written as is. ID is included
      // only when bSaveID is set.
      dict["ZakladniJednotkaID"] = ZakladniJednotkaID.NullifyZero(true);
      if(bSaveID) dict["ID"] = ID;
    }

    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddInt(rd["ID"], sb);
      Utils.AddString(rd["Nazev"], sb);
      Utils.AddBool(rd["Sealed"], sb);
      Utils.AddInt(rd["ZakladniJednotkaID"], sb);
    }

    public override void SetImportValue(string strName, string strValue)
    {
      switch(strName)
      {
        case "ID":
          ID = strValue.ToIntOrDefault();
          break;
        case "Nazev":
          Nazev = Utils.ToStringFromExport(strValue);
          break;
        case "Sealed":
          Sealed = strValue.ToBoolOrDefault();
          break;
        case "ZakladniJednotkaID":
          ZakladniJednotkaID = strValue.ToIntOrDefault();
          break;
      }
    }

    public virtual string Nazev
    {
      get => _strNazev;
      set
      {
        // Nazev is limited to Nazev_MaxLength (100), checked before the field is assigned.
        Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
        _strNazev = value;
      }
    }
    public virtual bool Sealed { get; set; }
    public virtual int ZakladniJednotkaID { get; set; }

    /// <summary>
    /// The getter loads a Velicina with this object's own ID. The setter overwrites this object's
    /// ID with the given object's ID, or 0 for null.
    /// </summary>
    public virtual Velicina ID_Ref
    {
      get => DataSource.SelectByID<Velicina>(ID);
      set => ID = value?.ID ?? 0;
    }
    public virtual Jednotka ZakladniJednotka
    {
      // Each read queries DataSource. Assigning null sets ZakladniJednotkaID to 0.
      get => DataSource.SelectByID<Jednotka>(ZakladniJednotkaID);
      set => ZakladniJednotkaID = value?.ID ?? 0;
    }

    /// <summary>
    /// An object whose ID is not positive returns empty child arrays without querying.
    /// </summary>
    public virtual VelicinaLangSpec[] Kids_VelicinyLangSpecs =>
      ID > 0 ? DataSource.SelectWhereArray<VelicinaLangSpec, int>("VelicinaID", ID, a => a.VelicinaID) : new VelicinaLangSpec[0];
    public virtual Jednotka[] Kids_Jednotky =>
      ID > 0 ? DataSource.SelectWhereArray<Jednotka, int>("VelicinaID", ID, a => a.VelicinaID) : new Jednotka[0];
    public virtual Velicina[] Kids_Veliciny =>
      ID > 0 ? DataSource.SelectWhereArray<Velicina, int>("ID", ID, a => a.ID) : new Velicina[0];
    public virtual Vlastnost[] Kids_Vlastnosti =>
      ID > 0 ? DataSource.SelectWhereArray<Vlastnost, int>("VelicinaID", ID, a => a.VelicinaID) : new Vlastnost[0];

    /// <summary>
    /// ID is not part of the emptiness test.
    /// </summary>
    protected override bool IsEmptyRaw =>
      Nazev.IsEmpty() && Sealed.IsEmpty() && ZakladniJednotkaID.IsEmpty();

    public override void CopyTo(Velicina a)
    {
      // CopyToEx runs first, and then every data column is copied, including ID.
      CopyToEx(a);
      a.ID = ID;
      a.Nazev = Nazev;
      a.Sealed = Sealed;
      a.ZakladniJednotkaID = ZakladniJednotkaID;
    }
    public override bool Equals(Velicina b) => EqualsDataEx(b);
    /// <summary>
    /// Returns false for null, for a difference in the shared part checked by EqualsEx, or for the
    /// first differing column.
    /// </summary>
    public override bool EqualsDataEx(Velicina b)
    {
      if(b == null) return false;
      if(!EqualsEx(b)) return false;
      if(ID != b.ID) return false;
      if(!Nazev.EqualsNotNull(b.Nazev)) return false;
      if(Sealed != b.Sealed) return false;
      if(ZakladniJednotkaID != b.ZakladniJednotkaID) return false;
      return true;
    }

    /// <summary>
    /// Returns the first row whose Nazev matches.
    /// </summary>
    public static Velicina FindByNazev(string strNazev, IDataManager dataSource) =>
      dataSource.SelectWhereFirst<Velicina, string>("Nazev", strNazev, a => a.Nazev);

    public string ZakladniJednotkaNazev
    {
      // Returns null when there is no base unit. The setter resolves the unit by name, and the
      // ZakladniJednotka setter stores 0 if the lookup gives null.
      get => ZakladniJednotka?.Nazev;
      set => ZakladniJednotka = Jednotka.FindByNazev(value, DataSource);
    }
  } // Velicina
} // namespace ME.EShop.DataEx
