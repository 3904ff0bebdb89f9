/*
 * Maps rows of the URLRedirect table to objects holding a source URL and the IDs of what it
 * redirects to: a target Url, page, product, category, manufacturer and image. Values come in
 * through ReadFrom, SetValue or SetImportValue, go out through SaveToDict, and are exported as
 * semicolon-separated text by SqlToTextBuilder with its matching header. The ID properties use 0
 * for "no link", and each related-object property reloads its entity from DataSource on every
 * read. LoadFromClipboard turns tab-separated URL pairs into redirects and saves them; Insert and
 * Update normalize URL before the base save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ME.WinForm; using ME.EShop.Common;
using FentaNex.Net;
 
using System.Data;
using System.Data.SqlClient;
using FentaNex.Text;
using FentaNex.Sys;
using FentaNex.IO;
using System.Web;

using FentaNex.Data.Sql;
using System.Collections.Generic;
using FentaNex.Collections.Generic;
using FentaNex.Data.RemoteSql.Strategy;

namespace ME.EShop.DataEx
{
  public class URLRedirect : BaseDataObjectEx<URLRedirect>, IShell
  {
    public const string TABLE_NAME = "URLRedirect";

    public override string DBTableName { get { return TABLE_NAME; } }


    /// <summary>
    /// Each column is read directly into its property, so the URL length check runs here too;
    /// ReadFromFinish is called only after all fields are set.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd) {
      ID = rd.GetInt32("ID");
      ImageOriginalID = rd.GetInt32("ImageOriginalID");
      KategorieID = rd.GetInt32("KategorieID");
      PageID = rd.GetInt32("PageID");
      ProduktID = rd.GetInt32("ProduktID");
      TargetUrlID = rd.GetInt32("TargetUrlID");
      URL = rd.GetString("URL");
      VyrobceID = rd.GetInt32("VyrobceID");
      ReadFromFinish();
    }

    public override void SetValue(string strName, object objValue) {
      switch (strName) {
        case "ID": ID = objValue.ToIntOrDefault(); break;
        case "ImageOriginalID": ImageOriginalID = objValue.ToIntOrDefault(); break;
        case "KategorieID": KategorieID = objValue.ToIntOrDefault(); break;
        case "PageID": PageID = objValue.ToIntOrDefault(); break;
        case "ProduktID": ProduktID = objValue.ToIntOrDefault(); break;
        case "TargetUrlID": TargetUrlID = objValue.ToIntOrDefault(); break;
        case "URL": URL = objValue as string; break;
        case "VyrobceID": VyrobceID = objValue.ToIntOrDefault(); break;
      }
    }

    /// <summary>
    /// Link IDs pass through NullifyZero, the counterpart of the 0 = "no link" convention used by
    /// the object setters below; ID is written only when bSaveID is true.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) {
      dict["ImageOriginalID"] = ImageOriginalID.NullifyZero();
      dict["KategorieID"] = KategorieID.NullifyZero();
      dict["PageID"] = PageID.NullifyZero();
      dict["ProduktID"] = ProduktID.NullifyZero();
      dict["TargetUrlID"] = TargetUrlID.NullifyZero();
      dict["URL"] = URL;
      dict["VyrobceID"] = VyrobceID.NullifyZero();

      if (bSaveID) dict["ID"] = ID;
    }

    /// <summary>
    /// Writes columns in the same order as SqlToTextBuilderHeader and DATA_MEMBER_NAMES, so all
    /// three must be kept in step when a column is added.
    /// </summary>
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
      Utils.AddInt(rd["ID"], sb);
      Utils.AddInt(rd["ImageOriginalID"], sb);
      Utils.AddInt(rd["KategorieID"], sb);
      Utils.AddInt(rd["PageID"], sb);
      Utils.AddInt(rd["ProduktID"], sb);
      Utils.AddInt(rd["TargetUrlID"], sb);
      Utils.AddString(rd["URL"], sb);
      Utils.AddInt(rd["VyrobceID"], sb);
    }

    public const string SqlToTextBuilderHeader = SchemaImmutableURLRedirect.ID + ";" +
      SchemaImmutableURLRedirect.ImageOriginalID + ";" +
      SchemaImmutableURLRedirect.KategorieID + ";" +
      SchemaImmutableURLRedirect.PageID + ";" +
      SchemaImmutableURLRedirect.ProduktID + ";" +
      SchemaImmutableURLRedirect.TargetUrlID + ";" +
      SchemaImmutableURLRedirect.URL + ";" +
      SchemaImmutableURLRedirect.VyrobceID;

    /// <summary>
    /// Import counterpart of SetValue: numeric columns are parsed with ToIntOrDefault and URL is
    /// passed through Utils.ToStringFromExport first; unknown names are ignored.
    /// </summary>
    public override void SetImportValue(string strName, string strValue) {
      switch (strName) {
        case "ID": ID = strValue.ToIntOrDefault(); break;
        case "ImageOriginalID": ImageOriginalID = strValue.ToIntOrDefault(); break;
        case "KategorieID": KategorieID = strValue.ToIntOrDefault(); break;
        case "PageID": PageID = strValue.ToIntOrDefault(); break;
        case "ProduktID": ProduktID = strValue.ToIntOrDefault(); break;
        case "TargetUrlID": TargetUrlID = strValue.ToIntOrDefault(); break;
        case "URL": URL = Utils.ToStringFromExport(strValue); break;
        case "VyrobceID": VyrobceID = strValue.ToIntOrDefault(); break;
      }
    }

    public static string[] DATA_MEMBER_NAMES = new string[] {
      SchemaImmutableURLRedirect.ID,
      SchemaImmutableURLRedirect.ImageOriginalID,
      SchemaImmutableURLRedirect.KategorieID,
      SchemaImmutableURLRedirect.PageID,
      SchemaImmutableURLRedirect.ProduktID,
      SchemaImmutableURLRedirect.TargetUrlID,
      SchemaImmutableURLRedirect.URL,
      SchemaImmutableURLRedirect.VyrobceID,
    };


    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }


    public virtual int ImageOriginalID { get; set; }
    public virtual int KategorieID { get; set; }
    public virtual int PageID { get; set; }
    public virtual int ProduktID { get; set; }
    public virtual int TargetUrlID { get; set; }
    /// <summary>
    /// Every assignment to URL, including those from ReadFrom, CopyTo and CheckContent, is checked
    /// by Utils__.CheckLength against this limit of 250.
    /// </summary>
    public const int URL_MaxLength = 250;
    protected string _strURL;
    public virtual string URL {
      get { return _strURL; }
      set {
        Utils__.CheckLength(value, SchemaImmutableURLRedirect.URL, URL_MaxLength);
        _strURL = value;
      }
    }
    public virtual int VyrobceID { get; set; }



    #region External Properties

    /// <summary>
    /// Each read queries DataSource again by ID rather than caching; assigning null stores 0, and
    /// assigning an entity stores its ID.
    /// </summary>
    public virtual ImageOriginal ImageOriginal {
      get {
        return DataSource.SelectByID<ImageOriginal>(ImageOriginalID);
      }
      set {
        ImageOriginalID = value != null ? value.ID : 0;
      }
    }
    public virtual Kategorie Kategorie {
      get {
        return DataSource.SelectByID<Kategorie>(KategorieID);
      }
      set {
        KategorieID = value != null ? value.ID : 0;
      }
    }
    public virtual Page Page {
      get {
        return DataSource.SelectByID<Page>(PageID);
      }
      set {
        PageID = value != null ? value.ID : 0;
      }
    }
    public virtual Produkt Produkt {
      get {
        return DataSource.SelectByID<Produkt>(ProduktID);
      }
      set {
        ProduktID = value != null ? value.ID : 0;
      }
    }
    public virtual Url TargetUrl {
      get {
        return DataSource.SelectByID<Url>(TargetUrlID);
      }
      set {
        TargetUrlID = value != null ? value.ID : 0;
      }
    }
    public virtual Vyrobce Vyrobce {
      get {
        return DataSource.SelectByID<Vyrobce>(VyrobceID);
      }
      set {
        VyrobceID = value != null ? value.ID : 0;
      }
    }

    #endregion

    #region Kids Collections

    /// <summary>
    /// An unsaved object (ID of 0 or less) gets an empty array without any query.
    /// </summary>
    public virtual EditableContentToURLRedirect[] Kids_EditableContentToURLRedirect {
      get {
        return ID > 0 ? DataSource.SelectWhereArray<EditableContentToURLRedirect, int>(SchemaImmutableEditableContentToURLRedirect.URLRedirectID, ID, a => a.URLRedirectID) : new EditableContentToURLRedirect[0];
      }
    }

    #endregion

    #region Additional
    /// <summary>
    /// True only when every link ID and URL are empty; ID itself is not considered.
    /// </summary>
    protected override bool IsEmptyRaw {
      get {
        return
          this.ImageOriginalID.IsEmpty() &&
          this.KategorieID.IsEmpty() &&
          this.PageID.IsEmpty() &&
          this.ProduktID.IsEmpty() &&
          this.TargetUrlID.IsEmpty() &&
          this.URL.IsEmpty() &&
          this.VyrobceID.IsEmpty();
      }
    }
    /// <summary>
    /// Base data is copied first through CopyToEx, then ID and each field.
    /// </summary>
    public override void CopyTo(URLRedirect a) {
      CopyToEx(a);
      a.ID = ID;
      a.ImageOriginalID = ImageOriginalID;
      a.KategorieID = KategorieID;
      a.PageID = PageID;
      a.ProduktID = ProduktID;
      a.TargetUrlID = TargetUrlID;
      a.URL = URL;
      a.VyrobceID = VyrobceID;
    }
    public override bool Equals(URLRedirect b) { return EqualsDataEx(b); }
    /// <summary>
    /// Fails on a null argument or a base mismatch from EqualsEx, then compares ID and every field;
    /// URL is compared with EqualsNotNull rather than ==.
    /// </summary>
    public override bool EqualsDataEx(URLRedirect b) {
      if (b == null) return false;
      if (!EqualsEx(b)) return false;
      if (ID != b.ID) return false;
      if (ImageOriginalID != b.ImageOriginalID) return false;
      if (KategorieID != b.KategorieID) return false;
      if (PageID != b.PageID) return false;
      if (ProduktID != b.ProduktID) return false;
      if (TargetUrlID != b.TargetUrlID) return false;
      if (!FentaNex.Sys.String_Extensions.EqualsNotNull(URL, b.URL)) return false;
      if (VyrobceID != b.VyrobceID) return false;
      return true;
    }
    #endregion

    #region Additional
    /// <summary>
    /// Resolves the effective destination in a fixed priority: explicit target Url, then page, then
    /// the product's Url, then category; VyrobceID and ImageOriginalID are not consulted. Example:
    /// TargetUrlID 0, PageID 5, ProduktID 9 returns the URL of page 5.
    /// </summary>
    public string TargetURL {
      get {
        if (TargetUrlID != 0) return TargetUrl.URL;
        if (PageID != 0) return Page.URL;
        if (ProduktID != 0) return Produkt.Url.URL;
        if (KategorieID != 0) return Kategorie.URL;
        return null;
      }
      // Looks up an existing Url record by text and throws if none matches; then links that Url
      // and copies each link it has, so links the Url lacks keep their previous values.
      set {
        var url = Url.FindByURL(value, DataSource);
        if (url == null) throw new ExceptionMessage("Cílová URL není definována: " + value);

        TargetUrl = url;
        if (url.Produkt != null)
          ProduktID = url.Produkt.ID;

        if (url.Page != null)
          PageID = url.Page.ID;

        if (url.Kategorie != null)
          KategorieID = url.Kategorie.ID;

        if (url.Vyrobce != null)
          VyrobceID = url.Vyrobce.ID;
      }
    }
    /// <summary>
    /// Returns the first redirect whose URL equals strURL exactly, or null when none matches.
    /// </summary>
    public static URLRedirect FindForURL(string strURL, ME.EShop.Common.IDataManager dataSource) {
      return dataSource.SelectWhere<URLRedirect, string>(SchemaImmutableURLRedirect.URL, strURL, a => a.URL).FirstOrDefault();
    }

    /// <summary>
    /// Every line is parsed and turned into a redirect before any is saved, so one bad line aborts
    /// the whole batch without writing anything.
    /// </summary>
    public static void LoadFromClipboard(ME.EShop.Common.IDataManager dataSource) {
      string strError = "Ve schránce nejsou žádná vhodná data." + "\n\n" + "Označte dvojice URL v Excelové tabulce a zkopírujte je do schránky (Ctrl+C).";
      string strText = ME.Ut.Clipboard.GetTextFromClipboard();
      if (ME.Ut.Text.IsEmpty(strText)) throw new ExceptionMessage(strError);

      string[] arrLines = ME.Ut.Text.SplitToLinesNonEmptyNoTrim(strText);
      if (arrLines.Length == 0) throw new ExceptionMessage(strError);

      List<URLRedirect> list = new List<URLRedirect>();
      for (int i = 0; i < arrLines.Length; i++) {
        string[] arrCells = GetDvojice(arrLines[i]);
        var redirect = CreateRedirect(arrCells[0], arrCells[1], dataSource);
        list.Add(redirect);
      }

      // UpdateSmart runs for each built redirect in clipboard order.
      foreach (var product in list) {
        product.UpdateSmart();
      }
    }

    /// <summary>
    /// The URL's parameters are normalized before the duplicate check, so the lookup and the stored
    /// value use the same form.
    /// </summary>
    private static URLRedirect CreateRedirect(string strURL, string strTargetURL, ME.EShop.Common.IDataManager dataSource) {
      strURL = Path.NormalizeURLParams(strURL);
      if (GetURLRedirectFor(strURL, dataSource) != null) throw new ExceptionMessage("Přesměrování pro tuto URL už existuje: " + strURL);

      // In the initializer, URL is set first, then the TargetURL setter looks up the target and
      // may throw for an unknown one.
      return new ME.EShop.DataEx.URLRedirect(dataSource) { URL = strURL, TargetURL = strTargetURL };
    }

    /// <summary>
    /// A line must split on tabs into exactly two cells, e.g. "/old\t/new" gives ["/old", "/new"];
    /// both cells are checked with TestURL.
    /// </summary>
    private static string[] GetDvojice(string strLine) {
      string[] arrCells = ME.Ut.Text.SplitToSectionsStr(strLine, '\t');
      if (arrCells.Length != 2) throw new ExceptionMessage("Nejsou vybrány přesně dva sloupce");

      TestURL(arrCells[0]);
      TestURL(arrCells[1]);
      return arrCells;
    }

    /// <summary>
    /// An empty URL throws a plain Exception, while a URL not starting with "/" throws
    /// ExceptionMessage with the URL in its text.
    /// </summary>
    private static void TestURL(string strURL) {
      if (ME.Ut.Text.IsEmpty(strURL)) throw new Exception("Byla vybrána prázdná URL");
      if (!strURL.StartsWith("/")) throw new ExceptionMessage("URL nezačíná povinným lomítkem:" + strURL);
    }

    /// <summary>
    /// Used by CreateRedirect as the duplicate check; returns the first redirect with exactly this
    /// URL, or null.
    /// </summary>
    public static URLRedirect GetURLRedirectFor(string strURL, IDataManager dataSource) {
      return dataSource.SelectWhereFirst<URLRedirect, string>(SchemaImmutableURLRedirect.URL, strURL, a => a.URL);
    }
    #endregion

    #region Database

    /// <summary>
    /// Rejects a null or empty URL and a null target; the target's ID is stored through the
    /// TargetUrl setter.
    /// </summary>
    public URLRedirect(string strURL, Url targetUrl, IDataManager dataSource) : base(dataSource) {
      if (string.IsNullOrEmpty(strURL)) throw new ArgumentException("strURL");
      URL = strURL;
      TargetUrl = targetUrl ?? throw new ArgumentNullException("targetUrl");
    }

    /// <summary>
    /// Leaves every link at 0 and URL null; CheckContent later turns a null URL into "/".
    /// </summary>
    public URLRedirect(IDataManager dataSource) : base(dataSource) { }

    /// <summary>
    /// CheckContent runs before the base insert so the stored URL always starts with "/".
    /// </summary>
    public override void Insert() {
      CheckContent();
      base.Insert();
    }

    public override void Update() {
      CheckContent();
      base.Update();
    }

    /// <summary>
    /// Registers this row's table and ID with the delete strategy at the given depth; no child rows
    /// are added here.
    /// </summary>
    public void UpdateStrategyForDelete(StrategyForDelete strategy, long nDepth) { strategy.AddDeleteObjectID(this.DBTableName, ID, nDepth); }

    /// <summary>
    /// Normalizes URL to a rooted forward-slash path. Example: null becomes "/", and "a\b" becomes
    /// "a/b" and then "/a/b".
    /// </summary>
    private void CheckContent() {
      if (URL == null) URL = "/";
      URL = URL.Replace('\\', '/');
      if (!URL.StartsWith("/")) URL = "/" + URL;
    }

    #endregion
  }
}
