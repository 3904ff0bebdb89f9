namespace ME.EShop.DataEx
{
  using System;
  using System.Collections.Generic;
  using System.Text;

  using System.Diagnostics;
  using System.Data.SqlClient;

  using FentaNex.Text;
  using FentaNex.Data.Sql;
  using FentaNex.Sys;
  using FentaNex.Sys.Globalization;

  using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
  using Alvivel.Interfaces.Cms;

  /// <summary>
  /// Manages the data of the object <see cref='CKRezervaceCestujici'/> in the database table CKRezervaceCestujici
  /// </summary>
  public class CKRezervaceCestujici
    : BaseDataObjectEx<CKRezervaceCestujici>
  {
    /// <summary>
    /// The value of DBTableName table name.
    /// </summary>
    public const string TABLE_NAME = "CKRezervaceCestujici";

    /// <summary>
    /// Table columns delimited by ';': "CKRezervaceID", "ExternalSourceIdent", "ID", "OsobaID", "PojisteniDo", "PojisteniOd", "PojisteniTyp", "TypPojisteniID"
    /// </summary>
    public const string SqlToTextBuilderHeader = "CKRezervaceID;ExternalSourceIdent;ID;OsobaID;PojisteniDo;PojisteniOd;PojisteniTyp;TypPojisteniID";

    /// <summary>
    /// Column 'ExternalSourceIdent' max. length is 50
    /// </summary>
    public const int ExternalSourceIdent_MaxLength = 50;

    /// <summary>
    /// Column 'PojisteniTyp' max. length is 20
    /// </summary>
    public const int PojisteniTyp_MaxLength = 20;


    /// <summary>
    /// Table name for this EShop entity is 'CKRezervaceCestujici'.
    /// </summary>
    public override string DBTableName => TABLE_NAME;

    /// <summary>
    /// Reads a database table row and fills the data back to this instance of the object.
    /// </summary>
    /// <param name="rd"></param>
    public override void ReadFrom(SqlDataReader rd)
    {
      // Every column is overwritten on each read, and ReadFromFinish is called only after all of
      // them are set, so it always sees a fully loaded row.
      CKRezervaceID      = rd.GetInt32(@"CKRezervaceID");
      ExternalSourceIdent= rd.GetString(@"ExternalSourceIdent");
      ID                 = rd.GetInt32(@"ID");
      OsobaID            = rd.GetInt32(@"OsobaID");
      PojisteniDo        = rd.GetDateTime(@"PojisteniDo");
      PojisteniOd        = rd.GetDateTime(@"PojisteniOd");
      PojisteniTyp       = rd.GetString(@"PojisteniTyp");
      TypPojisteniID     = rd.GetInt32(@"TypPojisteniID");

      ReadFromFinish();
    }

    /// <summary>
    /// Sets a value of the object property of the given name. For example if invoked with the string 'Id' then this method will set the value of the property Id.
    /// </summary>
    /// <param name="strName">Name of the data column (original name from the database table.</param>
    /// <param name="objValue">A value to be assigned to the column.</param>
    public override void SetValue(string strName, object objValue)
    {
      // Names that match no column fall through without an error, so a misspelt column name leaves
      // the object unchanged.
      switch (strName)
      {
      case "CKRezervaceID"           : CKRezervaceID        = objValue.ToIntOrDefault();  break;
      case "ExternalSourceIdent"     : ExternalSourceIdent  = objValue as string;          break;
      case "ID"                      : ID                   = objValue.ToIntOrDefault();  break;
      case "OsobaID"                 : OsobaID              = objValue.ToIntOrDefault();  break;
      // Values taken from objects are parsed with en-US rules, while SetImportValue parses the
      // same columns with cs-CZ rules. The two paths are not interchangeable for text dates.
      case "PojisteniDo"             : PojisteniDo          = objValue.ToDateTimeOrDefault(Culture.enUS);  break;
      case "PojisteniOd"             : PojisteniOd          = objValue.ToDateTimeOrDefault(Culture.enUS);  break;
      case "PojisteniTyp"            : PojisteniTyp         = objValue as string;          break;
      case "TypPojisteniID"          : TypPojisteniID       = objValue.ToIntOrDefault();  break;
      }
    }

    /// <summary>
    /// Adds this object data to a given dictionary.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
      // Zero foreign keys are written as null, so an unassigned reservation, person or insurance
      // type is stored as a database NULL and not as ID 0.
      dict["CKRezervaceID"]       = CKRezervaceID.NullifyZero();
      dict["ExternalSourceIdent"] = ExternalSourceIdent;
      dict["OsobaID"]             = OsobaID.NullifyZero();
      // The dates are written as they are. An unset date stays DateTime.MinValue here and is not
      // turned into null the way SaveToData does it.
      dict["PojisteniDo"]         = PojisteniDo;
      dict["PojisteniOd"]         = PojisteniOd;
      dict["PojisteniTyp"]        = PojisteniTyp;
      dict["TypPojisteniID"]      = TypPojisteniID.NullifyZero();

      // ID is written only on request, so an insert can leave the key to the database while an
      // update still carries it.
      if (bSaveID)
      dict["ID"] = ID;
    }

    /// <summary>
    /// Appends the data of a given data row to a given TextBuilder. Primarily tuned for high speed similar to System.Reflection.Emit code.
    /// </summary>
    /// <param name="rd">A target data row.</param>
    /// <param name="sb">A given target <see cref="TextBuilder"/> to append the data to.</param>
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
      // The call order must match the column order in SqlToTextBuilderHeader. Changing one without
      // the other shifts every exported value under the wrong heading.
      Utils.AddInt      ( rd["CKRezervaceID"],       sb);
      Utils.AddString   ( rd["ExternalSourceIdent"], sb);
      Utils.AddInt      ( rd["ID"],                  sb);
      Utils.AddInt      ( rd["OsobaID"],             sb);
      Utils.AddDateTime ( rd["PojisteniDo"],         sb);
      Utils.AddDateTime ( rd["PojisteniOd"],         sb);
      Utils.AddString   ( rd["PojisteniTyp"],        sb);
      Utils.AddInt      ( rd["TypPojisteniID"],      sb);
    }

    /// <summary>
    /// Sets an import value of the given name. For example if invoked with the string 'Id' then this method will set the value of the property Id.
    /// </summary>
    /// <param name="strName">Name of the data column (original name from the database table.</param>
    /// <param name="strValue">A import value to be assigned to the column.</param>
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
      case "CKRezervaceID"           : CKRezervaceID        = strValue.ToIntOrDefault();                            break;
      case "ExternalSourceIdent"     : ExternalSourceIdent  = Utils.ToStringFromExport(strValue);                   break;
      case "ID"                      : ID                   = strValue.ToIntOrDefault();                            break;
      case "OsobaID"                 : OsobaID              = strValue.ToIntOrDefault();                            break;
      // Imported dates are parsed with cs-CZ rules, which differ from the en-US rules used in
      // SetValue.
      case "PojisteniDo"             : PojisteniDo          = strValue.ToDateTimeOrDefault(Culture.csCZ);           break;
      case "PojisteniOd"             : PojisteniOd          = strValue.ToDateTimeOrDefault(Culture.csCZ);           break;
      case "PojisteniTyp"            : PojisteniTyp         = Utils.ToStringFromExport(strValue);                   break;
      case "TypPojisteniID"          : TypPojisteniID       = strValue.ToIntOrDefault();                            break;
      }
    }

    /// <summary>
    /// Gets array of members names exposed as Data Security by this class.
    /// </summary>
    public override string[] DataMemberNames => DATA_MEMBER_NAMES;

    /// <summary>
    /// Column CKRezervaceID
    /// </summary>
    public virtual int CKRezervaceID { get; set; }

    /// <summary>
    /// Column ExternalSourceIdent
    /// </summary>
    public virtual string ExternalSourceIdent
    {
      get => _strExternalSourceIdent;
      set
      {
        // The length check runs before the field is assigned, so a value longer than
        // ExternalSourceIdent_MaxLength (50) never reaches the field.
        Utils__.CheckLength(value, @"ExternalSourceIdent", ExternalSourceIdent_MaxLength);
        _strExternalSourceIdent = value;
      }
    }
    protected string _strExternalSourceIdent;

    /// <summary>
    /// Column OsobaID
    /// </summary>
    public virtual int OsobaID { get; set; }

    /// <summary>
    /// Column PojisteniDo
    /// </summary>
    public virtual DateTime PojisteniDo { get; set; }

    /// <summary>
    /// Column PojisteniOd
    /// </summary>
    public virtual DateTime PojisteniOd { get; set; }

    /// <summary>
    /// Column PojisteniTyp
    /// </summary>
    public virtual string PojisteniTyp
    {
      get => _strPojisteniTyp;
      set
      {
        // Same rule for PojisteniTyp, with a limit of 20 characters.
        Utils__.CheckLength(value, @"PojisteniTyp", PojisteniTyp_MaxLength);
        _strPojisteniTyp = value;
      }
    }
    protected string _strPojisteniTyp;

    /// <summary>
    /// Column TypPojisteniID
    /// </summary>
    public virtual int TypPojisteniID { get; set; }

    /// <summary>
    /// Gets or sets a <see cref='CKRezervace'/> instance assigned to CKRezervaceID
    /// </summary>
    public virtual CKRezervace CKRezervace
    {
      // Each read goes back to DataSource. A loop that touches this property repeatedly repeats
      // the lookup, so keep the result in a local variable.
      get => DataSource.SelectByID<CKRezervace>(CKRezervaceID);
      // Assigning null clears the key to 0, which SaveToDict then stores as NULL.
      set => CKRezervaceID = value?.ID ?? 0;
    }

    /// <summary>
    /// Gets or sets a <see cref='Osoba'/> instance assigned to OsobaID
    /// </summary>
    public virtual Osoba Osoba
    {
      get => DataSource.SelectByID<Osoba>(OsobaID);
      set => OsobaID = value?.ID ?? 0;
    }

    /// <summary>
    /// Gets or sets a <see cref='CKTypPojisteni'/> instance assigned to TypPojisteniID
    /// </summary>
    public virtual CKTypPojisteni TypPojisteni
    {
      get => DataSource.SelectByID<CKTypPojisteni>(TypPojisteniID);
      set => TypPojisteniID = value?.ID ?? 0;
    }


    /// <summary>
    /// Determines if all columns of this object are empty.
    /// </summary>
    protected override bool IsEmptyRaw => CKRezervaceID.IsEmpty() && ExternalSourceIdent.IsEmpty() && OsobaID.IsEmpty() && PojisteniDo.IsEmpty() && PojisteniOd.IsEmpty() && PojisteniTyp.IsEmpty() && TypPojisteniID.IsEmpty();

    /// <summary>
    /// Copies all column values from this instance to a target given instance.
    /// </summary>
    /// <param name="a">Target instance</param>
    public override void CopyTo(CKRezervaceCestujici a)
    {
      // The base-class state is copied first, and the column values are assigned after it.
      CopyToEx(a);
      a.CKRezervaceID      = CKRezervaceID;
      a.ExternalSourceIdent= ExternalSourceIdent;
      a.ID                 = ID;
      a.OsobaID            = OsobaID;
      a.PojisteniDo        = PojisteniDo;
      a.PojisteniOd        = PojisteniOd;
      a.PojisteniTyp       = PojisteniTyp;
      a.TypPojisteniID     = TypPojisteniID;
    }

    /// <summary>
    /// Checks if another CKRezervaceCestujici instance has exactly the same data as this instance. 
    /// </summary>
    /// <param name="b">Instance to be tested.</param>
    /// <returns>Returns false if the data inside of the tested isntance does not match the data of this instance.</returns>
    public override bool Equals(CKRezervaceCestujici b) => EqualsDataEx(b);

    /// <summary>
    /// Checks if another CKRezervaceCestujici instance has exactly the same data as this instance. 
    /// </summary>
    /// <param name="b">Instance to be tested.</param>
    /// <returns>Returns false if the data inside of the tested isntance does not match the data of this instance.</returns>
    public override bool EqualsDataEx(CKRezervaceCestujici b)
    {
      if (b == null) return false;
      // Base-class equality is checked before any column is compared.
      if (!EqualsEx(b)) return false;

      if (CKRezervaceID != b.CKRezervaceID) return false;
      if (!ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent)) return false;
      if (ID != b.ID) return false;
      if (OsobaID != b.OsobaID) return false;
      if (PojisteniDo != b.PojisteniDo) return false;
      if (PojisteniOd != b.PojisteniOd) return false;
      if (!PojisteniTyp.EqualsNotNull(b.PojisteniTyp)) return false;
      if (TypPojisteniID != b.TypPojisteniID) return false;

      return true;
    }

    /// <summary>
    /// The person getters below all return null (DatumNarozeni returns DateTime.MinValue) when no
    /// person is assigned, so the grid shows blank cells instead of looking up ID 0. Each call
    /// queries Osoba again.
    /// </summary>
    public string Jmeno {
      get {
        if (OsobaID != 0)
        {
          return Osoba.Jmeno;
        }
        else
        {
          return null;
        }
      }
    }

    public string Prijmeni {
      get {
        if (OsobaID != 0)
        {
          return Osoba.Prijmeni;
        }
        else
        {
          return null;
        }
      }
    }

    public string CelaIdentifikace {
      get {
        if (OsobaID != 0)
        {
          return Osoba.CelaIdentifikace;
        }
        else
        {
          return null;
        }
      }
    }

    public string PrijmeniAJmeno {
      get {
        if (OsobaID != 0)
        {
          return Osoba.PrijmeniAJmeno;
        }
        else
        {
          return null;
        }
      }
    }

    public string CelaAdresa {
      get {
        if (OsobaID != 0)
        {
          return Osoba.CelaAdresa;
        }
        else
        {
          return null;
        }
      }
    }

    public string UliceACP {
      get {
        if (OsobaID != 0)
        {
          return Osoba.UliceACP;
        }
        else
        {
          return null;
        }
      }
    }

    public string Obec {
      get {
        if (OsobaID != 0)
        {
          return Osoba.Obec;
        }
        else
        {
          return null;
        }
      }
    }

    public string PSC {
      get {
        if (OsobaID != 0)
        {
          return Osoba.PSC;
        }
        else
        {
          return null;
        }
      }
    }

    public string CisloCestovnihoDokladu {
      get {
        if (OsobaID != 0)
        {
          return Osoba.CisloCestovnihoDokladu;
        }
        else
        {
          return null;
        }
      }
    }

    public DateTime DatumNarozeni {
      get {
        if (OsobaID != 0)
        {
          return Osoba.DatumNarozeni;
        }
        else
        {
          return DateTime.MinValue;
        }
      }
    }

    /// <summary>
    /// Retrieves the full address of the assigned person.
    /// </summary>
    public string Bydliste {
      // Same value as CelaAdresa, kept under a second name.
      get {
        if (OsobaID != 0)
        {
          return Osoba.CelaAdresa;
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Only an assigned insurance type that is flagged ExportovatProPojistovnu counts. An ID whose
    /// record cannot be loaded gives false.
    /// </summary>
    public bool MaPojisteniProExport {
      get {
        if (TypPojisteniID == 0) return false;

        var pojisteni = TypPojisteni;
        if (pojisteni != null && pojisteni.ExportovatProPojistovnu)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Fills this DataGridView component with array data.
    /// </summary>
    /// <param name="dataGrid">DataGridView component.</param>
    public static void FillDataGridView(DataGridEx.DataGridView dataGrid, CKRezervaceCestujici[] arrData)
    {
      // Columns must be declared between EnterDesignMode and FinishDesignMode, before any row is
      // added. The order of the values in AddRow below must follow this column order.
      dataGrid.EnterDesignMode();
      dataGrid.AddTextColumn("Příjmení", 120);
      dataGrid.AddTextColumn("Jméno", 120);
      dataGrid.AddTextColumn("Ulice a č.p.", 120);
      dataGrid.AddTextColumn("Obec", 120);
      dataGrid.AddTextColumn("PSČ", 80);
      dataGrid.AddDateTimeColumn("Narozen", 80);

      // The hidden last column carries the object itself, so a selected row can be mapped back to
      // its traveller.
      dataGrid.AddObjectColumn(typeof(CKRezervaceCestujici));
      dataGrid.FinishDesignMode();

      foreach (CKRezervaceCestujici o in arrData)
      {
        dataGrid.AddRow(new object[] {
                              o.Prijmeni,
                              o.Jmeno,
                              o.UliceACP,
                              o.Obec,
                              o.PSC,
                              o.DatumNarozeni,
                              o
                            });
      }
    }

    /// <summary>
    /// .Net formatting component of row data in a Grid like component same as <see cref="FillDataGridView">FillDataGridView</see> method.
    /// </summary>
    public static DataGridEx.GridFormatter GridFormat {
      get {
        // The property names here must match the public getters above. Column widths differ
        // slightly from those used in FillDataGridView.
        var formatter = new DataGridEx.GridFormatter();
        formatter.AddColumnFormatter(@"Prijmeni",       "Příjmení",       typeof(System.Windows.Forms.DataGridTextBoxColumn), 120);
        formatter.AddColumnFormatter(@"Jmeno",          "Jméno",          typeof(System.Windows.Forms.DataGridTextBoxColumn), 120);
        formatter.AddColumnFormatter(@"UliceACP",       "Ulice a č.p.",   typeof(System.Windows.Forms.DataGridTextBoxColumn), 110);
        formatter.AddColumnFormatter(@"Obec",           "Obec",           typeof(System.Windows.Forms.DataGridTextBoxColumn), 110);
        formatter.AddColumnFormatter(@"PSC",            "PSČ",            typeof(System.Windows.Forms.DataGridTextBoxColumn), 80);
        formatter.AddColumnFormatter(@"DatumNarozeni",  "Narozen",        typeof(System.Windows.Forms.DataGridTextBoxColumn), 70);
        return formatter;
      }
    }

    /// <summary>
    /// Retrieves a reason why it saveEx is needed. If null then this object should not be saveEx at all.
    /// </summary>
    public string SerializationNeededReason {
      get {
        if (SerializationNeeded) return "Is not empty";
        return null;
      }
    }

    /// <summary>
    /// Determines whether this object holds any data and should be saved.
    /// </summary>
    public bool SerializationNeeded {
      // This looks at the same columns as IsEmptyRaw, but it tests ID fields against 0, dates
      // against MinValue and strings against null, so an empty string still counts as data.
      get {
        if (CKRezervaceID              != 0) { return true; }
        if (OsobaID                    != 0) { return true; }
        if (PojisteniOd                != DateTime.MinValue) { return true; }
        if (PojisteniDo                != DateTime.MinValue) { return true; }
        if (PojisteniTyp               != null) { return true; }
        if (ExternalSourceIdent        != null) { return true; }
        if (TypPojisteniID             != 0) { return true; }
        return false;
      }
    }

    public CKRezervaceCestujici(ME.EShop.Common.IDataManager dataSource) : base(dataSource) { }

    public override void Delete()
    {
      // Delete calls DeleteRaw to remove this row only.
      var osoba = Osoba;
      Debug.WriteLine($@"Deleting {GetType().Name} of ID {ID}");
      DataSource.DeleteRaw(this);
    }

    #region Construction / Deconstruction
    public I_CKRezervaceCestujici_Data SaveToData()
    {
      // Argument order is positional and must match the NewCKRezervaceCestujici signature. Zeros,
      // MinValue dates and empty strings are sent as null.
      I_CKRezervaceCestujici_Data result = DataSource.CF.Cms.VisitorStatusServices.NewCKRezervaceCestujici(
          CKRezervaceID.NullifyZero()
        , OsobaID.NullifyZero()
        , PojisteniOd.NullifyZero()
        , PojisteniDo.NullifyZero()
        , PojisteniTyp.NullifyEmpty()
        , ExternalSourceIdent.NullifyEmpty()
        , TypPojisteniID.NullifyZero()
        );

      return result;
    }

    public static CKRezervaceCestujici CreateFromData(I_CKRezervaceCestujici_Data src, ME.EShop.Common.IDataManager dataSource)
    {
      if (src == null)
      {
        return null;
      }

      // Nulls in the data object become 0 or DateTime.MinValue, which reverses the nullify step in
      // SaveToData. ID is not carried over, so the result has no key.
      var result = new CKRezervaceCestujici(dataSource)
      {
        CKRezervaceID      = src.CKRezervaceID.GetValueOrDefault(),
        OsobaID            = src.OsobaID.GetValueOrDefault(),
        PojisteniOd        = src.PojisteniOd.GetValueOrDefault(),
        PojisteniDo        = src.PojisteniDo.GetValueOrDefault(),
        PojisteniTyp       = src.PojisteniTyp,
        ExternalSourceIdent= src.ExternalSourceIdent,
        TypPojisteniID     = src.TypPojisteniID.GetValueOrDefault(),
      };

      return result;
    }
    #endregion

    /// <summary>
    /// Array of table column names.
    /// </summary>
    public static string[] DATA_MEMBER_NAMES = new string[]
      {
        "CKRezervaceID",
        "ExternalSourceIdent",
        "ID",
        "OsobaID",
        "PojisteniDo",
        "PojisteniOd",
        "PojisteniTyp",
        "TypPojisteniID"
      };
  }
}
