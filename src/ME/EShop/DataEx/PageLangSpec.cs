/*
 * Stores one language version of a page and keeps the rows it depends on in step with it.
 * ReadFrom, SetValue, SetImportValue and SaveToDict move the same eight columns between SQL
 * readers, loose values, import text and the save dictionary. The navigation properties turn the
 * stored ids into objects through DataSource on every read. Insert and Update first run
 * PrepareForUpdate, which fills in the name and makes sure an editable content and a URL exist and
 * are saved, then write the row and refresh the fulltext index. Many members forward to the owning
 * Page, so PageID must resolve to a page for them to work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web.UI;
using System.Windows.Forms;

using FentaNex.Data.Sql;
using FentaNex.Drawing;
using FentaNex.IO;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Security.Cryptography;
using FentaNex.Text;
using ME.DataGridEx;
using ME.Ut;

using Path = FentaNex.IO.Path;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// 
    /// PageLangSpec
    /// 
    /// </summary>
    [Serializable]

    public class PageLangSpec : BaseDataObjectEx<PageLangSpec>, IEditableContentLang, IUrlOld, IHasID, ICmsGenHeaderTags, IHasNazev, IHasMetaDescription, ILangObjectEdit, ILangObject, ME.EShop.Common.IHasIDataManager, IHasLanguage, IHasUpdateSmart, IHasDelete, IHasLanguageID, IComboMaster<PageLangSpec>, IComboComponent<PageLangSpec>, IHasDeleteSmart, IHasStoredValue<PageLangSpec>, IHasInsert, IHasUpdate, IHasChanged, IHasCopyTo<PageLangSpec>, IHasDuplicatingCleanup<PageLangSpec>, IPageLangSpecData, ILangCommonData, IHasUrl, ILangObjectUrl, ICmsGenTemplates
    {
        public const String TABLE_NAME = "PagesLangSpecs";
        /// <summary>
        /// Column names in the order SqlToTextBuilder writes the values, so the two have to change
        /// together.
        /// </summary>
        public const String SqlToTextBuilderHeader = "EditableContentID;ID;LanguageID;MetaDescription;Nazev;PageID;Title;UrlID";

        public override String DBTableName
        {
            get
            {
                return TABLE_NAME;
            }
        }

        public override void ReadFrom(SqlDataReader rd)
        {
            EditableContentID = rd.GetInt32("EditableContentID");
            ID = rd.GetInt32("ID");
            LanguageID = rd.GetInt32("LanguageID");
            MetaDescription = rd.GetString("MetaDescription");
            Nazev = rd.GetString("Nazev");
            PageID = rd.GetInt32("PageID");
            Title = rd.GetString("Title");
            UrlID = rd.GetInt32("UrlID");

            // Called only after all eight columns are assigned, so whatever it does sees a fully
            // loaded object.
            ReadFromFinish();
        }

        public override void SetValue(String strName, Object objValue)
        {
            // Unknown names reach the default branch and are ignored. Integer columns that cannot
            // be converted become 0, and string columns get null when the value is not a String.
            switch (strName)
            {
                case "EditableContentID":
                    EditableContentID = objValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "LanguageID":
                    LanguageID = objValue.ToIntOrDefault(0);
                    break;
                case "MetaDescription":
                    MetaDescription = objValue as String;
                    break;
                case "Nazev":
                    Nazev = objValue as String;
                    break;
                case "PageID":
                    PageID = objValue.ToIntOrDefault(0);
                    break;
                case "Title":
                    Title = objValue as String;
                    break;
                case "UrlID":
                    UrlID = objValue.ToIntOrDefault(0);
                    break;
                default:
                    break;
            }
        }

        public override void SaveToDict(IDictionary<String, Object> dict, Boolean bSaveID)
        {
            // Foreign-key ids go through NullifyZero while the three strings are stored as they
            // are. ID is added only when bSaveID is true; otherwise the dictionary holds just the
            // seven other columns.
            dict["EditableContentID"] = EditableContentID.NullifyZero();
            dict["LanguageID"] = LanguageID.NullifyZero();
            dict["MetaDescription"] = MetaDescription;
            dict["Nazev"] = Nazev;
            dict["PageID"] = PageID.NullifyZero();
            dict["Title"] = Title;
            dict["UrlID"] = UrlID.NullifyZero();

            if (bSaveID) dict["ID"] = ID;
        }

        public static new void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            // Values are read from the reader by column name, not through the typed getters used
            // in ReadFrom, and are appended in the header's order.
            Utils.AddInt(rd["EditableContentID"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["LanguageID"], sb);
            Utils.AddString(rd["MetaDescription"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddInt(rd["PageID"], sb);
            Utils.AddString(rd["Title"], sb);
            Utils.AddInt(rd["UrlID"], sb);
        }

        public override void SetImportValue(String strName, String strValue)
        {
            // Import counterpart of SetValue with the same names and the same 0 default for ids,
            // except that strings are first passed through ToStringFromExport.
            switch (strName)
            {
                case "EditableContentID":
                    EditableContentID = strValue.ToIntOrDefault(0);
                    break;
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "LanguageID":
                    LanguageID = strValue.ToIntOrDefault(0);
                    break;
                case "MetaDescription":
                    MetaDescription = strValue.ToStringFromExport();
                    break;
                case "Nazev":
                    Nazev = strValue.ToStringFromExport();
                    break;
                case "PageID":
                    PageID = strValue.ToIntOrDefault(0);
                    break;
                case "Title":
                    Title = strValue.ToStringFromExport();
                    break;
                case "UrlID":
                    UrlID = strValue.ToIntOrDefault(0);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same columns as the header constant. A new column has to be added here and in ReadFrom,
        /// SetValue, SetImportValue, SaveToDict and SqlToTextBuilder.
        /// </summary>
        public static new String[] DATA_MEMBER_NAMES = new String[] { "EditableContentID", "ID", "LanguageID", "MetaDescription", "Nazev", "PageID", "Title", "UrlID" };
        public override String[] DataMemberNames
        {
            get
            {
                return DATA_MEMBER_NAMES;
            }
        }


        /// <summary>
        /// Id of this version's own editable content. PrepareForUpdate sets it before the row is
        /// written.
        /// </summary>
        public virtual Int32 EditableContentID { get; set; }

        public virtual Int32 LanguageID { get; set; }

        protected String _strMetaDescription;
        public virtual String MetaDescription
        {
            get
            {
                return _strMetaDescription;
            }

            set
            {
                // Every assignment is checked against the 1000-character limit below, including
                // assignments from ReadFrom, SetValue and CopyTo.
                Utils__.CheckLength(value, "MetaDescription", MetaDescription_MaxLength);

                _strMetaDescription = value;
            }
        }

        public const Int32 MetaDescription_MaxLength = 1000;

        protected String _strNazev;
        public virtual String Nazev
        {
            get
            {
                return _strNazev;
            }

            set
            {
                // Checked against Nazev_MaxLength, so names of up to 250 characters pass.
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);

                _strNazev = value;
            }
        }

        public const Int32 Nazev_MaxLength = 250;

        public virtual Int32 PageID { get; set; }

        protected String _strTitle;
        public virtual String Title
        {
            get
            {
                return _strTitle;
            }

            set
            {
                // Same check, using the 250-character Title_MaxLength.
                Utils__.CheckLength(value, "Title", Title_MaxLength);

                _strTitle = value;
            }
        }

        public const Int32 Title_MaxLength = 250;

        /// <summary>
        /// Id of the Url row that PrepareForUpdate reuses or creates and then rebuilds from Nazev
        /// and Language.
        /// </summary>
        public virtual Int32 UrlID { get; set; }



        /// <summary>
        /// 
        /// EditableContent
        /// 
        /// </summary>
        public virtual EditableContent EditableContent
        {
            get
            {
                // Each read loads the object from DataSource again, because nothing is cached. The
                // setter stores only the id and turns null into 0.
                return DataSource.SelectByID<EditableContent>(EditableContentID);
            }

            set
            {
                EditableContentID = value != null ? value.ID : 0;
            }
        }

        /// <summary>
        /// 
        /// Language
        /// 
        /// </summary>
        public virtual Language Language
        {
            get
            {
                return DataSource.SelectByID<Language>(LanguageID);
            }

            set
            {
                LanguageID = value != null ? value.ID : 0;
            }
        }

        /// <summary>
        /// 
        /// Page
        /// 
        /// </summary>
        public virtual Page Page
        {
            get
            {
                // Page is the master version. Most language-related members below read through
                // this getter, so each of them does its own lookup.
                return DataSource.SelectByID<Page>(PageID);
            }

            set
            {
                PageID = value != null ? value.ID : 0;
            }
        }

        /// <summary>
        /// 
        /// Url
        /// 
        /// </summary>
        public virtual Url Url
        {
            get
            {
                return DataSource.SelectByID<Url>(UrlID);
            }

            set
            {
                UrlID = value != null ? value.ID : 0;
            }
        }

        /// <summary>
        /// 
        /// FulltextWordLocations
        /// 
        /// </summary>
        public virtual FulltextWordLocation[] Kids_FulltextWordLocation
        {
            get
            {
                // An object whose ID is 0 or less gets an empty array without a query. Otherwise
                // rows are matched on their PageLangSpecID column.
                return (ID > 0) ? DataSource.SelectWhereArray<FulltextWordLocation, Int32>("PageLangSpecID", ID, delegate(FulltextWordLocation a) { return a.PageLangSpecID; }) : new FulltextWordLocation[0];
            }
        }


        /// <summary>
        /// 
        /// IsEmptyRaw
        /// 
        /// </summary>
        protected override Boolean IsEmptyRaw
        {
            get
            {
                // ID is left out, so an object counts as empty when all seven data columns are
                // empty, whatever its id.
                return
                    EditableContentID.IsEmpty() &&
                    LanguageID.IsEmpty() &&
                    MetaDescription.IsEmpty() &&
                    Nazev.IsEmpty() &&
                    PageID.IsEmpty() &&
                    Title.IsEmpty() &&
                    UrlID.IsEmpty();
            }
        }


        /// <summary>
        /// 
        /// CopyTo
        /// 
        /// </summary>
        public override void CopyTo(PageLangSpec a)
        {
            // CopyToEx runs first. Then every column, ID included, is overwritten, so the target
            // also takes on this object's identity.
            CopyToEx(a);

            a.EditableContentID = EditableContentID;
            a.ID = ID;
            a.LanguageID = LanguageID;
            a.MetaDescription = MetaDescription;
            a.Nazev = Nazev;
            a.PageID = PageID;
            a.Title = Title;
            a.UrlID = UrlID;
        }


        /// <summary>
        /// 
        /// Equals
        /// 
        /// </summary>
        public override Boolean Equals(PageLangSpec b)
        {
            return EqualsDataEx(b);
        }

        /// <summary>
        /// Returns false on null first, then on the base comparison in EqualsEx, then column by
        /// column. Strings are compared with EqualsNotNull and the ids by value.
        /// </summary>
        public override Boolean EqualsDataEx(PageLangSpec b)
        {
            if (b == null) return false;
            if (!EqualsEx(b)) return false;

            if (EditableContentID != b.EditableContentID) return false;
            if (ID != b.ID) return false;
            if (LanguageID != b.LanguageID) return false;
            if (!MetaDescription.EqualsNotNull(b.MetaDescription)) return false;
            if (!Nazev.EqualsNotNull(b.Nazev)) return false;
            if (PageID != b.PageID) return false;
            if (!Title.EqualsNotNull(b.Title)) return false;
            if (UrlID != b.UrlID) return false;

            return true;
        }


        /// <summary>
        /// 
        /// IEditableContentLang
        /// 
        /// </summary>
        public Boolean NoDefaultLanguageVersion
        {
            get
            {
                // This and the members down to CreateLanguageVersionAndInsert delegate to Page, so
                // they report the master page's setting and language versions rather than anything
                // stored on this row.
                return Page.NoDefaultLanguageVersion;
            }
        }

        public ILangObject MasterLangVersion
        {
            get
            {
                return Page;
            }
        }

        public ILangObject[] SlaveLangSpec
        {
            get
            {
                return Page.Kids_PagesLangSpecs;
            }
        }

        public ILangObject CreateLanguageVersionAndInsert(Language lang, Boolean bNastavHodnoty)
        {
            // The page creates the new language version, not this object.
            return Page.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
        }


        /// <summary>
        /// 
        /// InnerTemplate
        /// 
        /// </summary>
        public Template InnerTemplate
        {
            get
            {
                // The templates and main object come from the owning page; this class keeps no
                // template of its own.
                return PageOwner.InnerTemplate;
            }
        }

        /// <summary>
        /// 
        /// MainObject
        /// 
        /// </summary>
        public Object MainObject
        {
            get
            {
                return PageOwner.MainObject;
            }
        }

        /// <summary>
        /// 
        /// OuterTemplate
        /// 
        /// </summary>
        public Template OuterTemplate
        {
            get
            {
                return PageOwner.OuterTemplate;
            }
        }

        /// <summary>
        /// 
        /// PageOwner
        /// 
        /// </summary>
        public Page PageOwner
        {
            get
            {
                return Page;
            }
        }


        /// <summary>
        /// 
        /// PrepareForUpdate
        /// 
        /// </summary>
        public void PrepareForUpdate()
        {
            // The page's name is passed to the language to fill in, and only when the name is
            // empty.
            if (Nazev.IsEmpty()) Nazev = Language.GetUpdatedNazev(Page.Nazev);

            var ec = EditableContent;
            // When no content is linked, the page's content is copied and saved through
            // CreateCopyAndSave, so the language version edits its own copy.
            if (ec == null) ec = EditableContent.CreateCopyAndSave(Page.EditableContent);

            // když je prázdný text, dáme do langverze text z originálu
            if (ec.TextDataEx.IsEmpty())
            {
                var strT = Page.EditableContent.TextDataEx;
                if (strT.IsNotEmpty())
                {
                    ec.TextDataEx = strT;
                }
            }

            // Saved before the assignment below because the EditableContent setter keeps only
            // ec.ID.
            ec.UpdateSmart();

            EditableContent = ec;

            // Same pattern for the URL: reuse the existing one or create a new one of type
            // PageLangSpec, rebuild it, save it, and only then store its id.
            var url = Url;
            if (url == null) url = new Url(UrlType.EType.PageLangSpec, DataSource);

            // Runs after the Nazev fallback at the top of the method, so an empty name has already
            // been filled in before it shapes the URL.
            url.SetURLByNazevAndLang(Nazev, Language);
            url.UpdateSmart();

            Url = url;
        }


        /// <summary>
        /// 
        /// Insert
        /// 
        /// </summary>
        public override void Insert()
        {
            // Runs before base.Insert so the new row is written with EditableContentID and UrlID
            // already set.
            PrepareForUpdate();

            base.Insert();

            // Done after the insert, and takes the editable URL settings from the master page's
            // URL.
            Url.CopyEditablesFrom(Page.Url);

            UpdateFulltext();
        }


        /// <summary>
        /// 
        /// Update
        /// 
        /// </summary>
        public override void Update()
        {
            // The preparation repeats on every update. A removed content or URL is recreated, and
            // the URL is rebuilt from the current name.
            PrepareForUpdate();

            base.Update();

            UpdateFulltext();
        }

        public virtual void UpdateFulltext()
        {
            // The index is refreshed only when the data source runs at the server. Otherwise
            // Insert and Update save the row without touching fulltext entries.
            if (DataSource.RunsAtServer) FulltextWordLocation.UpdatePageLangSpec(this);
        }


        /// <summary>
        /// 
        /// FindByNazev
        /// 
        /// </summary>
        public static PageLangSpec FindByNazev(String strNazev, ME.EShop.Common.IDataManager dataSource)
        {
            // Exact match on Nazev. If several rows share a name, only the one SelectWhereFirst
            // yields is returned.
            return dataSource.SelectWhereFirst<PageLangSpec, String>("Nazev", strNazev, delegate(PageLangSpec a) { return a.Nazev; });
        }

        /// <summary>
        /// 
        /// URL
        /// 
        /// </summary>
        public String URL
        {
            get
            {
                // Needs a loaded Url. After Insert or Update, PrepareForUpdate has linked one.
                return Url.URL;
            }
        }

        /// <summary>
        /// 
        /// TitleLang
        /// 
        /// </summary>
        public String TitleLang
        {
            get
            {
                return TitleSure;
            }
        }

        /// <summary>
        /// 
        /// TitleSure
        /// 
        /// </summary>
        public String TitleSure
        {
            get
            {
                // A non-empty Title always wins. If Title is empty and Nazev is "Contacts", the
                // result is "Contacts".
                return Title.IsNotEmpty() ? Title : Nazev;
            }
        }

        /// <summary>
        /// 
        /// MetaDescriptionLang
        /// 
        /// </summary>
        public String MetaDescriptionLang
        {
            get
            {
                // Unlike the title, there is no fallback: an empty MetaDescription is returned as
                // it is.
                return MetaDescription;
            }
        }

        /// <summary>
        /// 
        /// EditableContentSure
        /// 
        /// </summary>
        public virtual EditableContent EditableContentSure
        {
            get
            {
                return GetEditableContentSure();
            }
        }

        /// <summary>
        /// Reading EditableContentSure can write to the database. With no content linked, the
        /// master's content is copied and saved and its id is stored, then Update runs, which
        /// repeats PrepareForUpdate and the fulltext refresh.
        /// </summary>
        private EditableContent GetEditableContentSure()
        {
            var ec = this.EditableContent;

            if (ec == null)
            {
                var ecFromMaster = Page.EditableContentSure;
                ec = EditableContent.CreateCopyAndSave(ecFromMaster);
                EditableContentID = ec.ID;
                Update();
            }

            return ec;
        }

        /// <summary>
        /// 
        /// EditableContentLang
        /// 
        /// </summary>
        public virtual EditableContent EditableContentLang
        {
            get
            {
                // This and NazevLang answer from the page, not from this version's own
                // EditableContent or Nazev.
                return Page.EditableContentLang;
            }
        }

        /// <summary>
        /// 
        /// NazevLang
        /// 
        /// </summary>
        public String NazevLang
        {
            get
            {
                return Page.NazevLang;
            }
        }


        /// <summary>
        /// 
        /// Constructor
        /// 
        /// </summary>
        public PageLangSpec(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
        {
        }


        /// <summary>
        /// 
        /// Delete
        /// 
        /// </summary>
        public override void Delete()
        {
            // The URL is fetched while the row still exists and is removed only after DeleteRaw.
            // The linked EditableContent is not deleted here.
            var url = Url;

            DataSource.DeleteRaw<PageLangSpec>(this);

            if (url != null) url.DeleteSmart();
        }
    }
}
