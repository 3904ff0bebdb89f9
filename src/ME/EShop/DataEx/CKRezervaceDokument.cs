namespace ME.EShop.DataEx
{
  using System;
  using System.Collections.Generic;

  using System.Data.SqlClient;

  using FentaNex.Text;
  using FentaNex.Data.Sql;
  using FentaNex.Sys;
  using FentaNex.Sys.Globalization;

  using System.Linq;

  using System.Windows.Forms;
  using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

  /// <summary>
  /// Manages the data of the object <see cref='CKRezervaceDokument'/> in the database table CKRezervaceDokumenty
  /// </summary>
  public class CKRezervaceDokument
    : BaseDataObjectEx<CKRezervaceDokument>
  {
    /// <summary>
    /// The value of DBTableName table name.
    /// </summary>
    public const string TABLE_NAME = "CKRezervaceDokumenty";

    /// <summary>
    /// Table columns delimited by ';': "CKRezervaceID", "DatumVystaveni", "ID", "TypDokumentuID", "VystavilUserID"
    /// </summary>
    public const string SqlToTextBuilderHeader = "CKRezervaceID;DatumVystaveni;ID;TypDokumentuID;VystavilUserID";


    /// <summary>
    /// Table name for this EShop entity is 'CKRezervaceDokumenty'.
    /// </summary>
    public override string DBTableName => TABLE_NAME;

    /// <summary>
    /// Reads a database table row and fills the data back to this instance of the object.
    /// </summary>
    /// <param name="rd"></param>
    public override void ReadFrom(SqlDataReader rd)
    {
      // All columns are read first, and ReadFromFinish runs only after the last one is set.
      CKRezervaceID      = rd.GetInt32(@"CKRezervaceID");
      DatumVystaveni     = rd.GetDateTime(@"DatumVystaveni");
      ID                 = rd.GetInt32(@"ID");
      TypDokumentuID     = rd.GetInt32(@"TypDokumentuID");
      VystavilUserID     = rd.GetInt32(@"VystavilUserID");

      ReadFromFinish();
    }

    /// <summary>
    /// Sets a value of the object property of the given name. For example if invoked with the string 'Id' then this method will set the value of the property Id.
    /// </summary>
    /// <param name="strName">Name of the data column (original name from the database table.</param>
    /// <param name="objValue">A value to be assigned to the column.</param>
    public override void SetValue(string strName, object objValue)
    {
      // An unknown column name is ignored silently.
      switch (strName)
      {
      case "CKRezervaceID"           : CKRezervaceID        = objValue.ToIntOrDefault();  break;
      // Parsed with en-US rules here. SetImportValue parses the same field with cs-CZ rules.
      case "DatumVystaveni"          : DatumVystaveni       = objValue.ToDateTimeOrDefault(Culture.enUS);  break;
      case "ID"                      : ID                   = objValue.ToIntOrDefault();  break;
      case "TypDokumentuID"          : TypDokumentuID       = objValue.ToIntOrDefault();  break;
      case "VystavilUserID"          : VystavilUserID       = objValue.ToIntOrDefault();  break;
      }
    }

    /// <summary>
    /// Adds this object data to a given dictionary.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
      // Zero keys are stored as NULL. DatumVystaveni is written as it is, even when it is still
      // DateTime.MinValue.
      dict["CKRezervaceID"]       = CKRezervaceID.NullifyZero();
      dict["DatumVystaveni"]      = DatumVystaveni;
      dict["TypDokumentuID"]      = TypDokumentuID.NullifyZero();
      dict["VystavilUserID"]      = VystavilUserID.NullifyZero();

      // ID is included only when the caller asks for it, so an insert can leave it to the
      // database.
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
      // The order of these calls must follow SqlToTextBuilderHeader column for column.
      Utils.AddInt      ( rd["CKRezervaceID"],  sb);
      Utils.AddDateTime ( rd["DatumVystaveni"], sb);
      Utils.AddInt      ( rd["ID"],             sb);
      Utils.AddInt      ( rd["TypDokumentuID"], sb);
      Utils.AddInt      ( rd["VystavilUserID"], sb);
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
      // Import dates use cs-CZ rules.
      case "DatumVystaveni"          : DatumVystaveni       = strValue.ToDateTimeOrDefault(Culture.csCZ);           break;
      case "ID"                      : ID                   = strValue.ToIntOrDefault();                            break;
      case "TypDokumentuID"          : TypDokumentuID       = strValue.ToIntOrDefault();                            break;
      case "VystavilUserID"          : VystavilUserID       = strValue.ToIntOrDefault();                            break;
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
    /// Column DatumVystaveni
    /// </summary>
    public virtual DateTime DatumVystaveni { get; set; }

    /// <summary>
    /// Column TypDokumentuID
    /// </summary>
    public virtual int TypDokumentuID { get; set; }

    /// <summary>
    /// Column VystavilUserID
    /// </summary>
    public virtual int VystavilUserID { get; set; }

    /// <summary>
    /// Gets or sets a <see cref='CKRezervace'/> instance assigned to CKRezervaceID
    /// </summary>
    public virtual CKRezervace CKRezervace
    {
      // Each read queries DataSource. Setting null stores 0.
      get => DataSource.SelectByID<CKRezervace>(CKRezervaceID);
      set => CKRezervaceID = value?.ID ?? 0;
    }

    /// <summary>
    /// Gets or sets a <see cref='CKRezervaceDokumentTyp'/> instance assigned to TypDokumentuID
    /// </summary>
    public virtual CKRezervaceDokumentTyp TypDokumentu
    {
      get => DataSource.SelectByID<CKRezervaceDokumentTyp>(TypDokumentuID);
      set => TypDokumentuID = value?.ID ?? 0;
    }

    /// <summary>
    /// Gets or sets a <see cref='User'/> instance assigned to VystavilUserID
    /// </summary>
    public virtual User VystavilUser
    {
      get => DataSource.SelectByID<User>(VystavilUserID);
      set => VystavilUserID = value?.ID ?? 0;
    }


    /// <summary>
    /// Determines if all columns of this object are empty.
    /// </summary>
    protected override bool IsEmptyRaw => CKRezervaceID.IsEmpty() && DatumVystaveni.IsEmpty() && TypDokumentuID.IsEmpty() && VystavilUserID.IsEmpty();

    /// <summary>
    /// Copies all column values from this instance to a target given instance.
    /// </summary>
    /// <param name="a">Target instance</param>
    public override void CopyTo(CKRezervaceDokument a)
    {
      CopyToEx(a);
      a.CKRezervaceID      = CKRezervaceID;
      a.DatumVystaveni     = DatumVystaveni;
      a.ID                 = ID;
      a.TypDokumentuID     = TypDokumentuID;
      a.VystavilUserID     = VystavilUserID;
    }

    /// <summary>
    /// Checks if another CKRezervaceDokument instance has exactly the same data as this instance. 
    /// </summary>
    /// <param name="b">Instance to be tested.</param>
    /// <returns>Returns false if the data inside of the tested isntance does not match the data of this instance.</returns>
    public override bool Equals(CKRezervaceDokument b) => EqualsDataEx(b);

    /// <summary>
    /// Checks if another CKRezervaceDokument instance has exactly the same data as this instance. 
    /// </summary>
    /// <param name="b">Instance to be tested.</param>
    /// <returns>Returns false if the data inside of the tested isntance does not match the data of this instance.</returns>
    public override bool EqualsDataEx(CKRezervaceDokument b)
    {
      if (b == null) return false;
      // The base state is compared first, and then every column including ID.
      if (!EqualsEx(b)) return false;

      if (CKRezervaceID != b.CKRezervaceID) return false;
      if (DatumVystaveni != b.DatumVystaveni) return false;
      if (ID != b.ID) return false;
      if (TypDokumentuID != b.TypDokumentuID) return false;
      if (VystavilUserID != b.VystavilUserID) return false;

      return true;
    }

    /// <summary>
    /// Retrieves a reason why it saveEx is needed. If null then this object should not be saveEx at all.
    /// </summary>
    public string SerializationNeededReason
    {
      get
      {
        // Whether the object needs saving depends only on the base IsEmpty check, unlike
        // CKRezervaceCestujici, which lists its columns one by one.
        if (!IsEmpty) return "CKRezervaceDokument: !IsEmpty";
        return null;
      }
    }

    /// <summary>
    /// Constructor for class CKRezervaceDokument.
    /// </summary>
    /// <param name="dataSource">A data source to be associated with the instance.</param>
    public CKRezervaceDokument(ME.EShop.Common.IDataManager dataSource) : base(dataSource) { }

    /// <summary>
    /// Fills a given datagrid with the dokument specific data.
    /// </summary>
    /// <param name="arrDokumenty">Array of dokumenty</param>
    /// <param name="dataGrid">Target DataGridEx control</param>
    public static void FillDataGrid(CKRezervaceDokument[] arrDokumenty, DataGridEx.DataGridView dataGrid)
    {
      // Row values must follow the declared column order, and the hidden object column comes last.
      dataGrid.EnterDesignMode();
      dataGrid.AddDateTimeColumn("Vystaveno", 90, false);
      dataGrid.AddTextColumn("Dokument", 150, false, true);
      dataGrid.AddTextColumn("Schválil", 150, false, true);

      dataGrid.AddObjectColumn(typeof(CKRezervaceDokument));
      dataGrid.FinishDesignMode();

      // Every row loads its document type and issuing user from DataSource, so a missing type or
      // user makes the dereference throw.
      foreach (CKRezervaceDokument o in arrDokumenty)
        dataGrid.AddRow(new object[] {
                            o.DatumVystaveni,
                            o.TypDokumentu.Nazev,
                            o.VystavilUser.AccountName,
                            o
                          });
    }

    #region Construction
    /// <summary>
    /// Converts the class instance to the <see cref="I_CKRezervaceDokument_Data">message data object</see>.
    /// </summary>
    /// <returns>Assembled data object.</returns>
    public I_CKRezervaceDokument_Data SaveToData()
    {
      // Arguments are positional, in the order reservation, type, user, date. Zeros and MinValue
      // are sent as null.
      var result = DataSource.CF.Cms.VisitorStatusServices.NewCKRezervaceDokument(
          CKRezervaceID.NullifyZero()
        , TypDokumentuID.NullifyZero()
        , VystavilUserID.NullifyZero()
        , DatumVystaveni.NullifyZero()
        );

      return result;
    }

    /// <summary>
    /// Converts the instance of the type <see cref="I_CKRezervaceDokument_Data">Message data object</see> to a class instance.
    /// </summary>
    /// <param name="src">Source data object</param>
    /// <returns>Assembled instance.</returns>
    public static CKRezervaceDokument CreateFromData(I_CKRezervaceDokument_Data src, ME.EShop.Common.IDataManager dataSource)
    {
      if (src == null)
      {
        return null;
      }

      // Nulls become 0 or DateTime.MinValue. ID is not set, so the result has no key.
      var result = new CKRezervaceDokument(dataSource)
      {
        CKRezervaceID      = src.CKRezervaceID.GetValueOrDefault(),
        TypDokumentuID     = src.TypDokumentuID.GetValueOrDefault(),
        VystavilUserID     = src.VystavilUserID.GetValueOrDefault(),
        DatumVystaveni     = src.DatumVystaveni.GetValueOrDefault(),
      };

      return result;
    }

    /// <summary>
    /// Converts a collection of the type CKRezervaceDokument to a collection of I_CKRezervaceDokument_Data.
    /// </summary>
    /// <param name="arrSrc">Source.</param>
    /// <returns>Target.</returns>
    public static List<I_CKRezervaceDokument_Data> SaveToList(IEnumerable<CKRezervaceDokument> arrSrc)
    {
      // A null source gives null and not an empty list. A null element inside the collection would
      // throw when SaveToData is called on it.
      if (arrSrc == null)
      {
        return null;
      }

      var result = new List<I_CKRezervaceDokument_Data>();
      foreach (var src in arrSrc)
      {
        I_CKRezervaceDokument_Data dst = src.SaveToData();
        result.Add(dst);
      }
      return result;
    }

    /// <summary>
    /// Converts a collection of the type I_CKRezervaceDokument_Data to a collection of the CKRezervaceDokument, and adds it to a parent.
    /// </summary>
    /// <param name="arrSrc">Source.</param>
    /// <returns>Target.</returns>
    public static List<CKRezervaceDokument> CreateListFrom(IEnumerable<I_CKRezervaceDokument_Data> arrSrc, ME.EShop.Common.IDataManager dataSource)
    {
      if (arrSrc == null)
      {
        return null;
      }

      var result = new List<CKRezervaceDokument>();
      foreach (var src in arrSrc)
      {
        // A null element gives a null entry in the result instead of being skipped, so the list
        // keeps the same length as the source.
        var dst = CreateFromData(src, dataSource);
        result.Add(dst);
      }
      return result;
    }
    #endregion

    /// <summary>
    /// Array of table column names.
    /// </summary>
    public static string[] DATA_MEMBER_NAMES = new string[]
      {
        "CKRezervaceID",
        "DatumVystaveni",
        "ID",
        "TypDokumentuID",
        "VystavilUserID"
      };
  }
}
