/*
 * Maps rows of two lookup tables, order item types and delivery methods, onto data objects that
 * read from an SqlDataReader, take values by column name, write into a dictionary and copy and
 * compare themselves. In the item-type class the stored Enum string is the name of an ETyp member:
 * Typ turns it back into the enum, and Nazev, the category flags and GetByTyp all work through
 * that link. The category lists are built at each access by matching prefixes of member names. The
 * delivery-method class holds an optional link to a ModuleNamed record and reaches its child
 * orders through the data source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;

using ME.EShop.Common;
using ME.Ut;


namespace ME.EShop.DataEx
{
  #region ObjednavkaExTypPolozky

  /// <summary>
  /// Row of the item-type table, whose Enum column stores the name of an ETyp member, so renaming a
  /// member stops existing rows from matching it in Typ and GetByTyp.
  /// </summary>
  public class ObjednavkaExTypPolozky : BaseDataObjectEx<ObjednavkaExTypPolozky>
  {
    public const string TABLE_NAME = "ObjednavkyExTypyPolozek";

    /// <summary>
    /// The name prefixes CKUbytování, CKStrava, CKPříplatek and CKDoprava define the groups
    /// GetTypyByName finds, so a new member's prefix decides its category.
    /// </summary>
    public enum ETyp
    {
      CKUbytováníCelýApartmán,
      CKUbytováníLůžko,
      CKUbytováníPřistýlka,
      CKUbytováníPřistýlkaDítě7_14Let,
      CKUbytováníPřistýlkaDětská,
      CKUbytováníDítěDo7LetS1Dospělým,
      CKUbytováníDítě7_14LetS1Dospělým,
      CKUbytováníPříplatekZa1_1,
      CKUbytováníDítěDo3LetBezNárokůNaSlužby,
      CKUbytováníSlevaZaNociNavic,
      CKUbytováníPříplatekZaNociNavic,
      CKUbytováníPokojSeSnídaní,
      CKUbytováníDoplatekDoPlnéPenze,
      CKUbytováníCenaZa3Osobu,
      CKStravaSnídaně,
      CKStravaVečeře,
      CKStravaPolopenze,
      CKStravaSnídaněDítěDo12Let,
      CKStravaVečeřeDítěDo12Let,
      CKStravaPolopenzeDítěDo12Let,
      CKStravaOběd,
      CKStravaAllInclusive,
      CKPříplatekPojištěníA,
      CKPříplatekPojištěníD,
      CKPříplatek,
      CKPobytováTaxaDospělý,
      CKPobytováTaxaDítěDo12Let,
      CKPobytováTaxaDítě12_18Let,
      CKDopravaAutobus,
      CKDopravaSvoz,
      Sleva,
      CKNothing,
      FileAttachment,
      CopyCentrum,
      CopyCentrumNeodeslaná,
      CopyCentrumProjekt,
      Other
    }

    public override string DBTableName => TABLE_NAME;

    /// <summary>
    /// Fills every column first and only then calls ReadFromFinish, so that step sees a fully
    /// loaded object.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd)
    {
      Enum = rd.GetString("Enum");
      ID = rd.GetInt32("ID");

      ReadFromFinish();
    }

    /// <summary>
    /// Names other than the two listed are ignored; a non-string value for Enum becomes null
    /// through the as cast.
    /// </summary>
    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      {
        case "Enum": Enum = objValue as String; break;
        case "ID": ID = objValue.ToIntOrDefault(); break;
      }
    }

    public static string[] DATA_MEMBER_NAMES = { "Enum", "ID" };
    public override String[] DataMemberNames => DATA_MEMBER_NAMES;

    /// <summary>
    /// ID is written only when bSaveID is set, so the same dictionary can serve records whose ID is
    /// not to be set by the caller.
    /// </summary>
    public override void SaveToDict(IDictionary<string, Object> dict, bool bSaveID)
    {
      dict["Enum"] = Enum;
      if (bSaveID) dict["ID"] = ID;
    }

    /// <summary>
    /// The column order here must match the order of the Add calls in SqlToTextBuilder.
    /// </summary>
    public const string SqlToTextBuilderHeader = "Enum;ID";

    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddString(rd["Enum"], sb);
      Utils.AddInt(rd["ID"], sb);
    }

    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "Enum": Enum = strValue.ToStringFromExport(); break;
        case "ID": ID = strValue.ToIntOrDefault(); break;
      }
    }

    protected string _strEnum;
    public const int Enum_MaxLength = 50;
    /// <summary>
    /// The setter checks the length against Enum_MaxLength before storing, so an ETyp member name
    /// over 50 characters could not be saved.
    /// </summary>
    public virtual string Enum
    {
      get { return _strEnum; }
      set
      {
        Utils__.CheckLength(value, "Enum", Enum_MaxLength);
        _strEnum = value;
      }
    }

    /// <summary>
    /// An ID of zero or less means no stored row, so no query runs and an empty array is returned.
    /// </summary>
    public virtual ObjednavkaExPolozka[] Kids_ObjednavkyExPolozky
    { get { return ID > 0 ? DataSource.SelectWhereArray<ObjednavkaExPolozka, int>("TypPolozkyID", ID, a => a.TypPolozkyID) : new ObjednavkaExPolozka[0]; } }
    public virtual CKSezonaCenovaPolozka[] Kids_CKSezonyCenovePolozky
    { get { return ID > 0 ? DataSource.SelectWhereArray<CKSezonaCenovaPolozka, int>("TypID", ID, a => a.TypID) : new CKSezonaCenovaPolozka[0]; } }
    protected override bool IsEmptyRaw => Enum.IsEmpty();

    /// <summary>
    /// Copies the base data through CopyToEx before the own fields, ID included.
    /// </summary>
    public override void CopyTo(ObjednavkaExTypPolozky a)
    {
      CopyToEx(a);
      a.Enum = Enum;
      a.ID = ID;
    }
    public override bool Equals(ObjednavkaExTypPolozky b) => EqualsDataEx(b);
    /// <summary>
    /// Checks the base part through EqualsEx before comparing Enum and ID, and returns false on the
    /// first difference.
    /// </summary>
    public override bool EqualsDataEx(ObjednavkaExTypPolozky b)
    {
      if (b == null) return false;
      else if (!EqualsEx(b)) return false;
      else if (!Enum.EqualsNotNull(b.Enum)) return false;
      else if (!(ID == b.ID)) return false;
      else return true;
    }

    /// <summary>
    /// Each flag tests Typ against one prefix group; an Enum that names no member gives the
    /// out-of-range value from Typ and so every flag is false.
    /// </summary>
    public bool JeCKUbytovani => JeVTypech(Typ, TypyCKUbytovani);
    public bool JeCKStrava => JeVTypech(Typ, TypyCKStrava);
    public bool JeCKDoprava => JeVTypech(Typ, TypyCKDoprava);
    public bool JeCKPriplatek => JeVTypech(Typ, TypyCKPriplatek);

    private static bool JeVTypech(ObjednavkaExTypPolozky.ETyp typ, ObjednavkaExTypPolozky.ETyp[] arrTypy)
    {
      foreach (ETyp e in arrTypy)
        if (e == typ) return true;
      return false;
    }

    /// <summary>
    /// Concatenates the four groups in the order lodging, meals, surcharges, transport; the
    /// CKPobytováTaxa members match none of these prefixes and are left out, giving 27 of the
    /// members.
    /// </summary>
    public static ObjednavkaExTypPolozky.ETyp[] TypyCK
    {
      get
      {
        ArrayList a = new ArrayList();
        a.AddRange(TypyCKUbytovani);
        a.AddRange(TypyCKStrava);
        a.AddRange(TypyCKPriplatek);
        a.AddRange(TypyCKDoprava);
        return a.ToArray(typeof(ObjednavkaExTypPolozky.ETyp)) as ObjednavkaExTypPolozky.ETyp[];
      }
    }
    public static ObjednavkaExTypPolozky.ETyp[] TypyCKUbytovani => GetTypyByName("CKUbytování");
    public static ObjednavkaExTypPolozky.ETyp[] TypyCKStrava => GetTypyByName("CKStrava");
    public static ObjednavkaExTypPolozky.ETyp[] TypyCKPriplatek => GetTypyByName("CKPříplatek");
    public static ObjednavkaExTypPolozky.ETyp[] TypyCKDoprava => GetTypyByName("CKDoprava");
    /// <summary>
    /// Selects each member whose name starts with strName; for example "CKPříplatek" yields
    /// CKPříplatekPojištěníA, CKPříplatekPojištěníD and CKPříplatek, and "CKDoprava" yields the two
    /// transport members.
    /// </summary>
    private static ObjednavkaExTypPolozky.ETyp[] GetTypyByName(String strName)
    {
      ArrayList a = new ArrayList();
      foreach (ETyp t in Obj.GetEnumFields(typeof(ETyp)))
        if (t.ToString().StartsWith(strName))
          a.Add(t);
      return a.ToArray(typeof(ObjednavkaExTypPolozky.ETyp)) as ObjednavkaExTypPolozky.ETyp[];
    }

    /// <summary>
    /// Display text for the current Typ. Members without a case, such as CKNothing, the CopyCentrum
    /// members and Other, as well as an Enum that matches no member, reach the default branch and
    /// throw.
    /// </summary>
    public String Nazev
    {
      get
      {
        switch (Typ)
        {
          case ETyp.CKUbytováníCelýApartmán: return "Ubytování - celý apartmán";
          case ETyp.CKUbytováníLůžko: return "Ubytování - lůžko";
          case ETyp.CKUbytováníPřistýlka: return "Ubytování - přistýlka";
          case ETyp.CKUbytováníPřistýlkaDítě7_14Let: return "Ubytování - přistýlka dítě 7-14 let";
          case ETyp.CKUbytováníDítěDo7LetS1Dospělým: return "Ubytování - dítě do 7 let s 1 dospělým";
          case ETyp.CKUbytováníDítě7_14LetS1Dospělým: return "Ubytování - dítě 7-14 let s 1 dospělým";
          case ETyp.CKStravaSnídaně: return "Strava - snídaně";
          case ETyp.CKStravaVečeře: return "Strava - večeře";
          case ETyp.CKStravaPolopenze: return "Strava - polopenze";
          case ETyp.CKStravaSnídaněDítěDo12Let: return "Strava - snídaně dítě do 12 let";
          case ETyp.CKStravaVečeřeDítěDo12Let: return "Strava - večeře dítě do 12 let";
          case ETyp.CKStravaPolopenzeDítěDo12Let: return "Strava - polopenze dítě do 12 let";
          case ETyp.CKPříplatekPojištěníA: return "Pojištění A";
          case ETyp.CKPříplatekPojištěníD: return "Pojištění D";
          case ETyp.CKUbytováníDítěDo3LetBezNárokůNaSlužby: return "Ubytování - dítě do 3 let bez nároků na služby";
          case ETyp.CKUbytováníSlevaZaNociNavic: return "Ubytování - sleva za noci navíc";
          case ETyp.CKUbytováníPříplatekZaNociNavic: return "Ubytování - příplatek za noci navíc";
          case ETyp.CKUbytováníPokojSeSnídaní: return "Ubytování - pokoj se snídaní";
          case ETyp.CKDopravaAutobus: return "Doprava - autobus";
          case ETyp.CKPobytováTaxaDospělý: return "Pobytová taxa - dospělý";
          case ETyp.CKPobytováTaxaDítěDo12Let: return "Pobytová taxa - dítě do 12 let";
          case ETyp.CKPobytováTaxaDítě12_18Let: return "Pobytová taxa - dítě 12-18 let";
          case ETyp.CKStravaOběd: return "Strava - oběd";
          case ETyp.CKStravaAllInclusive: return "Strava - all inclusive";
          case ETyp.CKUbytováníPřistýlkaDětská: return "Ubytování - dětská přistýlka";
          case ETyp.CKUbytováníPříplatekZa1_1: return "Ubytování - příplatek za 1/1";
          case ETyp.CKUbytováníDoplatekDoPlnéPenze: return "Ubytování - doplatek do plné penze";
          case ETyp.CKUbytováníCenaZa3Osobu: return "Ubytování - cena za 3. osobu";
          case ETyp.CKDopravaSvoz: return "Doprava - svoz";
          case ETyp.CKPříplatek: return "Příplatek";
          case ETyp.Sleva: return "Sleva";

          case ETyp.FileAttachment: return "Soubor jako příloha";

          default: throw new Exception("Nedefinovaný typ položky: " + Typ.ToString());
        }
      }
    }

    /// <summary>
    /// Compares each member's name with Enum; when none matches, the cast of -1 gives a value
    /// outside the declared members.
    /// </summary>
    public ETyp Typ
    {
      get
      {
        foreach (ETyp e in Obj.GetEnumFields(typeof(ETyp)))
        {
          string s = e.ToString();
          if (s == Enum) return e;
        }
        return (ETyp)(-1);
      }
    }

    /// <summary>
    /// Looks up the row by its member name and returns the first match; when none exists, a new
    /// object with that Enum is created, passed to UpdateSmart and returned, so repeated calls for
    /// a missing type depend on that step storing the row.
    /// </summary>
    public static ObjednavkaExTypPolozky GetByTyp(ETyp typ, IDataManager dataSource)
    {
      string strEnum = typ.ToString();
      ObjednavkaExTypPolozky[] arr = dataSource.SelectWhereArray<ObjednavkaExTypPolozky, string>("Enum", strEnum, a => a.Enum);
      if (arr.Length > 0) return arr[0];
      else
      {
        ObjednavkaExTypPolozky p = new ObjednavkaExTypPolozky(dataSource);
        p.Enum = typ.ToString();
        p.UpdateSmart();
        return p;
      }
    }
    /// <summary>
    /// Keeps the order of arrTypy and may create rows through GetByTyp for types not yet present.
    /// </summary>
    public static ObjednavkaExTypPolozky[] GetByTypy(ETyp[] arrTypy, IDataManager dataSource)
    {
      ArrayList a = new ArrayList();
      foreach (ETyp t in arrTypy)
        a.Add(GetByTyp(t, dataSource));
      return a.ToArray(typeof(ObjednavkaExTypPolozky)) as ObjednavkaExTypPolozky[];
    }

    public override string NazevDoComba => Nazev;

    /// <summary>
    /// Builds a new formatter on each access; its only column shows the computed Nazev text, 150
    /// wide.
    /// </summary>
    public static ME.DataGridEx.GridFormatter GridFormat
    {
      get
      {
        ME.DataGridEx.GridFormatter f = new ME.DataGridEx.GridFormatter();
        f.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
        return f;
      }
    }

    public ObjednavkaExTypPolozky(IDataManager dataSource)
      : base(dataSource)
    { }
  }
  #endregion

  #region ObjednavkaExZpusobDodani

  public class ObjednavkaExZpusobDodani : BaseDataObjectEx<ObjednavkaExZpusobDodani>
  {
    public const string TABLE_NAME = "ObjednavkyExZpusobyDodani";

    public override string DBTableName => TABLE_NAME;

    /// <summary>
    /// Same order as the other class: all four columns are read before ReadFromFinish runs.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd)
    {
      ID = rd.GetInt32("ID");
      ModuleNamedID = rd.GetInt32("ModuleNamedID");
      Nazev = rd.GetString("Nazev");
      Poradi = rd.GetInt32("Poradi");

      ReadFromFinish();
    }

    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      {
        case "ID": ID = objValue.ToIntOrDefault(); break;
        case "ModuleNamedID": ModuleNamedID = objValue.ToIntOrDefault(); break;
        case "Nazev": Nazev = objValue as String; break;
        case "Poradi": Poradi = objValue.ToIntOrDefault(); break;
      }
    }

    public static string[] DATA_MEMBER_NAMES = { "ID", "ModuleNamedID", "Nazev", "Poradi" };
    public override String[] DataMemberNames => DATA_MEMBER_NAMES;

    /// <summary>
    /// ModuleNamedID goes through NullifyZero, unlike the other fields, matching the ModuleNamed
    /// setter that stores 0 when no module is given.
    /// </summary>
    public override void SaveToDict(IDictionary<string, Object> dict, bool bSaveID)
    {
      dict["ModuleNamedID"] = ModuleNamedID.NullifyZero();
      dict["Nazev"] = Nazev;
      dict["Poradi"] = Poradi;
      if (bSaveID) dict["ID"] = ID;
    }

    /// <summary>
    /// The order ID, ModuleNamedID, Nazev, Poradi must match the Add calls in SqlToTextBuilder.
    /// </summary>
    public const string SqlToTextBuilderHeader = "ID;ModuleNamedID;Nazev;Poradi";

    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      Utils.AddInt(rd["ID"], sb);
      Utils.AddInt(rd["ModuleNamedID"], sb);
      Utils.AddString(rd["Nazev"], sb);
      Utils.AddInt(rd["Poradi"], sb);
    }

    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "ID": ID = strValue.ToIntOrDefault(); break;
        case "ModuleNamedID": ModuleNamedID = strValue.ToIntOrDefault(); break;
        case "Nazev": Nazev = strValue.ToStringFromExport(); break;
        case "Poradi": Poradi = strValue.ToIntOrDefault(); break;
      }
    }

    public virtual int ModuleNamedID { get; set; }

    protected string _strNazev;
    public const int Nazev_MaxLength = 250;
    /// <summary>
    /// Values longer than Nazev_MaxLength (250) are checked by CheckLength before being stored.
    /// </summary>
    public virtual string Nazev
    {
      get { return _strNazev; }
      set
      {
        Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
        _strNazev = value;
      }
    }
    public virtual int Poradi { get; set; }

    /// <summary>
    /// Each get runs a new SelectByID with the current ModuleNamedID; setting null stores 0 through
    /// the null-conditional fallback.
    /// </summary>
    public virtual ModuleNamed ModuleNamed
    {
      get { return DataSource.SelectByID<ModuleNamed>(ModuleNamedID); }
      set { ModuleNamedID = value?.ID ?? 0; }
    }

    /// <summary>
    /// Orders linked through ZpusobDodaniID; records with no positive ID return an empty array
    /// without querying.
    /// </summary>
    public virtual ObjednavkaEx[] Kids_ObjednavkyEx
    { get { return ID > 0 ? DataSource.SelectWhereArray<ObjednavkaEx, int>("ZpusobDodaniID", ID, a => a.ZpusobDodaniID) : new ObjednavkaEx[0]; } }
    /// <summary>
    /// ID is left out, so an object counts as empty when its module link, name and order are all
    /// empty, whatever its ID.
    /// </summary>
    protected override bool IsEmptyRaw => ModuleNamedID.IsEmpty() && Nazev.IsEmpty() && Poradi.IsEmpty();

    public override void CopyTo(ObjednavkaExZpusobDodani a)
    {
      CopyToEx(a);
      a.ID = ID;
      a.ModuleNamedID = ModuleNamedID;
      a.Nazev = Nazev;
      a.Poradi = Poradi;
    }
    public override bool Equals(ObjednavkaExZpusobDodani b) => EqualsDataEx(b);
    /// <summary>
    /// Base data first through EqualsEx, then ID, module link, name and order, stopping at the
    /// first mismatch.
    /// </summary>
    public override bool EqualsDataEx(ObjednavkaExZpusobDodani b)
    {
      if (b == null) return false;
      else if (!EqualsEx(b)) return false;
      else if (!(ID == b.ID)) return false;
      else if (!(ModuleNamedID == b.ModuleNamedID)) return false;
      else if (!Nazev.EqualsNotNull(b.Nazev)) return false;
      else if (!(Poradi == b.Poradi)) return false;
      else return true;
    }

    /// <summary>
    /// Builds a new formatter on each access, with the name column 150 wide and the order column 80
    /// wide.
    /// </summary>
    public static ME.DataGridEx.GridFormatter GridFormat
    {
      get
      {
        ME.DataGridEx.GridFormatter f = new ME.DataGridEx.GridFormatter();
        f.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
        f.AddColumnFormatter("Poradi", "Pořadí", typeof(DataGridTextBoxColumn), 80);
        return f;
      }
    }

    public ObjednavkaExZpusobDodani(IDataManager dataSource)
      : base(dataSource)
    { }
  }
  #endregion
}
