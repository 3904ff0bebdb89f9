/*
 * Maps one row of the "Pages" table to an object and back. ReadFrom, SetValue and SetImportValue
 * fill the twelve columns named in DATA_MEMBER_NAMES, and SaveToDict and SqlToTextBuilder write
 * them out. Reference properties and the Kids_ arrays query DataSource by id on every read.
 * Language-specific text lives in PageLangSpec rows, and the Lang-suffixed properties reach it
 * through LangSpecData for the current language. Insert and Update make sure the linked rows exist
 * before the raw write and refresh the fulltext index after it. Delete refuses while
 * NastaveniEshop points at the page, then clears dependent rows before deleting the page, its
 * content and its Url.
 */
namespace ME.EShop.DataEx {
  using ME.EShop.Common;
  using FentaNex.Sys;
  using System;
  using System.Collections.Generic;
  using System.Text;
  using FentaNex.Data.Sql;
  using System.Data.SqlClient;
  using FentaNex.Text;
  using FentaNex.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using System.Data;

  /// <summary>
  /// Every data method below handles the same twelve columns in alphabetical order; a new column
  /// has to be added to each of them, to DATA_MEMBER_NAMES and to SqlToTextBuilderHeader.
  /// </summary>
  public class Page : BaseDataObjectEx<Page>, IComboMasterLang<Page>, ILangObjectUrl, IHasDelete, IComboComponent<Page>, IHasStoredValue<Page>, IHasCopyTo<Page>, IHasDuplicatingCleanup<Page>,
    IEditableContentLang, IUrlOld, ICmsGenTemplates, ICmsGenHeaderTags, IHasNazev, IHasMetaDescription, ILangObjectEdit, IDrobeckovaNavigace, IPageLangSpecData
  {
    public const string TABLE_NAME = "Pages";

    /// <summary>
    /// These limits are checked by the matching property setters through Utils__.CheckLength, so
    /// every assignment through a property is checked, including ReadFrom and imports.
    /// </summary>
    public const int ExternalSourceIdent_MaxLength = 150;
    public const int MetaDescription_MaxLength = 1000;
    public const int Nazev_MaxLength = 250;
    public const int RelativeURL_MaxLength = 250;
    public const int Title_MaxLength = 250;

    /// <summary>
    /// Backing fields for the length-checked string properties; writing a field directly skips the
    /// setter's CheckLength call.
    /// </summary>
    protected string _strExternalSourceIdent;
    protected string _strMetaDescription;
    protected string _strNazev;
    protected string _strRelativeURL;
    protected string _strTitle;

    public override string DBTableName => TABLE_NAME;

    /// <summary>
    /// Reads each column by name, so column order in the query does not matter. String values pass
    /// through the checking setters. ReadFromFinish runs last, after every property is set.
    /// </summary>
    public override void ReadFrom(SqlDataReader rd) {
      EditableContentID = rd.GetInt32("EditableContentID");
      ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
      ID = rd.GetInt32("ID");
      JeChranenaSekce = rd.GetBool("JeChranenaSekce");
      MetaDescription = rd.GetString("MetaDescription");
      Nazev = rd.GetString("Nazev");
      NoDefaultLanguageVersion = rd.GetBool("NoDefaultLanguageVersion");
      RelativeURL = rd.GetString("RelativeURL");
      SablonaContentID = rd.GetInt32("SablonaContentID");
      SablonaID = rd.GetInt32("SablonaID");
      Title = rd.GetString("Title");
      UrlID = rd.GetInt32("UrlID");
      ReadFromFinish();
    }

    /// <summary>
    /// Unknown names fall through the switch and are ignored. Strings use 'as string', so a
    /// non-string value stores null; numbers and bools go through the ...OrDefault converters.
    /// </summary>
    public override void SetValue(string strName, object objValue) {
      switch(strName) {
            case "EditableContentID": EditableContentID = objValue.ToIntOrDefault(); break;
            case "ExternalSourceIdent": ExternalSourceIdent = objValue as string; break;
            case "ID": ID = objValue.ToIntOrDefault(); break;
            case "JeChranenaSekce": JeChranenaSekce = objValue.ToBoolOrDefault(); break;
            case "MetaDescription": MetaDescription = objValue as string; break;
            case "Nazev": Nazev = objValue as string; break;
            case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = objValue.ToBoolOrDefault(); break;
            case "RelativeURL": RelativeURL = objValue as string; break;
            case "SablonaContentID": SablonaContentID = objValue.ToIntOrDefault(); break;
            case "SablonaID": SablonaID = objValue.ToIntOrDefault(); break;
            case "Title": Title = objValue as string; break;
            case "UrlID": UrlID = objValue.ToIntOrDefault(); break;
      }
    }

    /// <summary>
    /// The four reference ids are passed through NullifyZero, while ID is written unchanged and
    /// only when bSaveID is true, so callers can leave ID out of an insert.
    /// </summary>
    public override void SaveToDict(IDictionary<string,object> dict, bool bSaveID) {
      dict["EditableContentID"]=EditableContentID.NullifyZero();
      dict["ExternalSourceIdent"]=ExternalSourceIdent;
      dict["JeChranenaSekce"]=JeChranenaSekce;
      dict["MetaDescription"]=MetaDescription;
      dict["Nazev"]=Nazev;
      dict["NoDefaultLanguageVersion"]=NoDefaultLanguageVersion;
      dict["RelativeURL"]=RelativeURL;
      dict["SablonaContentID"]=SablonaContentID.NullifyZero();
      dict["SablonaID"]=SablonaID.NullifyZero();
      dict["Title"]=Title;
      dict["UrlID"]=UrlID.NullifyZero();
      if (bSaveID) dict["ID"]=ID;
    }

    /// <summary>
    /// Reads straight from the reader, not from a Page instance, and must emit values in exactly
    /// the order of SqlToTextBuilderHeader.
    /// </summary>
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb) {
      Utils.AddInt(rd["EditableContentID"],sb);
      Utils.AddString(rd["ExternalSourceIdent"],sb);
      Utils.AddInt(rd["ID"],sb);
      Utils.AddBool(rd["JeChranenaSekce"],sb);
      Utils.AddString(rd["MetaDescription"],sb);
      Utils.AddString(rd["Nazev"],sb);
      Utils.AddBool(rd["NoDefaultLanguageVersion"],sb);
      Utils.AddString(rd["RelativeURL"],sb);
      Utils.AddInt(rd["SablonaContentID"],sb);
      Utils.AddInt(rd["SablonaID"],sb);
      Utils.AddString(rd["Title"],sb);
      Utils.AddInt(rd["UrlID"],sb);
    }
    /// <summary>
    /// Column order of the text export; it must match the Add calls in SqlToTextBuilder and is
    /// split on ';'.
    /// </summary>
    public const string SqlToTextBuilderHeader = "EditableContentID;ExternalSourceIdent;ID;JeChranenaSekce;MetaDescription;Nazev;NoDefaultLanguageVersion;RelativeURL;SablonaContentID;SablonaID;Title;UrlID";

