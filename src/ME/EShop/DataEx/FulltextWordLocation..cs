/*
 * Maps one row of the FulltextWordLocation table, which ties a fulltext word (WordID) to an owning
 * record through a set of Int32 ID columns. Each row also carries an occurrence count (PocetSlov),
 * a decimal Weight and a location type (TypID). Values come in four ways: ReadFrom reads a typed
 * SqlDataReader, SetValue takes loosely typed objects, SetImportValue takes import text, and
 * CopyTo copies another instance. They go out through SaveToDict and through the
 * semicolon-delimited SqlToTextBuilder export. The navigation properties turn each ID into an
 * object by querying DataSource on every read, and assigning one stores only its ID, with 0 for
 * null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using FentaNex.IO;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using ME.EShop.ImportExport;
using ME.WinForm;

namespace ME.EShop.DataEx
{
public partial class FulltextWordLocation : BaseDataObjectEx<FulltextWordLocation>, IShell
  {
  /// <summary>
  /// Returned by DBTableName, so the table name is defined in this one place.
  /// </summary>
  public const String TABLE_NAME = "FulltextWordLocation";

  /// <summary>
  /// Weight starts at 1 rather than 0; UpdateStats later sets the type's weight on every row it
  /// creates.
  /// </summary>
  public FulltextWordLocation(ME.EShop.Common.IDataManager dataSource):base(dataSource)
    {
    Weight = 1;
    }

  public override string DBTableName { get { return TABLE_NAME; } }

  /// <summary>
  /// Reads every column by name, all as Int32 except Weight as Decimal, and assigns all twenty
  /// fields, including ID, before ReadFromFinish runs, so that call sees the complete row.
  /// </summary>
  public override void ReadFrom(SqlDataReader rd)
        {
    this.AkceID = rd.GetInt32("AkceID");
    this.ClanekID = rd.GetInt32("ClanekID");
    this.ClanekLangSpecID = rd.GetInt32("ClanekLangSpecID");
    this.EditableContentID = rd.GetInt32("EditableContentID");
    this.HodnotaID = rd.GetInt32("HodnotaID");
    this.ID = rd.GetInt32("ID");
    this.KategorieID = rd.GetInt32("KategorieID");
    this.KategorieLangSpecID = rd.GetInt32("KategorieLangSpecID");
    this.PageID = rd.GetInt32("PageID");
    this.PageLangSpecID = rd.GetInt32("PageLangSpecID");
    this.PocetSlov = rd.GetInt32("PocetSlov");
    this.PrilohaID = rd.GetInt32("PrilohaID");
    this.ProduktID = rd.GetInt32("ProduktID");
    this.ProduktLangSpecID = rd.GetInt32("ProduktLangSpecID");
    this.TypID = rd.GetInt32("TypID");
    this.UrlID = rd.GetInt32("UrlID");
    this.VyrobceID = rd.GetInt32("VyrobceID");
    this.VyrobceLangSpecID = rd.GetInt32("VyrobceLangSpecID");
    this.Weight = rd.GetDecimal("Weight");
    this.WordID = rd.GetInt32("WordID");
 ReadFromFinish();
  }

  /// <summary>
  /// Sets one field by column name from an untyped value, and names not in the switch are ignored
  /// without error. Integers go through ToIntOrDefault, and Weight is parsed with the en-US
  /// culture, where the decimal separator is a dot, so "1.5" reads as 1.5.
  /// </summary>
  public override void SetValue(string strName, object objValue)
      {
      switch (strName)
        {
        case "AkceID": this.AkceID = objValue.ToIntOrDefault(); break;
        case "ClanekID": this.ClanekID = objValue.ToIntOrDefault(); break;
        case "ClanekLangSpecID": this.ClanekLangSpecID = objValue.ToIntOrDefault(); break;
        case "EditableContentID": this.EditableContentID = objValue.ToIntOrDefault(); break;
        case "HodnotaID": this.HodnotaID = objValue.ToIntOrDefault(); break;
        case "ID": this.ID = objValue.ToIntOrDefault(); break;
        case "KategorieID": this.KategorieID = objValue.ToIntOrDefault(); break;
        case "KategorieLangSpecID": this.KategorieLangSpecID = objValue.ToIntOrDefault(); break;
        case "PageID": this.PageID = objValue.ToIntOrDefault(); break;
        case "PageLangSpecID": this.PageLangSpecID = objValue.ToIntOrDefault(); break;
        case "PocetSlov": this.PocetSlov = objValue.ToIntOrDefault(); break;
        case "PrilohaID": this.PrilohaID = objValue.ToIntOrDefault(); break;
        case "ProduktID": this.ProduktID = objValue.ToIntOrDefault(); break;
        case "ProduktLangSpecID": this.ProduktLangSpecID = objValue.ToIntOrDefault(); break;
        case "TypID": this.TypID = objValue.ToIntOrDefault(); break;
        case "UrlID": this.UrlID = objValue.ToIntOrDefault(); break;
        case "VyrobceID": this.VyrobceID = objValue.ToIntOrDefault(); break;
        case "VyrobceLangSpecID": this.VyrobceLangSpecID = objValue.ToIntOrDefault(); break;
        case "Weight": this.Weight = objValue.ToDecimalOrDefault(Culture.enUS); break;
        case "WordID": this.WordID = objValue.ToIntOrDefault(); break;
        }
      }
  /// <summary>
  /// Writes the columns for storage. Reference IDs pass through NullifyZero, but PocetSlov and
  /// Weight are written as they are, so a count of 0 is stored as 0. ID is added only when bSaveID
  /// is true, and then unchanged.
  /// </summary>
  public override void SaveToDict(IDictionary<string, object> dict, Boolean bSaveID)
    {
      dict["AkceID"] = this.AkceID.NullifyZero();
      dict["ClanekID"] = this.ClanekID.NullifyZero();
      dict["ClanekLangSpecID"] = this.ClanekLangSpecID.NullifyZero();
      dict["EditableContentID"] = this.EditableContentID.NullifyZero();
      dict["HodnotaID"] = this.HodnotaID.NullifyZero();
      dict["KategorieID"] = this.KategorieID.NullifyZero();
      dict["KategorieLangSpecID"] = this.KategorieLangSpecID.NullifyZero();
      dict["PageID"] = this.PageID.NullifyZero();
      dict["PageLangSpecID"] = this.PageLangSpecID.NullifyZero();
      dict["PocetSlov"] = this.PocetSlov;
      dict["PrilohaID"] = this.PrilohaID.NullifyZero();
      dict["ProduktID"] = this.ProduktID.NullifyZero();
      dict["ProduktLangSpecID"] = this.ProduktLangSpecID.NullifyZero();
      dict["TypID"] = this.TypID.NullifyZero();
      dict["UrlID"] = this.UrlID.NullifyZero();
      dict["VyrobceID"] = this.VyrobceID.NullifyZero();
      dict["VyrobceLangSpecID"] = this.VyrobceLangSpecID.NullifyZero();
      dict["Weight"] = this.Weight;
      dict["WordID"] = this.WordID.NullifyZero();
    if (bSaveID) dict["ID"] = this.ID;
    }
  /// <summary>
  /// Appends one row to the export builder straight from the reader, without creating an object.
  /// The twenty calls follow the order of SqlToTextBuilderHeader, so adding or moving a column
  /// means changing both, or values land under the wrong header.
  /// </summary>
  public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
    {
      Utils.AddInt(rd["AkceID"], sb);
      Utils.AddInt(rd["ClanekID"], sb);
      Utils.AddInt(rd["ClanekLangSpecID"], sb);
      Utils.AddInt(rd["EditableContentID"], sb);
      Utils.AddInt(rd["HodnotaID"], sb);
      Utils.AddInt(rd["ID"], sb);
      Utils.AddInt(rd["KategorieID"], sb);
      Utils.AddInt(rd["KategorieLangSpecID"], sb);
      Utils.AddInt(rd["PageID"], sb);
      Utils.AddInt(rd["PageLangSpecID"], sb);
      Utils.AddInt(rd["PocetSlov"], sb);
      Utils.AddInt(rd["PrilohaID"], sb);
      Utils.AddInt(rd["ProduktID"], sb);
      Utils.AddInt(rd["ProduktLangSpecID"], sb);
      Utils.AddInt(rd["TypID"], sb);
      Utils.AddInt(rd["UrlID"], sb);
      Utils.AddInt(rd["VyrobceID"], sb);
      Utils.AddInt(rd["VyrobceLangSpecID"], sb);
      Utils.AddDecimal(rd["Weight"], sb);
      Utils.AddInt(rd["WordID"], sb);
    }
  /// <summary>
  /// Header for the SqlToTextBuilder output; its names and order must match the calls in that
  /// method one to one.
  /// </summary>
  public const String SqlToTextBuilderHeader = "AkceID;ClanekID;ClanekLangSpecID;EditableContentID;HodnotaID;ID;KategorieID;KategorieLangSpecID;PageID;PageLangSpecID;PocetSlov;PrilohaID;ProduktID;ProduktLangSpecID;TypID;UrlID;VyrobceID;VyrobceLangSpecID;Weight;WordID";
  /// <summary>
  /// Works like SetValue but for imported text: same column names, and unknown names are skipped in
  /// the same way. Weight, though, is parsed with the cs-CZ culture, where the decimal separator is
  /// a comma, so "1,5" reads as 1.5.
  /// </summary>
  public override void SetImportValue(string strName, string strValue)
    {
    switch (strName)
      {
      case "AkceID": this.AkceID = strValue.ToIntOrDefault(); break;
      case "ClanekID": this.ClanekID = strValue.ToIntOrDefault(); break;
      case "ClanekLangSpecID": this.ClanekLangSpecID = strValue.ToIntOrDefault(); break;
      case "EditableContentID": this.EditableContentID = strValue.ToIntOrDefault(); break;
      case "HodnotaID": this.HodnotaID = strValue.ToIntOrDefault(); break;
      case "ID": this.ID = strValue.ToIntOrDefault(); break;
      case "KategorieID": this.KategorieID = strValue.ToIntOrDefault(); break;
      case "KategorieLangSpecID": this.KategorieLangSpecID = strValue.ToIntOrDefault(); break;
      case "PageID": this.PageID = strValue.ToIntOrDefault(); break;
      case "PageLangSpecID": this.PageLangSpecID = strValue.ToIntOrDefault(); break;
      case "PocetSlov": this.PocetSlov = strValue.ToIntOrDefault(); break;
      case "PrilohaID": this.PrilohaID = strValue.ToIntOrDefault(); break;
      case "ProduktID": this.ProduktID = strValue.ToIntOrDefault(); break;
      case "ProduktLangSpecID": this.ProduktLangSpecID = strValue.ToIntOrDefault(); break;
      case "TypID": this.TypID = strValue.ToIntOrDefault(); break;
      case "UrlID": this.UrlID = strValue.ToIntOrDefault(); break;
      case "VyrobceID": this.VyrobceID = strValue.ToIntOrDefault(); break;
      case "VyrobceLangSpecID": this.VyrobceLangSpecID = strValue.ToIntOrDefault(); break;
      case "Weight": this.Weight = strValue.ToDecimalOrDefault(Culture.csCZ); break;
      case "WordID": this.WordID = strValue.ToIntOrDefault(); break;
      }
    }

  public override string[] DataMemberNames
    {
    get { return DATA_MEMBER_NAMES; }
    }
    /// <summary>
    /// Lists all twenty column names in the same order as the export header. DataMemberNames
    /// returns this shared static array itself, so a change to one element is seen by every
    /// instance.
    /// </summary>
    public static String[] DATA_MEMBER_NAMES = new String[] { "AkceID","ClanekID","ClanekLangSpecID","EditableContentID","HodnotaID","ID","KategorieID","KategorieLangSpecID","PageID","PageLangSpecID","PocetSlov","PrilohaID","ProduktID","ProduktLangSpecID","TypID","UrlID","VyrobceID","VyrobceLangSpecID","Weight","WordID" };
  #region Sloupecky
  #region --- AkceID
  public virtual Int32 AkceID { get; set; }
  #endregion
  #region --- ClanekID
  public virtual Int32 ClanekID { get; set; }
  #endregion
  #region --- ClanekLangSpecID
  public virtual Int32 ClanekLangSpecID { get; set; }
  #endregion
  #region --- EditableContentID
  public virtual Int32 EditableContentID { get; set; }
  #endregion
  #region --- HodnotaID
  public virtual Int32 HodnotaID { get; set; }
  #endregion
  #region --- KategorieID
  public virtual Int32 KategorieID { get; set; }
  #endregion
  #region --- KategorieLangSpecID
  public virtual Int32 KategorieLangSpecID { get; set; }
  #endregion
  #region --- PageID
  public virtual Int32 PageID { get; set; }
  #endregion
  #region --- PageLangSpecID
  public virtual Int32 PageLangSpecID { get; set; }
  #endregion
  #region --- PocetSlov
  /// <summary>
  /// Number of times the word occurs in the indexed text, as counted per distinct lower-cased word
  /// by GetWordStats.
  /// </summary>
  public virtual Int32 PocetSlov { get; set; }
  #endregion
  #region --- PrilohaID
  public virtual Int32 PrilohaID { get; set; }
  #endregion
  #region --- ProduktID
  public virtual Int32 ProduktID { get; set; }
  #endregion
  #region --- ProduktLangSpecID
  public virtual Int32 ProduktLangSpecID { get; set; }
  #endregion
  #region --- TypID
  /// <summary>
  /// ID of the FulltextWordLocationTyp record. FilterByType and UpdateStats use this value to pick
  /// out the rows of one location kind.
  /// </summary>
  public virtual Int32 TypID { get; set; }
  #endregion
  #region --- UrlID
  public virtual Int32 UrlID { get; set; }
  #endregion
  #region --- VyrobceID
  public virtual Int32 VyrobceID { get; set; }
  #endregion
  #region --- VyrobceLangSpecID
  public virtual Int32 VyrobceLangSpecID { get; set; }
  #endregion
  #region --- Weight
  /// <summary>
  /// Ranking weight of this location. UpdateStats sets it from FulltextWordLocationTyp.GetWeight
  /// only when it creates a row.
  /// </summary>
  public virtual Decimal Weight { get; set; }
  #endregion
  #region --- WordID
  /// <summary>
  /// ID of the FulltextWord. Within one type, UpdateStats matches old rows to newly counted words
  /// by this ID.
  /// </summary>
  public virtual Int32 WordID { get; set; }
  #endregion
  #endregion
  #region Reference jen jeden smer
  #region --- AkceID
  /// <summary>
  /// All the reference properties below work the same way. The getter calls DataSource.SelectByID
  /// with the stored ID on every read, and nothing is cached here. The setter stores value.ID, or 0
  /// when value is null, and does not touch the database.
  /// </summary>
  public virtual Akce Akce
    {
    get { return DataSource.SelectByID<Akce>(this.AkceID); }
    set { this.AkceID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- ClanekID
  public virtual Clanek Clanek
    {
    get { return DataSource.SelectByID<Clanek>(this.ClanekID); }
    set { this.ClanekID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- ClanekLangSpecID
  public virtual ClanekLangSpec ClanekLangSpec
    {
    get { return DataSource.SelectByID<ClanekLangSpec>(this.ClanekLangSpecID); }
    set { this.ClanekLangSpecID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- EditableContentID
  public virtual EditableContent EditableContent
    {
    get { return DataSource.SelectByID<EditableContent>(this.EditableContentID); }
    set { this.EditableContentID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- HodnotaID
  public virtual Hodnota Hodnota
    {
    get { return DataSource.SelectByID<Hodnota>(this.HodnotaID); }
    set { this.HodnotaID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- KategorieID
  public virtual Kategorie Kategorie
    {
    get { return DataSource.SelectByID<Kategorie>(this.KategorieID); }
    set { this.KategorieID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- KategorieLangSpecID
  public virtual KategorieLangSpec KategorieLangSpec
    {
    get { return DataSource.SelectByID<KategorieLangSpec>(this.KategorieLangSpecID); }
    set { this.KategorieLangSpecID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- PageID
  public virtual Page Page
    {
    get { return DataSource.SelectByID<Page>(this.PageID); }
    set { this.PageID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- PageLangSpecID
  public virtual PageLangSpec PageLangSpec
    {
    get { return DataSource.SelectByID<PageLangSpec>(this.PageLangSpecID); }
    set { this.PageLangSpecID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- PrilohaID
  public virtual Priloha Priloha
    {
    get { return DataSource.SelectByID<Priloha>(this.PrilohaID); }
    set { this.PrilohaID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- ProduktID
  public virtual Produkt Produkt
    {
    get { return DataSource.SelectByID<Produkt>(this.ProduktID); }
    set { this.ProduktID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- ProduktLangSpecID
  public virtual ProduktLangSpec ProduktLangSpec
    {
    get { return DataSource.SelectByID<ProduktLangSpec>(this.ProduktLangSpecID); }
    set { this.ProduktLangSpecID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- TypID
  /// <summary>
  /// Typ is backed by the TypID column.
  /// </summary>
  public virtual FulltextWordLocationTyp Typ
    {
    get { return DataSource.SelectByID<FulltextWordLocationTyp>(this.TypID); }
    set { this.TypID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- UrlID
  public virtual Url Url
    {
    get { return DataSource.SelectByID<Url>(this.UrlID); }
    set { this.UrlID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- VyrobceID
  public virtual Vyrobce Vyrobce
    {
    get { return DataSource.SelectByID<Vyrobce>(this.VyrobceID); }
    set { this.VyrobceID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- VyrobceLangSpecID
  public virtual VyrobceLangSpec VyrobceLangSpec
    {
    get { return DataSource.SelectByID<VyrobceLangSpec>(this.VyrobceLangSpecID); }
    set { this.VyrobceLangSpecID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #region --- WordID
  /// <summary>
  /// Word is backed by the WordID column: the fulltext word this row locates.
  /// </summary>
  public virtual FulltextWord Word
    {
    get { return DataSource.SelectByID<FulltextWord>(this.WordID); }
    set { this.WordID = (value == null ? 0 : value.ID); }
    }
  #endregion
  #endregion
  #region Operator
  /// <summary>
  /// True only when every data field from AkceID to WordID is empty. ID is not part of the test, so
  /// a row that has an ID but no other values still counts as empty.
  /// </summary>
  protected override Boolean IsEmptyRaw
      {
        get
        {
      return (this.AkceID.IsEmpty() && this.ClanekID.IsEmpty() && this.ClanekLangSpecID.IsEmpty() && this.EditableContentID.IsEmpty() && this.HodnotaID.IsEmpty() && this.KategorieID.IsEmpty() && this.KategorieLangSpecID.IsEmpty() && this.PageID.IsEmpty() && this.PageLangSpecID.IsEmpty() && this.PocetSlov.IsEmpty() && this.PrilohaID.IsEmpty() && this.ProduktID.IsEmpty() && this.ProduktLangSpecID.IsEmpty() && this.TypID.IsEmpty() && this.UrlID.IsEmpty() && this.VyrobceID.IsEmpty() && this.VyrobceLangSpecID.IsEmpty() && this.Weight.IsEmpty() && this.WordID.IsEmpty());
        }
      }

    /// <summary>
    /// Copies base-class state through CopyToEx first, then all twenty fields including ID, so the
    /// target ends up holding this row's column values.
    /// </summary>
    public override void CopyTo(FulltextWordLocation a)
    {
    this.CopyToEx(a);
        a.AkceID = this.AkceID;
        a.ClanekID = this.ClanekID;
        a.ClanekLangSpecID = this.ClanekLangSpecID;
        a.EditableContentID = this.EditableContentID;
        a.HodnotaID = this.HodnotaID;
        a.ID = this.ID;
        a.KategorieID = this.KategorieID;
        a.KategorieLangSpecID = this.KategorieLangSpecID;
        a.PageID = this.PageID;
        a.PageLangSpecID = this.PageLangSpecID;
        a.PocetSlov = this.PocetSlov;
        a.PrilohaID = this.PrilohaID;
        a.ProduktID = this.ProduktID;
        a.ProduktLangSpecID = this.ProduktLangSpecID;
        a.TypID = this.TypID;
        a.UrlID = this.UrlID;
        a.VyrobceID = this.VyrobceID;
        a.VyrobceLangSpecID = this.VyrobceLangSpecID;
        a.Weight = this.Weight;
        a.WordID = this.WordID;
    }
    /// <summary>
    /// The typed overload delegates to EqualsDataEx, which compares every column including ID. The
    /// Equals(object) override in the other part of the class compares a different set of fields.
    /// </summary>
    public override bool Equals(FulltextWordLocation b) { return EqualsDataEx(b); }
    /// <summary>
    /// Returns false for null, when the base comparison EqualsEx fails, or at the first differing
    /// field; it returns true only when all twenty fields match.
    /// </summary>
    public override Boolean EqualsDataEx(FulltextWordLocation b)  
      { 
        if (b == null) return false;
        if (!this.EqualsEx(b)) return false;
        if (this.AkceID != b.AkceID) return false;
        if (this.ClanekID != b.ClanekID) return false;
        if (this.ClanekLangSpecID != b.ClanekLangSpecID) return false;
        if (this.EditableContentID != b.EditableContentID) return false;
        if (this.HodnotaID != b.HodnotaID) return false;
        if (this.ID != b.ID) return false;
        if (this.KategorieID != b.KategorieID) return false;
        if (this.KategorieLangSpecID != b.KategorieLangSpecID) return false;
        if (this.PageID != b.PageID) return false;
        if (this.PageLangSpecID != b.PageLangSpecID) return false;
        if (this.PocetSlov != b.PocetSlov) return false;
        if (this.PrilohaID != b.PrilohaID) return false;
        if (this.ProduktID != b.ProduktID) return false;
        if (this.ProduktLangSpecID != b.ProduktLangSpecID) return false;
        if (this.TypID != b.TypID) return false;
        if (this.UrlID != b.UrlID) return false;
        if (this.VyrobceID != b.VyrobceID) return false;
        if (this.VyrobceLangSpecID != b.VyrobceLangSpecID) return false;
        if (this.Weight != b.Weight) return false;
        if (this.WordID != b.WordID) return false;
        return true; 
      }
    #endregion

  #region GetValue
  #endregion
  }
}
