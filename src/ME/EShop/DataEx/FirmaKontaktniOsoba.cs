/*
 * Holds one row that links a Firma to an Osoba, with an ordering value Poradi and a position text
 * PoziceVeFirme. It moves that row between several forms: a SqlDataReader row, name/value pairs
 * from objects or import text, a save dictionary, semicolon text output, and an
 * I_FirmaKontaktniOsoba_Data object from the services layer. Every route keys on the same five
 * column names listed in DATA_MEMBER_NAMES, so a renamed or added column has to change in each
 * switch, dictionary write and text call together. Firma and Osoba are not cached; each read looks
 * them up through DataSource from the stored ids.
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
  using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

  // STARTNAME: Firmy_kontaktni_osoby:FirmaKontaktniOsoba

  ///<summary>
  ///   Tabulka: Firmy_kontaktni_osoby
  ///</summary>
  public class FirmaKontaktniOsoba : BaseDataObjectEx<FirmaKontaktniOsoba>
  {
    public const string TABLE_NAME = "FirmyKontaktniOsoby";

    /// <summary>
    /// Column titles for SqlToTextBuilder output; the Utils.Add calls there write values in this
    /// same order.
    /// </summary>
    public const string SqlToTextBuilderHeader = "FirmaID;ID;OsobaID;Poradi;PoziceVeFirme";

    // $generate_table_meta_data
    public static string[]    DATA_MEMBER_NAMES    = new string []{"FirmaID"
                                                             ,"ID"
                                                             ,"OsobaID"
                                                             ,"Poradi"
                                                             ,"PoziceVeFirme"};
    public override string DBTableName { get { return TABLE_NAME; } }

    /// <summary>
    /// Fills all five fields from the current reader row and calls ReadFromFinish only after every
    /// field is set.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd)
    {
      FirmaID = rd.GetInt32("FirmaID");
      ID = rd.GetInt32("ID");
      OsobaID = rd.GetInt32("OsobaID");
      Poradi = rd.GetInt32("Poradi");
      PoziceVeFirme = rd.GetString("PoziceVeFirme");
      ReadFromFinish();
    }

    /// <summary>
    /// Sets one field by column name. A name missing from the switch changes nothing, and a
    /// non-string value for PoziceVeFirme becomes null through the as cast.
    /// </summary>
    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      { 
        case "FirmaID":              FirmaID           = objValue.ToIntOrDefault(); break;      
        case "ID":              ID           = objValue.ToIntOrDefault(); break;      
        case "OsobaID":              OsobaID           = objValue.ToIntOrDefault(); break;      
        case "Poradi":              Poradi           = objValue.ToIntOrDefault(); break;      
        case "PoziceVeFirme":     PoziceVeFirme    = objValue as string; break;   
      }
    }
    /// <summary>
    /// The two foreign keys pass through NullifyZero, while Poradi, also an int, is written
    /// unchanged; ID is added only when bSaveID is true.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
        dict["FirmaID"]       = FirmaID.NullifyZero();
        dict["OsobaID"]       = OsobaID.NullifyZero();
        dict["Poradi"]        = Poradi;
        dict["PoziceVeFirme"] = PoziceVeFirme;
        if (bSaveID) dict["ID"] = ID;
    }

    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddInt(rd["FirmaID"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddInt(rd["OsobaID"], sb);
      Utils.AddInt(rd["Poradi"], sb);
      Utils.AddString(rd["PoziceVeFirme"], sb);
    }

    /// <summary>
    /// Import counterpart of SetValue with the same names, but the value arrives as text. For
    /// example, "3" for Poradi gives 3 through ToIntOrDefault, and PoziceVeFirme is read through
    /// ToStringFromExport.
    /// </summary>
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "FirmaID":              FirmaID           = strValue.ToIntOrDefault(); break;      
        case "ID":              ID           = strValue.ToIntOrDefault(); break;      
        case "OsobaID":              OsobaID           = strValue.ToIntOrDefault(); break;      
        case "Poradi":              Poradi           = strValue.ToIntOrDefault(); break;      
        case "PoziceVeFirme":     PoziceVeFirme    = strValue.ToStringFromExport(); break;   
      }
    }

    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

    /// <summary>
    /// Foreign key na firmy
    /// </summary>
    [ImportDependencyAttribute(typeof(Firma))]

    [XmlNameTag(Ident = "A_6539B206_DA49_4D35_A70E_26FC6A0B97B8_1", XmlElementRecursion = XmlElementRecursion.TRY_IGNORE)]
    public virtual int FirmaID { get; set; }

    /// <summary>
    /// Foreign key na kontaktni osoby
    /// </summary>
    [ImportDependencyAttribute(typeof(Osoba))]

    [XmlNameTag(Ident = "A_6539B206_DA49_4D35_A70E_26FC6A0B97B8")]
    public virtual int OsobaID { get; set; }

    [XmlNameTag]
    public virtual int Poradi { get; set; }

    protected string _strPoziceVeFirme;
    /// <summary>
    /// The setter runs Utils__.CheckLength against this limit of 80 before storing, so ReadFrom,
    /// SetValue, SetImportValue and CreateFromData all pass through the check.
    /// </summary>
    public const int PoziceVeFirme_MaxLength = 80;
    [XmlNameTag]
    public virtual string PoziceVeFirme { get { return _strPoziceVeFirme; } set { Utils__.CheckLength(value, "PoziceVeFirme", PoziceVeFirme_MaxLength); _strPoziceVeFirme = value; } }


    /// <summary>
    /// Each get runs a new DataSource.SelectByID on FirmaID; setting null stores 0, otherwise the
    /// given Firma's ID. Osoba below follows the same pattern.
    /// </summary>
    [XmlNameTag]
    public virtual Firma Firma
    {
      get { return DataSource.SelectByID<Firma>(FirmaID); }
      set { FirmaID = (value == null ? 0 : value.ID); }
    }

    [XmlNameTag]
    public virtual Osoba Osoba
    {
      get { return DataSource.SelectByID<Osoba>(OsobaID); }
      set { OsobaID = (value == null ? 0 : value.ID); }
    }
    /// <summary>
    /// True when all four data fields are empty; ID is left out of the test.
    /// </summary>
    protected override bool IsEmptyRaw
    {
      get
      {
        return FirmaID.IsEmpty() && OsobaID.IsEmpty() && Poradi.IsEmpty() && PoziceVeFirme.IsEmpty();
      }
    }
    /// <summary>
    /// CopyToEx copies base state first, then every column, including ID, is overwritten on the
    /// target.
    /// </summary>
    public override void CopyTo(FirmaKontaktniOsoba a)
    {
      CopyToEx(a);
      a.FirmaID = FirmaID;
      a.ID = ID;
      a.OsobaID = OsobaID;
      a.Poradi = Poradi;
      a.PoziceVeFirme = PoziceVeFirme;
    }

    public override bool Equals(FirmaKontaktniOsoba b) => EqualsDataEx(b);

    /// <summary>
    /// Returns false for null or when EqualsEx fails, then compares each column, with strings
    /// compared through EqualsNotNull; Equals delegates here.
    /// </summary>
    public override bool EqualsDataEx(FirmaKontaktniOsoba b)
    {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;
      if (FirmaID != b.FirmaID) return false;
      if (ID != b.ID) return false;
      if (OsobaID != b.OsobaID) return false;
      if (Poradi != b.Poradi) return false;
      if (!PoziceVeFirme.EqualsNotNull(b.PoziceVeFirme)) return false;
      return true;
    }
    public static ME.DataGridEx.GridFormatter GridFormat { get { ME.DataGridEx.GridFormatter a = new ME.DataGridEx.GridFormatter();
   return a;} }

    /// <summary>
    /// Returns a text reason while the object is not empty, and null otherwise.
    /// </summary>
    public string SerializationNeededReason
    {
      get
      {
        if (!IsEmpty) return "FirmaKontaktniOsoba: !IsEmpty";
        return null;
      }
    }
#region "ADAPTERS"

    public FirmaKontaktniOsoba(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
    {
    }

    /// <summary>
    /// The services call takes OsobaID, FirmaID, PoziceVeFirme and Poradi in that order, which
    /// differs from the column order, and ID is not passed.
    /// </summary>
    public I_FirmaKontaktniOsoba_Data SaveToData()
    {
      I_FirmaKontaktniOsoba_Data a = DataSource.CF.Cms.VisitorStatusServices.NewFirmaKontaktniOsoba(
        OsobaID.NullifyZero(), 
        FirmaID.NullifyZero(), 
        PoziceVeFirme.NullifyEmpty(), 
        Poradi.NullifyZero());
      return a;
    }
    /// <summary>
    /// Returns null for a null src; otherwise missing numbers become 0, so a null Poradi gives 0.
    /// ID is not taken from src and stays at its default.
    /// </summary>
    public static FirmaKontaktniOsoba CreateFromData(I_FirmaKontaktniOsoba_Data src, ME.EShop.Common.IDataManager dataSource)
    {
      if (src == null) return null;
      else 
      {
        FirmaKontaktniOsoba a = new FirmaKontaktniOsoba(dataSource)
        {
          OsobaID = src.OsobaID.GetValueOrDefault(),
          FirmaID = src.FirmaID.GetValueOrDefault(),
          PoziceVeFirme = src.PoziceVeFirme,
          Poradi = src.Poradi.GetValueOrDefault()
        };
        
        return a;
      }
    }

#endregion
  }//class

  // END
} //namespace