    /// <summary>
    /// Reverses the text export one column at a time. Strings are decoded with
    /// Utils.ToStringFromExport, and ints and bools fall back to defaults on unparsable input.
    /// </summary>
    public override void SetImportValue(string strName, string strValue) {
      switch(strName) {
        case "EditableContentID": EditableContentID = strValue.ToIntOrDefault()              ; break;
        case "ExternalSourceIdent": ExternalSourceIdent = Utils.ToStringFromExport(strValue)            ; break;
        case "ID": ID = strValue.ToIntOrDefault()                                            ; break;
        case "JeChranenaSekce": JeChranenaSekce = strValue.ToBoolOrDefault()                       ; break;
        case "MetaDescription": MetaDescription = Utils.ToStringFromExport(strValue)                    ; break;
        case "Nazev": Nazev = Utils.ToStringFromExport(strValue)                            ; break;
        case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = strValue.ToBoolOrDefault()                ; break;
        case "RelativeURL": RelativeURL = Utils.ToStringFromExport(strValue)                        ; break;
        case "SablonaContentID": SablonaContentID = strValue.ToIntOrDefault()                         ; break;
        case "SablonaID": SablonaID = strValue.ToIntOrDefault()                                   ; break;
        case "Title": Title = Utils.ToStringFromExport(strValue)                              ; break;
        case "UrlID": UrlID = strValue.ToIntOrDefault()                                      ; break;
      }
    }


    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }
    /// <summary>
    /// Same twelve names, same order, as the read, write and export methods.
    /// </summary>
    public static string[] DATA_MEMBER_NAMES={"EditableContentID","ExternalSourceIdent","ID","JeChranenaSekce","MetaDescription","Nazev","NoDefaultLanguageVersion","RelativeURL","SablonaContentID","SablonaID","Title","UrlID"};





    #region -------- Properties --------------------------------------------

    /// <summary>
    /// Zero means no EditableContent is linked; Insert creates one when it is still zero.
    /// </summary>
    public virtual int EditableContentID { get; set; }

    public virtual string ExternalSourceIdent {
      get {
        return _strExternalSourceIdent;
      }
      set {
        // The length check runs before the backing field is assigned.
        Utils__.CheckLength(value,"ExternalSourceIdent",ExternalSourceIdent_MaxLength );
        _strExternalSourceIdent = value;
      }
    }

    public virtual bool JeChranenaSekce { get; set; }

    public virtual string MetaDescription {
      get {
        return _strMetaDescription;
      }
      set {
        Utils__.CheckLength(value,"MetaDescription",MetaDescription_MaxLength );
        _strMetaDescription = value;
      }
    }

    public virtual string Nazev {
      get {
        return _strNazev;
      }
      set {
        Utils__.CheckLength(value,"Nazev",Nazev_MaxLength );
        _strNazev = value;
      }
    }

    public virtual bool NoDefaultLanguageVersion { get; set; }

    public virtual string RelativeURL {
      get {
        return _strRelativeURL;
      }
      set {
        Utils__.CheckLength(value,"RelativeURL",RelativeURL_MaxLength );
        _strRelativeURL = value;
      }
    }

    public virtual int SablonaContentID { get; set; }

    public virtual int SablonaID { get; set; }

    public virtual string Title {
      get {
        return _strTitle;
      }
      set {
        Utils__.CheckLength(value,"Title",Title_MaxLength );
        _strTitle = value;
      }
    }

    public virtual int UrlID { get; set; }

    /// <summary>
    ///  HasOne EditableContent.EditableContent
    /// </summary>
    public virtual EditableContent EditableContent {
      get {
        return DataSource.SelectByID<EditableContent>(EditableContentID);
      }
      set {
        EditableContentID = (value==null)?0:value.ID;
      }
    }

    /// <summary>
    ///  HasOne Sablona.Sablona
    /// </summary>
    public virtual Sablona SablonaContent {
      get {
        return DataSource.SelectByID<Sablona>(SablonaContentID);
      }
      set {
        SablonaContentID = (value==null)?0:value.ID;
      }
    }

    /// <summary>
    ///  HasOne Sablona.Sablona
    /// </summary>
    public virtual Sablona Sablona {
      get {
        return DataSource.SelectByID<Sablona>(SablonaID);
      }
      set {
        SablonaID = (value==null)?0:value.ID;
      }
    }

    /// <summary>
    ///  HasOne Url.Url
    /// </summary>
    public virtual Url Url {
      get {
        return DataSource.SelectByID<Url>(UrlID);
      }
      set {
        UrlID = (value==null)?0:value.ID;
      }
    }

    #endregion




    #region -------- Masters --------------------------------------------


    #endregion


    #region -------- Kids --------------------------------------------


    /// <summary>
    /// A page that is not yet saved (ID&lt;=0) returns an empty array without querying. All the
    /// Kids_ properties follow this pattern.
    /// </summary>
    public virtual MenuItem[] Kids_MenuItems { get { return (ID<=0)?(new MenuItem[0]):DataSource.SelectWhereArray<MenuItem,int>("PageID", ID, a=>a.PageID); } }

    public virtual FulltextWordLocation[] Kids_FulltextWordLocation { get { return (ID<=0)?(new FulltextWordLocation[0]):DataSource.SelectWhereArray<FulltextWordLocation,int>("PageID", ID, a=>a.PageID); } }

    public virtual ChranenaSekcePageUserGroup[] Kids_ChranenaSekcePageUserGroup { get { return (ID<=0)?(new ChranenaSekcePageUserGroup[0]):DataSource.SelectWhereArray<ChranenaSekcePageUserGroup,int>("PageID", ID, a=>a.PageID); } }

    /// <summary>
    /// Matched on ObchodniPodminkyPageID rather than PageID.
    /// </summary>
    public virtual NastaveniEShopOrder[] Kids_NastaveniEShopOrder { get { return (ID<=0)?(new NastaveniEShopOrder[0]):DataSource.SelectWhereArray<NastaveniEShopOrder,int>("ObchodniPodminkyPageID", ID, a=>a.ObchodniPodminkyPageID); } }

    public virtual ChranenaSekcePageCustomerGroup[] Kids_ChraneneSekcePageCustomerGroups { get { return (ID<=0)?(new ChranenaSekcePageCustomerGroup[0]):DataSource.SelectWhereArray<ChranenaSekcePageCustomerGroup,int>("PageID", ID, a=>a.PageID); } }

    public virtual PagePriloha[] Kids_PagesPrilohy { get { return (ID<=0)?(new PagePriloha[0]):DataSource.SelectWhereArray<PagePriloha,int>("PageID", ID, a=>a.PageID); } }

    public virtual URLRedirect[] Kids_URLRedirect { get { return (ID<=0)?(new URLRedirect[0]):DataSource.SelectWhereArray<URLRedirect,int>("PageID", ID, a=>a.PageID); } }

    public virtual PageLangSpec[] Kids_PagesLangSpecs { get { return (ID<=0)?(new PageLangSpec[0]):DataSource.SelectWhereArray<PageLangSpec,int>("PageID", ID, a=>a.PageID); } }

    /// <summary>
    /// Four settings columns can point at a page; Delete checks each of them and refuses while any
    /// one is set to this page.
    /// </summary>
    public virtual NastaveniEshop[] Kids_NastaveniEshop_TitlePage { get { return (ID<=0)?(new NastaveniEshop[0]):DataSource.SelectWhereArray<NastaveniEshop,int>("TitlePageID", ID, a=>a.TitlePageID); } }
    public virtual NastaveniEshop[] Kids_NastaveniEshop_PageNeedLogin { get { return (ID<=0)?(new NastaveniEshop[0]):DataSource.SelectWhereArray<NastaveniEshop,int>("PageNeedLoginID", ID, a=>a.PageNeedLoginID); } }
    public virtual NastaveniEshop[] Kids_NastaveniEshop_PageNotFound { get { return (ID<=0)?(new NastaveniEshop[0]):DataSource.SelectWhereArray<NastaveniEshop,int>("PageNotFoundID", ID, a=>a.PageNotFoundID); } }
    public virtual NastaveniEshop[] Kids_NastaveniEshop_PageUnauthorizedAccess { get { return (ID<=0)?(new NastaveniEshop[0]):DataSource.SelectWhereArray<NastaveniEshop,int>("PageUnauthorizedAccessID", ID, a=>a.PageUnauthorizedAccessID); } }



    #endregion

    /// <summary>
    /// True only when all twelve columns are empty, ID included.
    /// </summary>
    protected override bool IsEmptyRaw =>       FentaNex.Sys.IntExt.IsEmpty(EditableContentID) &&       FentaNex.Sys.String_Extensions.IsEmpty(ExternalSourceIdent) &&       BooleanExtensions.IsEmpty(JeChranenaSekce) &&       FentaNex.Sys.String_Extensions.IsEmpty(MetaDescription) &&       FentaNex.Sys.String_Extensions.IsEmpty(Nazev) &&       BooleanExtensions.IsEmpty(NoDefaultLanguageVersion) &&       FentaNex.Sys.String_Extensions.IsEmpty(RelativeURL) &&       FentaNex.Sys.IntExt.IsEmpty(SablonaContentID) &&       FentaNex.Sys.IntExt.IsEmpty(SablonaID) &&       FentaNex.Sys.String_Extensions.IsEmpty(Title) &&       FentaNex.Sys.IntExt.IsEmpty(UrlID) ;
    /// <summary>
    /// CopyToEx runs first, then every column is copied, including ID, so the target takes the same
    /// identity as the source.
    /// </summary>
    public override void CopyTo(Page a) {
      CopyToEx(a);
      a.EditableContentID = EditableContentID;
      a.ExternalSourceIdent = ExternalSourceIdent;
      a.ID = ID;
      a.JeChranenaSekce = JeChranenaSekce;
      a.MetaDescription = MetaDescription;
      a.Nazev = Nazev;
      a.NoDefaultLanguageVersion = NoDefaultLanguageVersion;
      a.RelativeURL = RelativeURL;
      a.SablonaContentID = SablonaContentID;
      a.SablonaID = SablonaID;
      a.Title = Title;
      a.UrlID = UrlID;
    }



    public override bool Equals(Page b) => EqualsDataEx(b);

    /// <summary>
    /// Compares EqualsEx and then all twelve columns, ID included, so two pages with equal data but
    /// different IDs are not equal. The first difference found returns false.
    /// </summary>
    public override bool EqualsDataEx(Page b) {
      if (b==null) return false;
      else if (!EqualsEx(b)) return false;
      else if (!(EditableContentID == b.EditableContentID)) return false;
      else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(ExternalSourceIdent, b.ExternalSourceIdent)) return false;
      else if (!(ID == b.ID)) return false;
      else if (!(JeChranenaSekce == b.JeChranenaSekce)) return false;
      else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(MetaDescription, b.MetaDescription)) return false;
      else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(Nazev, b.Nazev)) return false;
      else if (!(NoDefaultLanguageVersion == b.NoDefaultLanguageVersion)) return false;
      else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(RelativeURL, b.RelativeURL)) return false;
      else if (!(SablonaContentID == b.SablonaContentID)) return false;
      else if (!(SablonaID == b.SablonaID)) return false;
      else if (!FentaNex.Sys.String_Extensions.EqualsNotNull(Title, b.Title)) return false;
      else if (!(UrlID == b.UrlID)) return false;
      else return true;
    }
    #region -------- language -----------------------------------------------
    /// <summary>
    /// The Page itself is the master language version; PageLangSpec rows are its slaves.
    /// </summary>
    public virtual ILangObject MasterLangVersion { get { return this; } }
    public virtual ILangObject[] SlaveLangSpec { get {return Kids_PagesLangSpecs; } }

    public virtual ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)        => CreateLanguageVersionEx(lang, bNastavHodnoty);

    /// <summary>
    /// Builds the PageLangSpec for lang with its own saved copy of this page's EditableContent.
    /// Nazev comes from lang.GetUpdatedNazev only when bNastavHodnoty is true; otherwise it is
    /// null. The spec is saved with UpdateSmart, and a Clone of it is returned.
    /// </summary>
    public PageLangSpec CreateLanguageVersionEx(Language lang, bool bNastavHodnoty)       {
      var a=new PageLangSpec(DataSource) {
        LanguageID=lang.ID,
        Page=this,
        EditableContent=EditableContent.CreateCopyAndSave(this.EditableContent),
        Nazev= bNastavHodnoty ? lang.GetUpdatedNazev(Nazev) : null,
      };
      a.UpdateSmart();
      return a.Clone();
    }

    #endregion


    /// <summary>
    /// Looked up anew for DataSource.Status.CurrentLanguage on each access. The Lang getters below
    /// use ?. on it because it can be null.
    /// </summary>
    public IPageLangSpecData LangSpecData => this.FindLangCommonData<Page, IPageLangSpecData>(DataSource.Status.CurrentLanguage);

    /// <summary>
    /// Built from Sablona with the default name "default"; InnerTemplate uses SablonaContent and
    /// "stránka".
    /// </summary>
    public Template OuterTemplate       => new Template(Sablona, DataSource.Nastaveni.SablonaKategorie, "default", DataSource);

    public Template InnerTemplate       => new Template(SablonaContent, DataSource.Nastaveni.SablonaKategorieContent, "stránka", DataSource);

    public object MainObject => this;

    /// <summary>
    /// Set new db title page
    /// Purify and save url
    /// </summary>
    public static void UpdateTitlePage(IDataManager dataSource) {
      var titleUrl =dataSource.Status.Nastaveni.TitleUrl;
      if (titleUrl==null) {
        var titlePage = dataSource.Status.Nastaveni.TitlePage;
        if (titlePage != null) titleUrl = titlePage.Url;
      }
      if (titleUrl == null) return;
      if (titleUrl.URL!="/") {
        Url.PurifyAllUrl(dataSource);
        Url urlAtHome= Url.FindByURL("/", dataSource);
        if (urlAtHome!=null) {
          var lang=dataSource.Status.DefaultLanguage;
          urlAtHome.URL=Url.GetUniqueURL("Page",lang,dataSource);
          urlAtHome.UpdateSmart();
        }
        titleUrl.URL="/";
        titleUrl.UpdateSmart();
      }
    }

    /// <summary>
    /// Returns null when no Url matches.
    /// </summary>
    public static Page FindByURL(string strURL, IDataManager dataSource) => Url.FindByURL(strURL,dataSource)?.Page;     

    public static Page[] FilterPagesHavingLanguage(Page[] arrPages, Language lang) => arrPages.Where(page=>page.HasLanguageVersion(lang)).ToArray();

    /// <summary>
    /// Returns the first match in the order given by SelectWhereArray, or null when no page has
    /// that ident.
    /// </summary>
    public static Page FindByExternalSourceIdentFirst(string strExternalID, IDataManager dataSource) {
      var a=FindByExternalSourceIdent(strExternalID, dataSource);
      return a.Length>0 ? a[0] : null;
    }
    public static Page[] FindByExternalSourceIdent(string strExternalID, IDataManager dataSource) => dataSource.SelectWhereArray<Page, string>("ExternalSourceIdent", strExternalID, a=>a.ExternalSourceIdent);

    /// <summary>
    /// Distinct menus across all menu items, so a page listed twice in one menu yields that menu
    /// once.
    /// </summary>
    public virtual Menu[] Menus => MenuItems.Select(a=>a.Menu).Distinct().ToArray();
      
    public virtual MenuItem[] MenuItems => Kids_MenuItems;

    public virtual MenuItem MenuItemFirst => MenuItems.FirstOrDefault();

    public virtual string MenusNazvy =>Menus.Select(menu=>menu.Nazev).JoinStrings("; ");

    public virtual string MenuItemsNazvy => MenuItems.Select(menu=>menu.Nazev).JoinStrings("; ");

    /// <summary>
    /// An unsaved page (ID 0) is never the title page, even when TitlePageID is 0.
    /// </summary>
    public virtual bool JeTitulniStrana => ID>0 && ID==DataSource.Status.Nastaveni.TitlePageID;

    public virtual Sablona SablonaVnejsi => OuterTemplate?.Sablona;

    public virtual Sablona SablonaVnitrni => InnerTemplate?.Sablona;

    /// <summary>
    /// Falls back to the Sablona named "default"; the result can still be null if that lookup finds
    /// nothing.
    /// </summary>
    public Sablona SablonaOrDefault {
      get {
        Sablona result=Sablona;
        if (result==null) result=Sablona.FindByNazev("default",DataSource);
        return result;
      }
    }

    /// <summary>
    /// The getter returns null when the page has no Url.
    /// </summary>
    public virtual string URL {  
      get=>Url?.URL;
      set=>Url.URL=value;
    }
    
    /// <summary>
    /// The getter returns null when there is no language data for the current language or it has no
    /// Url.
    /// </summary>
    public virtual string URLLang {
      get {
        var url=UrlLang;
        return url==null ? null : url.URL;
      }
      set {
        var url=UrlLang;
        if (url==null) {
          Debug.WriteLine("problem");

        }
        url.URL=value;
      }
    }

    /// <summary>
    /// Always the default language, whatever the current language is; LangSpecData uses the current
    /// one.
    /// </summary>
    public Language Language => DataSource.Status.DefaultLanguage;
    
    public virtual string NazevLang { get=>LangSpecData?.Nazev;
      set=>LangSpecData.Nazev=value;
    }
    public virtual string MetaDescriptionLang { get=>LangSpecData?.MetaDescription;
      set=>LangSpecData.MetaDescription=value;
    }
    public virtual string TitleLang { get=>LangSpecData?.Title;
      set=>LangSpecData.Title=value;
    }
    public virtual Url UrlLang {
      get {
        var langSpec=LangSpecData;
        if (langSpec==null) return null;
        return langSpec.Url;
      }
    }
    public virtual EditableContent EditableContentLang => LangSpecData?.EditableContent;
    
    /// <summary>
    /// Falls back to NazevLang when TitleLang is empty. TitleSure does the same with the
    /// master-language Title and Nazev.
    /// </summary>
    public virtual string TitleLangSure => TitleLang.IsNotEmpty() ? TitleLang : NazevLang;
 
    public virtual EditableContent EditableContentSure => EditableContent;
    
    public virtual string TitleSure =>Title.IsNotEmpty() ? Title : Nazev;
    
    public virtual Priloha[] Prilohy => PagePriloha.GetPrilohyForPage(this);
    /// <summary>
    /// Empty array, not null, when the page has no Url.
    /// </summary>
    public virtual UrlOdkaz[] Odkazy => Url?.Kids_UrlOdkazy_UrlTarget ?? new UrlOdkaz[0];
    
    public virtual CustomerGroup[] ChranenaSekceCustomerGroups => Kids_ChraneneSekcePageCustomerGroups.Select(a=>a.CustomerGroup).ToArray();

    

    /// <summary>
    /// Adds a link only when none exists yet, so calling it twice leaves one row.
    /// RemoveChranenaSekceCustomerGroup does nothing when no link is found.
    /// </summary>
    public virtual void AddChranenaSekceCustomerGroup(CustomerGroup group) {
      var pagegroup=FindChranenaSekceCustomerGroup(group);
      if (pagegroup==null) {
        pagegroup=new ChranenaSekcePageCustomerGroup(DataSource){
          Page=this,
          CustomerGroup=group
        };
        pagegroup.UpdateSmart();
      }
    }

    public virtual void RemoveChranenaSekceCustomerGroup(CustomerGroup group) {
      var pagegroup=FindChranenaSekceCustomerGroup(group);
      if (pagegroup!=null) pagegroup.DeleteSmart();
    }

    public ChranenaSekcePageCustomerGroup FindChranenaSekceCustomerGroup(CustomerGroup group) {
      return ChranenaSekcePageCustomerGroup.FindBy(this,group);
    }

    /// <summary>
    /// Same add-once pattern as the customer group links, applied to PagePriloha rows.
    /// </summary>
    public virtual void AddPriloha(Priloha priloha) {
      var prilohaPage=FindPagePriloha(priloha);
      if (prilohaPage==null) {
        prilohaPage=new PagePriloha(DataSource){
          Page=this,
          Priloha=priloha
        };
        prilohaPage.UpdateSmart();
      }
    }

    public virtual void RemovePriloha(Priloha group) {
      var prilohaPage=FindPagePriloha(group);
      if (prilohaPage!=null) prilohaPage.DeleteSmart();
    }

    public PagePriloha FindPagePriloha(Priloha group) {
      return PagePriloha.FindByPageAndPriloha(this,group);
    }

    /// <summary>
    /// Starts with the default language code, then adds one code per distinct LanguageID among the
    /// spec rows. A second spec for the same language overwrites the first entry. A spec for the
    /// default language would repeat its code. The order of the added codes follows the
    /// dictionary's enumeration.
    /// </summary>
    public string LangVerzeStr {
      get {
        string result=DataSource.Status.DefaultLanguage.LangCode;
        var dict=new SafeDictionary<int, string>();
        foreach (var languageVersion in Kids_PagesLangSpecs) dict[languageVersion.LanguageID]=languageVersion.Language.LangCode;
        foreach (var lang in dict.Values) result += ", "+lang;
        return result;
      }
    }
    /// <summary>
    /// Joins each menu item's FullPath with "; "; empty string when the page is in no menu.
    /// </summary>
    public string MenuAllStr { 
      get {
        string result="";
        foreach (var item in Kids_MenuItems) {
          if (result.Length>0) result += "; ";
          result += item.FullPath;
        }
        return result;
      }
    }
    /// <summary>
    /// Fills a spec from the master values without saving it. UrlID is set to 0, so the spec starts
    /// with no Url of its own.
    /// </summary>
    public void Init(PageLangSpec pageSpec, int nCurrLangID) {
      pageSpec.LanguageID = nCurrLangID;
      pageSpec.PageID = ID;
      pageSpec.MetaDescription = MetaDescription;
      pageSpec.Nazev = Nazev;
      pageSpec.Title = Title;
      pageSpec.UrlID = 0;
    }
    
    /// <summary>
    /// PageLangSpec objects keyed by int; UpdateSmart saves each of them after saving the page.
    /// </summary>
    private readonly SafeDictionary<int, PageLangSpec> arrChangedLangSpec = new SafeDictionary<int, PageLangSpec>();



    #region -------- Konstruktory --------------------------------------------

    public Page(IDataManager dataSource) : base(dataSource) {
    }

    /// <summary>
    /// Acts only on an unsaved page that has no Sablona, and assigns the "default" fallback.
    /// </summary>
    public void InitNew() {
      if (ID==0 && Sablona==null) {
        Sablona=SablonaOrDefault;
      }
    }  


    #endregion

    #region -------- Methods --------------------------------------------

    public UrlOdkaz[] OdkazyProSkupinu(UrlOdkazSkupina skupina) => Url.OdkazyProSkupinu(skupina);

    public void Attach(Priloha pril) => PagePriloha.Attach(this,pril);
    
    public void Detach(Priloha pril) => PagePriloha.Detach(this,pril);

    /// <summary>
    /// An unprotected page allows everyone. A protected page rejects a null customer or a customer
    /// without a group. Otherwise access needs a ChranenaSekcePageCustomerGroup row for this page
    /// with the customer's group ID.
    /// </summary>
    public bool JeCustomerAutorizovan(Customer customer)  {
      if (!JeChranenaSekce) return true;
      if (customer==null) return false;
      var group=customer.CustomerGroup;
      if (group==null) return false;
      var arrr=DataSource.SelectWhere<ChranenaSekcePageCustomerGroup, int>("PageID", ID, a=>a.PageID).Where(a=>a.CustomerGroupID==group.ID).ToArray();
      return arrr.Length>0;
    }

    #region -------- Insert, Update & Delete --------------------------------------------

    /// <summary>
    /// Inserting an already-saved page throws. An empty EditableContent is inserted first so its id
    /// can be stored. The Url is ensured before the raw insert. Fulltext runs last, once the page
    /// has its ID.
    /// </summary>
    public override void Insert() {
      if (ID!=0) throw new Exception("Vnitřní chyba: Page.Insert() - ID is not null");
      if (EditableContentID==0) {
        var a=new EditableContent(DataSource);
        a.Insert();
        Debug.Assert(a.ID!=0);
        EditableContentID=a.ID;
      }
      EnsureURLNoSave();
      DataSource.InsertRaw(this);
      UpdateFulltext();
    }

    /// <summary>
    /// The Url is saved with UpdateSmart before being assigned, so it has an ID when UrlID is set.
    /// The page itself is not saved here. The new Url is built from Nazev.
    /// </summary>
    private void EnsureURLNoSave() {
      if (UrlID==0) {
        var a=new Url(UrlType.EType.Page, DataSource, Nazev, null);
        a.UpdateSmart();
        Url=a;
      }
    }

    /// <summary>
    /// The page row is saved first; only then are the stored language specs saved.
    /// </summary>
    public override void UpdateSmart() { base.UpdateSmart();
      foreach(var pageLangSpec in arrChangedLangSpec.Values) pageLangSpec.UpdateSmart();
    }

    /// <summary>
    /// Also creates a Url for pages saved without one, before the raw update writes UrlID.
    /// </summary>
    public override void Update() {
      EnsureURLNoSave();
      DataSource.UpdateRaw(this);
      UpdateFulltext();
    }

    /// <summary>
    /// The fulltext index is rebuilt only when the data source runs at the server.
    /// </summary>
    public virtual void UpdateFulltext() {
      if (DataSource.RunsAtServer)
        FulltextWordLocation.UpdatePage(this);
    }

    /// <summary>
    /// For a title page, the settings are first cleared through CisteniTitlePage and then checked
    /// again; it throws only if the page is still referenced. The other three settings links throw
    /// at once. Menu items are kept with PageID 0, while group links, specs and attachment links
    /// are deleted. The content and Url are read before the page row goes and deleted after it,
    /// since the page row refers to them by id.
    /// </summary>
    public override void Delete() {
      if (Kids_NastaveniEshop_TitlePage.Length>0) {
        var nastaveni=NastaveniEshop.GetMe(DataSource);
        nastaveni.CisteniTitlePage();
        if (Kids_NastaveniEshop_TitlePage.Length>0) {
          throw new ExceptionMessage("Tato stránka je nastavena jako titulní, nelze ji smazat.");
        }
      }
      if (Kids_NastaveniEshop_PageNeedLogin.Length>0) throw new ExceptionMessage("Tato stránka je nastavena jako \"need login\" stránka, nelze ji smazat.");
      if (Kids_NastaveniEshop_PageNotFound.Length>0) throw new ExceptionMessage("Tato stránka je nastavena jako \"404 - not found\" stránka, nelze ji smazat.");
      if (Kids_NastaveniEshop_PageUnauthorizedAccess.Length>0) throw new ExceptionMessage("Tato stránka je nastavena jako \"Unauthorized access\" stránka, nelze ji smazat.");
      var editablecontent=EditableContent;
      foreach (MenuItem menuitem in Kids_MenuItems) {
        menuitem.PageID=0;
        menuitem.Update();
      }
      foreach (ChranenaSekcePageCustomerGroup groupPage in Kids_ChraneneSekcePageCustomerGroups) groupPage.Delete();
      foreach (PageLangSpec langSpec in Kids_PagesLangSpecs) langSpec.Delete();
      foreach (var prilohaPage in Kids_PagesPrilohy) prilohaPage.DeleteSmart();
      var url=Url;
      DataSource.DeleteRaw(this);
      if (editablecontent!=null) editablecontent.Delete();
      if (url!=null) url.Delete();
    }

    #endregion


    /// <summary>
    /// Breadcrumbs come from the page's Url.
    /// </summary>
    public DrobeckovaNavigace GetDrobeckovaNavigace(EDrobeckovaNavigaceSelect eSelect, string strDefaultHomeNameCZ) => Url.GetDrobeckovaNavigace(eSelect,strDefaultHomeNameCZ);

    #endregion

  }
}
