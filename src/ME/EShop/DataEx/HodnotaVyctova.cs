/*
 * Maps one row of the HodnotyVyctove table to an object and gives typed, language-aware access to
 * the value it holds for a property (Vlastnost). Row data enters through ReadFrom, SetValue or
 * SetImportValue and leaves through SaveToDict or SqlToTextBuilder, all working on the same eleven
 * column names, while the text header and DATA_MEMBER_NAMES keep one fixed column order. Hodnota
 * and HodnotaLang pick HodnotaText, HodnotaInt, HodnotaDec or HodnotaDateTime by the linked
 * property's type, and the comparison value used by SortNumeric follows a similar type switch.
 * Link and child properties query DataSource by ID on each access, and Delete uses them to refuse
 * removal while other rows still refer to this value.
 */
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using System;
using System.Linq;
using ME.EShop.Common;
using FentaNex.Text;
using System.Data.SqlClient;
using FentaNex.IO;
using System.Collections.Generic;
using ME.Ut;

namespace ME.EShop.DataEx
{
  /// <summary>
  /// The debugger shows DebugValue for each instance: the text value, or the type's full name when
  /// the text is blank.
  /// </summary>
  [System.Diagnostics.DebuggerDisplay("{DebugValue}")] 
  public class HodnotaVyctova : BaseDataObjectEx<HodnotaVyctova>, IComboMasterLang<HodnotaVyctova>, IHasDeleteSmart, IHodnotaCommon, IHodnotaVyctovaLangSpecData
  {
    #region DBTableName

    /// <summary>
    /// Name of the mapped table, handed to the base class through DBTableName.
    /// </summary>
    public const string TABLE_NAME = "HodnotyVyctove";

    public override string DBTableName
    {
      get { return TABLE_NAME; }
    }

    #endregion

    #region ReadFrom(...)

    /// <summary>
    /// Reads every column by name from the reader's current row and only then calls ReadFromFinish,
    /// so that step runs with all eleven fields already set.
    /// </summary>
    public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
    {
      HodnotaCssColor = rd.GetString("HodnotaCssColor");
      HodnotaDateTime = rd.GetDateTime("HodnotaDateTime");
      HodnotaDec = rd.GetDecimal("HodnotaDec");
      HodnotaImageID = rd.GetInt32("HodnotaImageID");
      HodnotaInt = rd.GetInt32("HodnotaInt");
      HodnotaText = rd.GetString("HodnotaText");
      ID = rd.GetInt32("ID");
      NoDefaultLanguageVersion = rd.GetBool("NoDefaultLanguageVersion");
      Popis = rd.GetString("Popis");
      Poradi = rd.GetInt32("Poradi");
      VlastnostID = rd.GetInt32("VlastnostID");
      ReadFromFinish();
    }

    #endregion

    #region SetValue

    /// <summary>
    /// Assigns one field from an untyped value by column name; names not listed are ignored without
    /// error. Dates and decimals go through the OrDefault helpers with Culture.enUS, whereas
    /// SetImportValue passes Culture.csCZ for the same columns.
    /// </summary>
    public override void SetValue(string strName, object objValue)
    {
      switch (strName)
      {
        case "HodnotaCssColor":
          // The as cast yields null for any non-string value, such as a number, instead of
          // converting it.
          HodnotaCssColor = objValue as string;
          break;
        case "HodnotaDateTime":
          HodnotaDateTime = objValue.ToDateTimeOrDefault(Culture.enUS);
          break;
        case "HodnotaDec":
          HodnotaDec = objValue.ToDecimalOrDefault(Culture.enUS);
          break;
        case "HodnotaImageID":
          HodnotaImageID = objValue.ToIntOrDefault(0);
          break;
        case "HodnotaInt":
          HodnotaInt = objValue.ToIntOrDefault(0);
          break;
        case "HodnotaText":
          HodnotaText = objValue as string;
          break;
        case "ID":
          ID = objValue.ToIntOrDefault(0);
          break;
        case "NoDefaultLanguageVersion":
          NoDefaultLanguageVersion = objValue.ToBoolOrDefault(false);
          break;
        case "Popis":
          Popis = objValue as string;
          break;
        case "Poradi":
          Poradi = objValue.ToIntOrDefault(0);
          break;
        case "VlastnostID":
          VlastnostID = objValue.ToIntOrDefault(0);
          break;
        default:
          break;
      }
    }

    #endregion

    #region SaveToDict(...)

    /// <summary>
    /// Writes every column except ID into dict, and ID only when bSaveID is true. The two ID-like
    /// columns HodnotaImageID and VlastnostID pass through NullifyZero(true), unlike the plain
    /// numbers HodnotaInt and Poradi.
    /// </summary>
    public override void SaveToDict(System.Collections.Generic.IDictionary<string, object> dict, bool bSaveID)
    {
      dict["HodnotaCssColor"] = HodnotaCssColor;
      dict["HodnotaDateTime"] = HodnotaDateTime;
      dict["HodnotaDec"] = HodnotaDec;
      dict["HodnotaImageID"] = HodnotaImageID.NullifyZero(true);
      dict["HodnotaInt"] = HodnotaInt;
      dict["HodnotaText"] = HodnotaText;
      dict["NoDefaultLanguageVersion"] = NoDefaultLanguageVersion;
      dict["Popis"] = Popis;
      dict["Poradi"] = Poradi;
      dict["VlastnostID"] = VlastnostID.NullifyZero(true);
      if (bSaveID) dict["ID"] = ID;
    }

    #endregion

    #region SqlToTextBuilderHeader

    /// <summary>
    /// Semicolon-separated header in exactly the order SqlToTextBuilder writes its fields; adding
    /// or moving a column means changing both together.
    /// </summary>
    public const string SqlToTextBuilderHeader = "HodnotaCssColor;HodnotaDateTime;HodnotaDec;HodnotaImageID;HodnotaInt;HodnotaText;ID;NoDefaultLanguageVersion;Popis;Poradi;VlastnostID";

    #endregion

    #region SqlToTextBuilder(...)

    /// <summary>
    /// Streams the reader's current row straight into the text builder, one Utils.Add call per
    /// column, without creating an object; the order must stay in step with SqlToTextBuilderHeader.
    /// </summary>
    public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, FentaNex.Text.TextBuilder sb)
    {
      Utils.AddString(rd["HodnotaCssColor"], sb);
      Utils.AddDateTime(rd["HodnotaDateTime"], sb);
      Utils.AddDecimal(rd["HodnotaDec"], sb);
      Utils.AddInt(rd["HodnotaImageID"], sb);
      Utils.AddInt(rd["HodnotaInt"], sb);
      Utils.AddString(rd["HodnotaText"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddBool(rd["NoDefaultLanguageVersion"], sb);
      Utils.AddString(rd["Popis"], sb);
      Utils.AddInt(rd["Poradi"], sb);
      Utils.AddInt(rd["VlastnostID"], sb);
    }

    #endregion

    #region SetImportValue

    /// <summary>
    /// Counterpart of SetValue for exported text: string columns pass through
    /// Utils.ToStringFromExport, dates and decimals are parsed with Culture.csCZ, and unknown names
    /// are ignored.
    /// </summary>
    public override void SetImportValue(string strName, string strValue)
    {
      switch (strName)
      {
        case "HodnotaCssColor":
          HodnotaCssColor = Utils.ToStringFromExport(strValue);
          break;
        case "HodnotaDateTime":
          HodnotaDateTime = strValue.ToDateTimeOrDefault(Culture.csCZ);
          break;
        case "HodnotaDec":
          HodnotaDec = strValue.ToDecimalOrDefault(Culture.csCZ);
          break;
        case "HodnotaImageID":
          HodnotaImageID = strValue.ToIntOrDefault(0);
          break;
        case "HodnotaInt":
          HodnotaInt = strValue.ToIntOrDefault(0);
          break;
        case "HodnotaText":
          HodnotaText = Utils.ToStringFromExport(strValue);
          break;
        case "ID":
          ID = strValue.ToIntOrDefault(0);
          break;
        case "NoDefaultLanguageVersion":
          NoDefaultLanguageVersion = strValue.ToBoolOrDefault(false);
          break;
        case "Popis":
          Popis = Utils.ToStringFromExport(strValue);
          break;
        case "Poradi":
          Poradi = strValue.ToIntOrDefault(0);
          break;
        case "VlastnostID":
          VlastnostID = strValue.ToIntOrDefault(0);
          break;
        default:
          break;
      }
    }

    #endregion

    #region DataMemberNames

    /// <summary>
    /// Same eleven names in the same order as the header string; DataMemberNames hands out this
    /// shared array itself, not a copy.
    /// </summary>
    public static string[] DATA_MEMBER_NAMES = new string[] { "HodnotaCssColor", "HodnotaDateTime", "HodnotaDec", "HodnotaImageID", "HodnotaInt", "HodnotaText", "ID", "NoDefaultLanguageVersion", "Popis", "Poradi", "VlastnostID" };

    public override string[] DataMemberNames
    {
      get { return DATA_MEMBER_NAMES; }
    }

    #endregion

    /// <summary>
    /// Backing field so the setter can run the length check before storing.
    /// </summary>
    protected string _strHodnotaCssColor;

    #region Property : HodnotaCssColor : string

    /// <summary>
    /// Limit passed to the length check in the setter.
    /// </summary>
    public const int HodnotaCssColor_MaxLength = 10;

    public virtual string HodnotaCssColor
    {
      get { return _strHodnotaCssColor; }
      set
      {
        // The check runs before the assignment, so the field is written only after CheckLength
        // returns.
        Utils__.CheckLength(value, "HodnotaCssColor", HodnotaCssColor_MaxLength);
        _strHodnotaCssColor = value;
      }
    }

    #endregion

    #region Property : HodnotaDateTime : DateTime

    public virtual DateTime HodnotaDateTime { get; set; }

    #endregion

    #region Property : HodnotaDec : decimal

    public virtual decimal HodnotaDec { get; set; }

    #endregion

    #region Property : HodnotaImageID : int

    /// <summary>
    /// Raw ID of the linked image; the HodnotaImage setter writes 0 for null, and GetObrazekAnoNe
    /// treats only values above 0 as having an image.
    /// </summary>
    public virtual int HodnotaImageID { get; set; }

    #endregion

    #region Property : HodnotaInt : int

    public virtual int HodnotaInt { get; set; }

    #endregion

    protected string _strHodnotaText;

    #region Property : HodnotaText : string

    public const int HodnotaText_MaxLength = 255;

    public virtual string HodnotaText
    {
      get { return _strHodnotaText; }
      set
      {
        // Same check as for HodnotaCssColor, here with a limit of 255 characters.
        Utils__.CheckLength(value, "HodnotaText", HodnotaText_MaxLength);
        _strHodnotaText = value;
      }
    }

    #endregion

    #region Property : NoDefaultLanguageVersion : bool

    public virtual bool NoDefaultLanguageVersion { get; set; }

    #endregion

    #region Property : Popis : string

    public virtual string Popis { get; set; }

    #endregion

    #region Property : Poradi : int

    public virtual int Poradi { get; set; }

    #endregion

    #region Property : VlastnostID : int

    /// <summary>
    /// ID of the owning property; Hodnota, HodnotaLang and GetPorovnavaciHodnota all read the type
    /// through the Vlastnost link built on it.
    /// </summary>
    public virtual int VlastnostID { get; set; }

    #endregion

    #region Property (Link) : Entita_HodnotaImage : ImageOriginal

    public virtual ImageOriginal HodnotaImage
    {
      // Looked up through DataSource on every read; this object keeps no reference to the image.
      get { return DataSource.SelectByID<ImageOriginal>(HodnotaImageID); }
      // Assigning null stores 0; otherwise only the object's ID is kept.
      set { HodnotaImageID = (value == null ? 0 : value.ID); }
    }

    #endregion

    #region Property (Link) : Entita_Vlastnost : Vlastnost

    public virtual Vlastnost Vlastnost
    {
      // Each read is a new DataSource lookup, and the type switches below read this property more
      // than once per call.
      get { return DataSource.SelectByID<Vlastnost>(VlastnostID); }
      set { VlastnostID = (value == null ? 0 : value.ID); }
    }

    #endregion

    #region Property (Kids) : Entity_HodnotyVyctoveLangSpecs : HodnotaVyctovaLangSpec[]

    public virtual HodnotaVyctovaLangSpec[] Kids_HodnotyVyctoveLangSpecs
    {
      // Translation rows of this value. For an unsaved object (ID 0 or less) returns an empty
      // array without querying; otherwise selects rows whose HodnotaVyctovaID equals ID.
      get { return (ID > 0 ? DataSource.SelectWhereArray<HodnotaVyctovaLangSpec, int>("HodnotaVyctovaID", ID, a => a.HodnotaVyctovaID) : new HodnotaVyctovaLangSpec[] { }); }
    }

    #endregion

    #region Property (Kids) : Entity_Vlastnosti1_Hodnota : Vlastnost1_Hodnota[]

    public virtual Vlastnost1_Hodnota[] Kids_Vlastnosti1_Hodnota
    {
      // Product-type link rows; Delete refuses while any exist and GetTypyProduktu collects their
      // types.
      get { return (ID > 0 ? DataSource.SelectWhereArray<Vlastnost1_Hodnota, int>("HodnotaVyctovaID", ID, a => a.HodnotaVyctovaID) : new Vlastnost1_Hodnota[] { }); }
    }

    #endregion

    #region Property (Kids) : Entity_Vlastnosti2_Hodnota : Vlastnost2_Hodnota[]

    public virtual Vlastnost2_Hodnota[] Kids_Vlastnosti2_Hodnota
    {
      get { return (ID > 0 ? DataSource.SelectWhereArray<Vlastnost2_Hodnota, int>("HodnotaVyctovaID", ID, a => a.HodnotaVyctovaID) : new Vlastnost2_Hodnota[] { }); }
    }

    #endregion

    #region Property (Kids) : Entity_VlastnostHodnotaUsed : VlastnostHodnotaUsed[]

    public virtual VlastnostHodnotaUsed[] Kids_VlastnostHodnotaUsed
    {
      get { return (ID > 0 ? DataSource.SelectWhereArray<VlastnostHodnotaUsed, int>("HodnotaVyctovaID", ID, a => a.HodnotaVyctovaID) : new VlastnostHodnotaUsed[] { }); }
    }

    #endregion

    #region Property (Kids) : Entita_VerzeProduktu_HodnotaVyctova1 : VerzeProduktu[]

    public virtual VerzeProduktu[] Kids_VerzeProduktu_HodnotaVyctova1
    {
      // Versions holding this value in their first slot; the properties for slots 2 to 5 below run
      // the same query on HodnotaVyctova2ID to HodnotaVyctova5ID.
      get { return (ID > 0 ? DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaVyctova1ID", ID, a => a.HodnotaVyctova1ID) : new VerzeProduktu[] { }); }
    }

    #endregion

    #region Property (Kids) : Entita_VerzeProduktu_HodnotaVyctova2 : VerzeProduktu[]

    public virtual VerzeProduktu[] Kids_VerzeProduktu_HodnotaVyctova2
    {
      get { return (ID > 0 ? DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaVyctova2ID", ID, a => a.HodnotaVyctova2ID) : new VerzeProduktu[] { }); }
    }

    #endregion

    #region Property (Kids) : Entita_VerzeProduktu_HodnotaVyctova3 : VerzeProduktu[]

    public virtual VerzeProduktu[] Kids_VerzeProduktu_HodnotaVyctova3
    {
      get { return (ID > 0 ? DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaVyctova3ID", ID, a => a.HodnotaVyctova3ID) : new VerzeProduktu[] { }); }
    }

    #endregion

    #region Property (Kids) : Entita_VerzeProduktu_HodnotaVyctova4 : VerzeProduktu[]

    public virtual VerzeProduktu[] Kids_VerzeProduktu_HodnotaVyctova4
    {
      get { return (ID > 0 ? DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaVyctova4ID", ID, a => a.HodnotaVyctova4ID) : new VerzeProduktu[] { }); }
    }

    #endregion

    #region Property (Kids) : Entity_VerzeProduktuParametr : VerzeProduktuParametr[]

    public virtual VerzeProduktuParametr[] Kids_VerzeProduktuParametr
    {
      // Version parameter rows referring to this value; any one of them blocks Delete.
      get { return (ID > 0 ? DataSource.SelectWhereArray<VerzeProduktuParametr, int>("HodnotaVyctovaID", ID, a => a.HodnotaVyctovaID) : new VerzeProduktuParametr[] { }); }
    }

    #endregion

    #region Property (Kids) : Entita_VerzeProduktu_HodnotaVyctova5 : VerzeProduktu[]

    public virtual VerzeProduktu[] Kids_VerzeProduktu_HodnotaVyctova5
    {
      get { return (ID > 0 ? DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaVyctova5ID", ID, a => a.HodnotaVyctova5ID) : new VerzeProduktu[] { }); }
    }

    #endregion

    #region Property : IsEmptyRaw : bool

    protected override bool IsEmptyRaw
    {
      get
      {
        // True when every data column holds its empty value; ID is not tested, so a saved row
        // whose columns are all at default still counts as empty.
        return HodnotaCssColor.IsEmpty() &&
      HodnotaDateTime.IsEmpty() &&
      HodnotaDec.IsEmpty() &&
      HodnotaImageID.IsEmpty() &&
      HodnotaInt.IsEmpty() &&
      HodnotaText.IsEmpty() &&
      NoDefaultLanguageVersion.IsEmpty() &&
      Popis.IsEmpty() &&
      Poradi.IsEmpty() &&
      VlastnostID.IsEmpty();
      }
    }

    #endregion

    #region CopyTo(...)

    public override void CopyTo(HodnotaVyctova a)
    {
      // The base-class copy runs first, then all eleven columns including ID are overwritten on
      // the target, so links are carried over as IDs only.
      CopyToEx(a);
      a.HodnotaCssColor = HodnotaCssColor;
      a.HodnotaDateTime = HodnotaDateTime;
      a.HodnotaDec = HodnotaDec;
      a.HodnotaImageID = HodnotaImageID;
      a.HodnotaInt = HodnotaInt;
      a.HodnotaText = HodnotaText;
      a.ID = ID;
      a.NoDefaultLanguageVersion = NoDefaultLanguageVersion;
      a.Popis = Popis;
      a.Poradi = Poradi;
      a.VlastnostID = VlastnostID;
    }

    #endregion

    #region Equals(HodnotaVyctova)

    /// <summary>
    /// Row equality is delegated entirely to EqualsDataEx.
    /// </summary>
    public override bool Equals(HodnotaVyctova b)
    {
      return EqualsDataEx(b);
    }

    #endregion

    #region EqualsDataEx(...)

    public override bool EqualsDataEx(HodnotaVyctova b)
    {
      // A null b gives false before any field is read; otherwise EqualsEx and every column
      // including ID must match, with strings compared through EqualsNotNull.
      return
        b != null &&
        EqualsEx(b) &&
        HodnotaCssColor.EqualsNotNull(b.HodnotaCssColor) &&
        HodnotaDateTime == b.HodnotaDateTime &&
        HodnotaDec == b.HodnotaDec &&
        HodnotaImageID == b.HodnotaImageID &&
        HodnotaInt == b.HodnotaInt &&
        HodnotaText.EqualsNotNull(b.HodnotaText) &&
        ID == b.ID &&
        NoDefaultLanguageVersion == b.NoDefaultLanguageVersion &&
        Popis.EqualsNotNull(b.Popis) &&
        Poradi == b.Poradi &&
        VlastnostID == b.VlastnostID;
    }

    #endregion

    // NotDBMapped

    #region Property : HodnotaDateTimeX : x
    public DateTime? HodnotaDateTimeX
    {
      get 
      {
        return this.GetDateTimeXValue();
      }
    }
    #endregion

    #region Property : JeNenulova : bool
    public bool JeNenulova
    {
      get 
      {
        return this.GetJeNenulova();
      }
    }
    #endregion

    #region Property : HodnotaLang : object
    public object HodnotaLang
    {
      get 
      { 
        // Picks the field by the property's type: Enum and Text share the text branch, which reads
        // the current language's translation through CurrentLangSpecData rather than this row's
        // HodnotaText; numbers and dates are not translated and come from this row.
        switch (Vlastnost.Typ.Typ)
        {
          case TypVlastnosti_ETyp.typEnum:
          case TypVlastnosti_ETyp.typText: return CurrentLangSpecData.HodnotaText;
          case TypVlastnosti_ETyp.typInteger: return HodnotaInt;
          case TypVlastnosti_ETyp.typDecimal: return HodnotaDec;
          case TypVlastnosti_ETyp.typDateTime: return HodnotaDateTime;
          // Any type outside the listed cases throws, so such a value cannot be read or written
          // through this property.
          default: throw new ExceptionMessage("Neznámý typ vlastnosti: " + Vlastnost.Typ.Nazev);
        }
      }
      set 
      { 
        switch (Vlastnost.Typ.Typ)
        {
          case TypVlastnosti_ETyp.typEnum:
          // value.ToString() throws NullReferenceException for null; the text goes into the
          // current language's data, not necessarily into this row.
          case TypVlastnosti_ETyp.typText: CurrentLangSpecData.HodnotaText = value.ToString(); break;
          // Convert.ToInt32 parses a string such as "12" into 12 and turns null into 0; a
          // non-numeric string throws FormatException.
          case TypVlastnosti_ETyp.typInteger: HodnotaInt = Convert.ToInt32(value); break;
          case TypVlastnosti_ETyp.typDecimal: HodnotaDec = Convert.ToDecimal(value); break;
          // Strings are parsed as dates with en-US rules, the same culture SetValue uses.
          case TypVlastnosti_ETyp.typDateTime: HodnotaDateTime = Convert.ToDateTime(value, Culture.enUS); break;
          default: throw new ExceptionMessage("Neznámý typ vlastnosti: " + Vlastnost.Typ.Nazev);
        }
      }
    }
    #endregion

    #region Property : Hodnota : object
    public object Hodnota
    {
      get
      {
        // Same type switch as HodnotaLang, but always on this row's own HodnotaText whatever the
        // current language is.
        switch (Vlastnost.Typ.Typ)
        {
          case TypVlastnosti_ETyp.typEnum:
          case TypVlastnosti_ETyp.typText: return HodnotaText;
          case TypVlastnosti_ETyp.typInteger: return HodnotaInt;
          case TypVlastnosti_ETyp.typDecimal: return HodnotaDec;
          case TypVlastnosti_ETyp.typDateTime: return HodnotaDateTime;
          default: throw new ExceptionMessage("Neznámý typ vlastnosti: " + Vlastnost.Typ.Nazev);
        }
      }
      set
      {
        switch (Vlastnost.Typ.Typ)
        {
          case TypVlastnosti_ETyp.typEnum:
          // Text written here passes through the HodnotaText setter, so the 255-character check
          // applies.
          case TypVlastnosti_ETyp.typText: HodnotaText = value.ToString(); break;
          case TypVlastnosti_ETyp.typInteger: HodnotaInt = Convert.ToInt32(value); break;
          case TypVlastnosti_ETyp.typDecimal: HodnotaDec = Convert.ToDecimal(value); break;
          case TypVlastnosti_ETyp.typDateTime: HodnotaDateTime = Convert.ToDateTime(value, Culture.enUS); break;
          default: throw new ExceptionMessage("Neznámý typ vlastnosti: " + Vlastnost.Typ.Nazev);
        }
      }
    }
    #endregion

    #region GetHodnoty(...) : object[]
    /// <summary>
    /// Projects each element through Hodnota in array order, so every element needs a Vlastnost
    /// with a listed type or the call throws; a null array makes Select throw
    /// ArgumentNullException.
    /// </summary>
    public static object[] GetHodnoty(HodnotaVyctova[] arrVyctove)
    {
      return arrVyctove.Select(a => a.Hodnota).ToArray();
    }
    #endregion

    #region Property : Value : object
    /// <summary>
    /// Untranslated alias for Hodnota; ValueLang below is the language-aware alias through
    /// HodnotaLang.
    /// </summary>
    public virtual object Value
    {
      get { return this.Hodnota; }
      set { this.Hodnota = value; }
    }
    #endregion

    #region Property : ValueLang : object
    public virtual object ValueLang
    {
      get { return this.HodnotaLang; }
      set { this.HodnotaLang = value; }
    }
    #endregion

    #region FromInterface(..): IHodnotaVyctova
    /// <summary>
    /// Returns null for null and the very same instance for any other argument.
    /// </summary>
    public static HodnotaVyctova FromInterface(HodnotaVyctova hodnotaVyctova)
    {
      if (hodnotaVyctova == null)
        return null;
      else if (hodnotaVyctova is HodnotaVyctova)
        return hodnotaVyctova;
      else
        throw new NotImplementedException();
    }
    #endregion

    #region HodnotaVyctova(...)

    /// <summary>
    /// The data source given here serves every lookup, child query and language setting used in
    /// this class.
    /// </summary>
    public HodnotaVyctova(ME.EShop.Common.IDataManager dataSource)
      : base(dataSource)
    {
    }

    #endregion

    #region SortNumeric(HodnotaVyctova[]) : void

    /// <summary>
    /// Sorts arrHod in place with Array.Sort(keys, items): each PorovnavaciHodnota is computed once
    /// into a separate key array, then both arrays are reordered together. Example: values whose
    /// keys are 5, 2 and 9 end up in the order 2, 5, 9. A DateTime property makes the key
    /// calculation throw before any sorting happens.
    /// </summary>
    public static void SortNumeric(HodnotaVyctova[] arrHod)
    {
      Array.Sort(arrHod.Select(a => a.PorovnavaciHodnota).ToArray(), arrHod);
    }
    #endregion    
    
    #region Property : TypyProduktu : TypProduktu[]
    /// <summary>
    /// Recomputed through GetTypyProduktu on every access, with a database query for each link
    /// collection.
    /// </summary>
    public TypProduktu[] TypyProduktu
    {
      get { return GetTypyProduktu(); }
    }
    #endregion

    #region Property : Produkty : Produkt[]
    public Produkt[] Produkty
    {
      get { return GetProdukty(); }
    }
    #endregion
    
    #region Property : VerzeProduktuSingle : VerzeProduktu
    public virtual VerzeProduktu VerzeProduktuSingle
    {
      get 
      {
        // Tries the first slot, then the second; slots 3 to 5 are never consulted, and null comes
        // back when neither slot has a version.
        VerzeProduktu[] v1 = Verze1Produktu;
        if (v1.Length > 0)
          return v1[0];
        VerzeProduktu[] v2 = Verze2Produktu;
        if (v2.Length > 0)
          return v2[0];
        return null;
      }
    }
    #endregion

    #region Property : Verze1Produktu : VerzeProduktu[]
    public virtual VerzeProduktu[] Verze1Produktu
    {
      // Same query as Kids_VerzeProduktu_HodnotaVyctova1, with the guard written as ID <= 0 and
      // the same empty result for unsaved objects.
      get { return ID <= 0 ? new VerzeProduktu[] {} : DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaVyctova1ID", ID, (a) => a.HodnotaVyctova1ID); }
    }
    #endregion
        
    #region Property : Verze2Produktu : VerzeProduktu[]
    public virtual VerzeProduktu[] Verze2Produktu
    {
      get { return ID <= 0 ? new VerzeProduktu[] { } : DataSource.SelectWhereArray<VerzeProduktu, int>("HodnotaVyctova2ID", ID, (a) => a.HodnotaVyctova2ID); }
    }
    #endregion



    #region Delete()
    /// <summary>
    /// Refuses deletion while any product type links this value (Vlastnost1_Hodnota,
    /// Vlastnost2_Hodnota, VlastnostHodnotaUsed) or a product version uses it in slots 1 to 5 or a version parameter; each
    /// check throws ExceptionMessage naming the first referrer found. Only when all checks pass are
    /// the translations removed and then the row itself.
    /// </summary>
    public override void Delete()
    {
      // Every check runs before anything is removed, so a refused delete leaves the translations
      // and the row untouched.
      if (Kids_Vlastnosti1_Hodnota.Length > 0)
      {
        string msg = string.Format("Hodnotu {0} nelze smazat, je použita u typu produktu {1}",
          Hodnota.ToString(), Kids_Vlastnosti1_Hodnota[0].TypProduktu.Nazev);
        throw new ExceptionMessage(msg);
      }
      if (Kids_Vlastnosti2_Hodnota.Length > 0)
      {
        string msg = string.Format("Hodnotu {0} nelze smazat, je použita u typu produktu {1}",
          Hodnota.ToString(), Kids_Vlastnosti2_Hodnota[0].TypProduktu.Nazev);
        throw new ExceptionMessage(msg);
      }
      if (Kids_VlastnostHodnotaUsed.Length > 0)
      {
        string msg = string.Format("Hodnotu {0} nelze smazat, je použita u typu produktu {1}",
          Hodnota, Kids_VlastnostHodnotaUsed[0].TypProduktu.Nazev);
        throw new ExceptionMessage(msg);
      }
      
      // All version slots HodnotaVyctova1ID to HodnotaVyctova5ID and VerzeProduktuParametr rows
      // are checked here.
      foreach (VerzeProduktu[] arrVerze in new[] { Kids_VerzeProduktu_HodnotaVyctova1, Kids_VerzeProduktu_HodnotaVyctova2,
        Kids_VerzeProduktu_HodnotaVyctova3, Kids_VerzeProduktu_HodnotaVyctova4, Kids_VerzeProduktu_HodnotaVyctova5 })
      {
        if (arrVerze.Length > 0)
        {
          string msg = string.Format("Hodnotu {0} nelze smazat, je použita u verze produktu {1}",
            Hodnota.ToString(), arrVerze[0].NazevDoObjednavky);
          throw new ExceptionMessage(msg);
        }
      }
      if (Kids_VerzeProduktuParametr.Length > 0)
      {
        string msg = string.Format("Hodnotu {0} nelze smazat, je použita u parametru verze produktu",
          Hodnota.ToString());
        throw new ExceptionMessage(msg);
      }


      // Translations are deleted one by one before the master row, so none is left referring to a
      // removed value.
      foreach (HodnotaVyctovaLangSpec a in Kids_HodnotyVyctoveLangSpecs)
        a.Delete();
      
      base.Delete();
    }
    #endregion

    #region Property : Language : Language
    public Language Language
    {
      // Current language from DataSource.Status, the same source CurrentLangSpecData uses to
      // choose translation data.
      get { return DataSource.Status.CurrentLanguage; }
    }
    #endregion

    #region Property : DebugValue : string
    private string DebugValue
    {
      get 
      {
        return HodnotaText.IsNotEmptyTrim() ? HodnotaText : this.GetType().FullName;
      }
    }
    #endregion

    #region Property : HodnotaVyctovaID
    public int HodnotaVyctovaID
    {
      get
      {
        // The master row reports its own ID, the value that its translation rows carry in
        // HodnotaVyctovaID.
        return ID;
      }
      set
      {
        throw new NotImplementedException();
      }
    }
    #endregion

    #region Property : LanguageID
    public int LanguageID
    {
      get
      {
        // The master row stands for the default language, so it reports the default language's ID
        // from DataSource.Nastaveni rather than the current language's ID.
        return this.DataSource.Nastaveni.DefaultLanguage.ID;
      }
      set
      {
        throw new NotImplementedException();
      }
    }
    #endregion

    #region Property : MasterLangVersion
    public virtual ILangObject MasterLangVersion
    {
      get
      {
        // This row is its own master language version; SlaveLangSpec lists its translation rows.
        return this;
      }
    }
    #endregion

    #region Property : SlaveLangSpec : ILangObject[]
    public virtual ILangObject[] SlaveLangSpec
    {
      get
      {
        return this.Kids_HodnotyVyctoveLangSpecs;
      }
    }
    #endregion

    #region CreateLanguageVersionAndInsert(...)
    public virtual ILangObject CreateLanguageVersionAndInsert(Language lang, bool a)
    {
      // The bool argument is not used; a translation is always created and inserted straight away.
      return CreateLanguageVersionEx(lang);
    }

    #region CreateLanguageVersionEx(...)
    public HodnotaVyctovaLangSpec CreateLanguageVersionEx(Language lang)
    {
      // Create builds the translation for this value and language, and Insert persists it before
      // it is returned, so the caller always receives a saved row.
      HodnotaVyctovaLangSpec a = HodnotaVyctovaLangSpec.Create(this, lang);
      a.Insert();
      return a;
    }
    #endregion
    #endregion

    #region Property : CurrentLangSpecData : IHodnotaVyctovaLangSpecData
    public IHodnotaVyctovaLangSpecData CurrentLangSpecData
    {
      get
      {
        // Finds the language data for the current language through FindLangCommonData; HodnotaLang
        // reads and writes its text through this result.
        return this.FindLangCommonData<HodnotaVyctova, IHodnotaVyctovaLangSpecData>(this.DataSource.Status.CurrentLanguage);
      }
    }
    #endregion

    #region Property : PorovnavaciHodnota : decimal
    public decimal PorovnavaciHodnota
    {
      get 
      {
        return GetPorovnavaciHodnota();
      }
    }
    #endregion

    #region GetPorovnavaciHodnota() : decimal
    public decimal GetPorovnavaciHodnota()
    {
      // Switches on the type's Nazev string, unlike Hodnota, which switches on the Typ enum:
      // "Enum" compares by GetJoinedIntValue of the text, while "Int" and "Decimal" use their
      // stored numbers.
      switch (Vlastnost.TypVlastnosti.Nazev)
      {
        case "Enum": return HodnotaText.GetJoinedIntValue();
        case "Int": return HodnotaInt;
        case "Decimal": return HodnotaDec;
        // DateTime leaves the switch and reaches the throw below, so date values have no
        // comparison value either.
        case "DateTime": break;// nehodnotitelný
        default: throw new ExceptionMessage("Neznámý typ vlastnosti: " + Vlastnost.TypVlastnosti.Nazev);
      }
      throw new ExceptionMessage("Neznámý typ vlastnosti: " + Vlastnost.TypVlastnosti.Nazev);
    }
    #endregion

    #region Property : HodnotaSJednotkou : string
    public string HodnotaSJednotkou
    {
      get 
      {
        return this.GetHodnotaSJednotkou();
      }
    }
    #endregion
    
    #region Property : Nazev : string
    public string Nazev
    {
      get { return null; }
      set { throw new NotImplementedException(); }
    }
    #endregion
    
    #region Property : NazevLang : string
    public string NazevLang
    {
      get 
      {
        return this.GetNazevLang();
      }
    }
    #endregion

    #region MinimalniCenaVerzeProduktu(bool) : decimal
    /// <summary>
    /// Lowest GetCena_ForWeb over the versions from GetVerzeProduktu, with bSDPH passed on;
    /// Enumerable.Min throws InvalidOperationException when no version uses this value.
    /// </summary>
    public decimal MinimalniCenaVerzeProduktu(bool bSDPH)
    {
      return VerzeProduktu.Min(a=>a.GetCena_ForWeb(bSDPH));
    }
    #endregion

    #region GetTypyProduktu() : TypProduktu[]
    public TypProduktu[] GetTypyProduktu()
    {
      // Gathers product types from all three link collections into a Mnozina keyed by a => a.ID,
      // starting with Vlastnosti1_Hodnota and then adding the other two.
      Mnozina<TypProduktu> m = new Mnozina<TypProduktu>(Vlastnosti1_Hodnota.Select(v => v.TypProduktu), a => a.ID);
      foreach (TypProduktu tp in Vlastnosti2_Hodnota.Select(v => v.TypProduktu))
        m.Add(tp);
      foreach (TypProduktu tp in VlastnostiHodnotaUsed.Select(v => v.TypProduktu))
        m.Add(tp);
      return m.ToArray();
    }
    #endregion

    #region Property : VerzeProduktu : VerzeProduktu[]
    public virtual VerzeProduktu[] VerzeProduktu
    {
      get 
      {
        return GetVerzeProduktu();
      }
    }
    #endregion

    #region GetVerzeProduktuSingle() : VerzeProduktu
    public VerzeProduktu GetVerzeProduktuSingle()
    {
      // Unlike VerzeProduktuSingle, this loads both slots first and takes the first entry of the
      // merged result, or null when it is empty.
      return GetVerzeProduktu().FirstOrDefault();
    }
    #endregion

    #region Property : Vlastnosti1_Hodnota : Vlastnost1_Hodnota[]
    public virtual Vlastnost1_Hodnota[] Vlastnosti1_Hodnota
    {
      get
      {
        return Kids_Vlastnosti1_Hodnota;
      }
    }
    #endregion

    #region Property : Vlastnosti2_Hodnota : Vlastnost2_Hodnota[]
    public virtual Vlastnost2_Hodnota[] Vlastnosti2_Hodnota
    {
      get
      {
        return Kids_Vlastnosti2_Hodnota;
      }
    }
    #endregion

    #region Property : VlastnostiHodnotaUsed : VlastnostHodnotaUsed[]
    public virtual VlastnostHodnotaUsed[] VlastnostiHodnotaUsed
    {
      get { return Kids_VlastnostHodnotaUsed; }
    }
    #endregion

    #region GetVerzeProduktu() : VerzeProduktu[]
    public VerzeProduktu[] GetVerzeProduktu()
    {
      // Merges slot 1 and slot 2 versions keyed by version ID, so a version holding this value in
      // both slots appears once: version 7 in both lists gives a single entry. Slots 3 to 5 are
      // not included.
      SafeDictionary<int, VerzeProduktu> dict = new SafeDictionary<int, VerzeProduktu>();
      foreach (VerzeProduktu a in Verze1Produktu)
        if( ! dict.ContainsKey(a.ID))
          dict.Add(a.ID, a);
      foreach (VerzeProduktu a in Verze2Produktu)
        if (!dict.ContainsKey(a.ID))
          dict.Add(a.ID, a);
      return dict.Values.ToArray();
    }
    #endregion

    #region GetProdukty() : Produkt[]
    public Produkt[] GetProdukty()
    {
      // Maps each merged version to its Produkt and collects them into a Mnozina keyed by product
      // ID.
      Mnozina<Produkt> m = new Mnozina<Produkt>(GetVerzeProduktu().Select(v=>v.Produkt), a=>a.ID);
      return m.ToArray();
    }
    #endregion

    #region Property : ObrazekAnoNe : string
    public string ObrazekAnoNe
    {
      get 
      {
        return this.GetObrazekAnoNe();
      }
    }
    #endregion

    #region GetObrazekAnoNe() : string
    public string GetObrazekAnoNe()
    {
      // Only a positive image ID gives "ANO"; 0 and negative values give "NE".
      return this.HodnotaImageID > 0 ? "ANO" : "NE";
    }
    #endregion

    #region Property : HodnotaVyctova : HodnotaVyctova
    /// <summary>
    /// Explicit interface member that returns this row itself.
    /// </summary>
    HodnotaVyctova IHodnotaBase.HodnotaVyctova
    {
      get 
      {
        return this;
      }
    }
    #endregion
  }
}
