/*
 * Holds one row of the MenuItems table and the menu-tree behaviour built on it. Rows enter through
 * ReadFrom, SetValue or SetImportValue and leave through SaveToDict or SqlToTextBuilder, with
 * every string passing a length check in its setter. Linked records (page, product, category,
 * article, attachment, parent item, child items, language specs) are not stored here: each access
 * loads them again from DataSource by the stored ID. The link fields decide the item's Url, link
 * type and language visibility, while DataSource.Status supplies the current language, customer
 * and URL. Several child getters renumber Poradi and save the changed rows as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using FentaNex.IO;
using CT = FentaNex.Collections.Generic.IEnumerable_Extensions;
using FentaNex.FileFormat.Html.Enum;

namespace ME.EShop.DataEx
{
    // *****************************    ina_PageNameForAttr_GeneratorAna_TableData    *****************************

    [System.Diagnostics.DebuggerDisplay("{FullPathPlusSlash}")]
    public class MenuItem : BaseDataObjectEx<MenuItem>, IMenuItemLangSpecData, ILangCommonData, IHasLanguage, FentaNex.Sys.IHasChanged,
        FentaNex.Sys.IHasStoredValue<MenuItem>, ILangObjectEdit, ILangObject, ME.EShop.Common.IHasIDataManager,
        FentaNex.Sys.IHasNazev, FentaNex.Sys.IHasID, FentaNex.Sys.IHasUpdateSmart, FentaNex.Sys.IHasDelete,
            IMenuLike
    {
        /// <summary>
        /// Returned by DBTableName, so every generic DataSource query for MenuItem targets this
        /// table.
        /// </summary>
        public const string TABLE_NAME = "MenuItems";

        /// <summary>
        /// Předpřipravený header prvků atributu SELECT (nikoliv WHERE) pro SQL příkaz.
        /// </summary>
        public const string SqlToTextBuilderHeader = "AkceID;ClanekID;ExternalSourceIdent;ID;IsPageType;KategorieID;MasterImageID;MenuID;Nazev;NoDefaultLanguageVersion;OtevritVNovemOkne;PageID;ParentItemID;Poradi;PrilohaID;ProduktID;Title;URL";

        /// <summary>
        /// Maximální délka textu v databazi (Ne nutně délka proměnné!)
        /// </summary>
        public const int ExternalSourceIdent_MaxLength = 150;
        /// <summary>
        /// Like ExternalSourceIdent_MaxLength, each limit is enforced by its property setter
        /// through Utils__.CheckLength before the value is stored, so values read from SQL or
        /// import pass the same check.
        /// </summary>
        public const int Nazev_MaxLength = 250;
        public const int Title_MaxLength = 150;
        public const int URL_MaxLength = 300;
        /// <summary>
        /// Backing fields for the four length-checked string properties; the other columns are
        /// auto-properties.
        /// </summary>
        protected string _strExternalSourceIdent;
        protected string _strNazev;
        protected string _strTitle;
        protected string _strURL;
        /// <summary>
        /// Jmeno tabulky v SQL databazi
        /// </summary>
        public override string DBTableName
        {
            get
            {
                return TABLE_NAME;
            }
        }

        # region ReadFrom
        /// <summary>
        /// Načítá data z SQL do nových proměnných
        /// </summary>
        public override void ReadFrom(System.Data.SqlClient.SqlDataReader rd)
        {
            // Every column goes through its property setter rather than the backing field, so a
            // string column longer than its MaxLength constant is rejected by CheckLength while
            // reading, not only on later edits.
            this.AkceID = rd.GetInt32("AkceID");
            this.ClanekID = rd.GetInt32("ClanekID");
            this.ExternalSourceIdent = rd.GetString("ExternalSourceIdent");
            this.ID = rd.GetInt32("ID");
            this.IsPageType = rd.GetBool("IsPageType");
            this.KategorieID = rd.GetInt32("KategorieID");
            this.MasterImageID = rd.GetInt32("MasterImageID");
            this.MenuID = rd.GetInt32("MenuID");
            this.Nazev = rd.GetString("Nazev");
            this.NoDefaultLanguageVersion = rd.GetBool("NoDefaultLanguageVersion");
            this.OtevritVNovemOkne = rd.GetBool("OtevritVNovemOkne");
            this.PageID = rd.GetInt32("PageID");
            this.ParentItemID = rd.GetInt32("ParentItemID");
            this.Poradi = rd.GetInt32("Poradi");
            this.PrilohaID = rd.GetInt32("PrilohaID");
            this.ProduktID = rd.GetInt32("ProduktID");
            this.Title = rd.GetString("Title");
            this.URL = rd.GetString("URL");
            // Runs only after all eighteen columns are assigned, so the base-class finishing step
            // sees a fully populated object.
            ReadFromFinish();
        }

        # endregion


        # region SetValue

        /// <summary>
        /// Maps a column name to its property for generic binding. Unknown names fall through the
        /// switch and are ignored. Integers and booleans that cannot be converted become 0 or
        /// false, and a non-string object for a text column becomes null through the "as" cast.
        /// </summary>
        public override void SetValue(string strName, object objValue)
        {
            switch (strName)
            {
                case "AkceID":
                    this.AkceID = objValue.ToIntOrDefault(0);
                    break;
                case "ClanekID":
                    this.ClanekID = objValue.ToIntOrDefault(0);
                    break;
                case "ExternalSourceIdent":
                    this.ExternalSourceIdent = objValue as string;
                    break;
                case "ID":
                    this.ID = objValue.ToIntOrDefault(0);
                    break;
                case "IsPageType":
                    this.IsPageType = objValue.ToBoolOrDefault(false);
                    break;
                case "KategorieID":
                    this.KategorieID = objValue.ToIntOrDefault(0);
                    break;
                case "MasterImageID":
                    this.MasterImageID = objValue.ToIntOrDefault(0);
                    break;
                case "MenuID":
                    this.MenuID = objValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    this.Nazev = objValue as string;
                    break;
                case "NoDefaultLanguageVersion":
                    this.NoDefaultLanguageVersion = objValue.ToBoolOrDefault(false);
                    break;
                case "OtevritVNovemOkne":
                    this.OtevritVNovemOkne = objValue.ToBoolOrDefault(false);
                    break;
                case "PageID":
                    this.PageID = objValue.ToIntOrDefault(0);
                    break;
                case "ParentItemID":
                    this.ParentItemID = objValue.ToIntOrDefault(0);
                    break;
                case "Poradi":
                    this.Poradi = objValue.ToIntOrDefault(0);
                    break;
                case "PrilohaID":
                    this.PrilohaID = objValue.ToIntOrDefault(0);
                    break;
                case "ProduktID":
                    this.ProduktID = objValue.ToIntOrDefault(0);
                    break;
                case "Title":
                    this.Title = objValue as string;
                    break;
                case "URL":
                    this.URL = objValue as string;
                    break;
            }
        }

        # endregion


        # region SaveToDict

        /// <summary>
        /// Uloží data z proměnných do DIC
        /// </summary>
        public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
        {
            // Foreign-key IDs pass through NullifyZero, while Poradi and the booleans are written
            // unchanged, so a Poradi of 0 is stored as 0.
            dict["AkceID"] = AkceID.NullifyZero(true);
            dict["ClanekID"] = ClanekID.NullifyZero(true);
            dict["ExternalSourceIdent"] = ExternalSourceIdent;
            dict["IsPageType"] = IsPageType;
            dict["KategorieID"] = KategorieID.NullifyZero(true);
            dict["MasterImageID"] = MasterImageID.NullifyZero(true);
            dict["MenuID"] = MenuID.NullifyZero(true);
            dict["Nazev"] = Nazev;
            dict["NoDefaultLanguageVersion"] = NoDefaultLanguageVersion;
            dict["OtevritVNovemOkne"] = OtevritVNovemOkne;
            dict["PageID"] = PageID.NullifyZero(true);
            dict["ParentItemID"] = ParentItemID.NullifyZero(true);
            dict["Poradi"] = Poradi;
            dict["PrilohaID"] = PrilohaID.NullifyZero(true);
            dict["ProduktID"] = ProduktID.NullifyZero(true);
            dict["Title"] = Title;
            dict["URL"] = URL;
            // ID is written only on request, so an insert can leave the key out while an update or
            // export includes it.
            if (bSaveID) dict["ID"] = ID;
        }

        # endregion


        # region SqlToTextBuilder

        /// <summary>
        /// Načte a uloží data do TextBufferu.
        /// </summary>
        public static void SqlToTextBuilder(System.Data.SqlClient.SqlDataReader rd, TextBuilder sb)
        {
            // Writes the raw reader values straight into the text buffer without building a
            // MenuItem. The order must match SqlToTextBuilderHeader column for column; adding a
            // column means changing both together.
            Utils.AddInt(rd["AkceID"], sb);
            Utils.AddInt(rd["ClanekID"], sb);
            Utils.AddString(rd["ExternalSourceIdent"], sb);
            Utils.AddInt(rd["ID"], sb);
            Utils.AddBool(rd["IsPageType"], sb);
            Utils.AddInt(rd["KategorieID"], sb);
            Utils.AddInt(rd["MasterImageID"], sb);
            Utils.AddInt(rd["MenuID"], sb);
            Utils.AddString(rd["Nazev"], sb);
            Utils.AddBool(rd["NoDefaultLanguageVersion"], sb);
            Utils.AddBool(rd["OtevritVNovemOkne"], sb);
            Utils.AddInt(rd["PageID"], sb);
            Utils.AddInt(rd["ParentItemID"], sb);
            Utils.AddInt(rd["Poradi"], sb);
            Utils.AddInt(rd["PrilohaID"], sb);
            Utils.AddInt(rd["ProduktID"], sb);
            Utils.AddString(rd["Title"], sb);
            Utils.AddString(rd["URL"], sb);
        }

        # endregion


        # region SetImportValue

        /// <summary>
        /// Counterpart of SetValue for import files: numbers and flags are parsed from text with
        /// the same 0/false defaults, and text columns are decoded with Utils.ToStringFromExport
        /// before the length-checked setter stores them.
        /// </summary>
        public override void SetImportValue(string strName, string strValue)
        {
            switch (strName)
            {
                case "AkceID":
                    this.AkceID = strValue.ToIntOrDefault(0);
                    break;
                case "ClanekID":
                    this.ClanekID = strValue.ToIntOrDefault(0);
                    break;
                case "ExternalSourceIdent":
                    this.ExternalSourceIdent = Utils.ToStringFromExport(strValue);
                    break;
                case "ID":
                    this.ID = strValue.ToIntOrDefault(0);
                    break;
                case "IsPageType":
                    this.IsPageType = strValue.ToBoolOrDefault(false);
                    break;
                case "KategorieID":
                    this.KategorieID = strValue.ToIntOrDefault(0);
                    break;
                case "MasterImageID":
                    this.MasterImageID = strValue.ToIntOrDefault(0);
                    break;
                case "MenuID":
                    this.MenuID = strValue.ToIntOrDefault(0);
                    break;
                case "Nazev":
                    this.Nazev = Utils.ToStringFromExport(strValue);
                    break;
                case "NoDefaultLanguageVersion":
                    this.NoDefaultLanguageVersion = strValue.ToBoolOrDefault(false);
                    break;
                case "OtevritVNovemOkne":
                    this.OtevritVNovemOkne = strValue.ToBoolOrDefault(false);
                    break;
                case "PageID":
                    this.PageID = strValue.ToIntOrDefault(0);
                    break;
                case "ParentItemID":
                    this.ParentItemID = strValue.ToIntOrDefault(0);
                    break;
                case "Poradi":
                    this.Poradi = strValue.ToIntOrDefault(0);
                    break;
                case "PrilohaID":
                    this.PrilohaID = strValue.ToIntOrDefault(0);
                    break;
                case "ProduktID":
                    this.ProduktID = strValue.ToIntOrDefault(0);
                    break;
                case "Title":
                    this.Title = Utils.ToStringFromExport(strValue);
                    break;
                case "URL":
                    this.URL = Utils.ToStringFromExport(strValue);
                    break;
            }
        }

        # endregion


        # region DataMemberNames

        /// <summary>
        /// Vrací textovou identifikaci všech datových členů tohoto objektu. Využití v serializaci (JSON, XML) a v import/exportu.
        /// </summary>
        public static string[] DATA_MEMBER_NAMES = new string[]
        {
            "AkceID",
            "ClanekID",
            "ExternalSourceIdent",
            "ID",
            "IsPageType",
            "KategorieID",
            "MasterImageID",
            "MenuID",
            "Nazev",
            "NoDefaultLanguageVersion",
            "OtevritVNovemOkne",
            "PageID",
            "ParentItemID",
            "Poradi",
            "PrilohaID",
            "ProduktID",
            "Title",
            "URL",
        };

        /// <summary>
        /// The same eighteen names, in the same alphabetical order, as SqlToTextBuilderHeader.
        /// </summary>
        public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

        # endregion


        # region Atributy

        public virtual int AkceID { get; set; }
        public virtual int ClanekID { get; set; }
        public virtual string ExternalSourceIdent
        {
            get { return _strExternalSourceIdent; }
            set
            {
                // Runs before assignment, so an over-long value never reaches the backing field.
                Utils__.CheckLength(value, "ExternalSourceIdent", ExternalSourceIdent_MaxLength);
                _strExternalSourceIdent = value;
            }
        }
        public virtual bool IsPageType { get; set; }
        public virtual int KategorieID { get; set; }
        public virtual int MasterImageID { get; set; }
        public virtual int MenuID { get; set; }
        public virtual string Nazev
        {
            get { return _strNazev; }
            set
            {
                Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
                _strNazev = value;
            }
        }
        public virtual bool NoDefaultLanguageVersion { get; set; }
        public virtual bool OtevritVNovemOkne { get; set; }
        public virtual int PageID { get; set; }
        public virtual int ParentItemID { get; set; }
        public virtual int Poradi { get; set; }
        public virtual int PrilohaID { get; set; }
        public virtual int ProduktID { get; set; }
        public virtual string Title
        {
            get { return _strTitle; }
            set
            {
                Utils__.CheckLength(value, "Title", Title_MaxLength);
                _strTitle = value;
            }
        }
        public virtual string URL
        {
            get { return _strURL; }
            set
            {
                Utils__.CheckLength(value, "URL", URL_MaxLength);
                _strURL = value;
            }
        }

        # endregion


        # region Souvisejici objekty

        public virtual Akce Akce
        {
            get
            {
                // Queries DataSource on every read and caches nothing here, so two reads can
                // return different instances; the other related-object getters below work the same
                // way.
                return DataSource.SelectByID<Akce>(AkceID);
            }
            set
            {
                // Assigning null clears the link by storing 0, the value the rest of the class
                // treats as "not linked".
                AkceID = value?.ID ?? 0;
            }
        }
        public virtual Clanek Clanek
        {
            get
            {
                return DataSource.SelectByID<Clanek>(ClanekID);
            }
            set
            {
                ClanekID = value?.ID ?? 0;
            }
        }
        public virtual Kategorie Kategorie
        {
            get
            {
                return DataSource.SelectByID<Kategorie>(KategorieID);
            }
            set
            {
                KategorieID = value?.ID ?? 0;
            }
        }
        public virtual ImageOriginal MasterImage
        {
            get
            {
                return DataSource.SelectByID<ImageOriginal>(MasterImageID);
            }
            set
            {
                MasterImageID = value?.ID ?? 0;
            }
        }
        public virtual Menu Menu
        {
            get
            {
                return DataSource.SelectByID<Menu>(MenuID);
            }
            set
            {
                MenuID = value?.ID ?? 0;
            }
        }
        public virtual Page Page
        {
            get
            {
                return DataSource.SelectByID<Page>(PageID);
            }
            set
            {
                PageID = value?.ID ?? 0;
            }
        }
        public virtual MenuItem ParentItem
        {
            get
            {
                return DataSource.SelectByID<MenuItem>(ParentItemID);
            }
            set
            {
                ParentItemID = value?.ID ?? 0;
            }
        }
        public virtual Priloha Priloha
        {
            get
            {
                return DataSource.SelectByID<Priloha>(PrilohaID);
            }
            set
            {
                PrilohaID = value?.ID ?? 0;
            }
        }
        public virtual Produkt Produkt
        {
            get
            {
                return DataSource.SelectByID<Produkt>(ProduktID);
            }
            set
            {
                ProduktID = value?.ID ?? 0;
            }
        }

        public virtual MenuItem[] Kids_MenuItems
        {
            get
            {
                // An unsaved item (ID 0 or less) returns an empty array without a query; the other
                // Kids_ getters follow the same rule. Children are found through their
                // ParentItemID column.
                return ID <= 0 ? new MenuItem[0] : DataSource.SelectWhereArray<MenuItem, int>("ParentItemID", ID, a => a.ParentItemID);
            }
        }
        public virtual MenuItemLangSpec[] Kids_MenuItemsLangSpecs
        {
            get
            {
                // Language specs point back to this item through MenuItemID; this list feeds
                // FindLanguageVersion and Delete.
                return ID <= 0 ? new MenuItemLangSpec[0] : DataSource.SelectWhereArray<MenuItemLangSpec, int>("MenuItemID", ID, a => a.MenuItemID);
            }
        }
        public virtual Menu[] Kids_Menus
        {
            get
            {
                // Menus whose RootItemID is this item, i.e. menus for which this item is the top
                // node.
                return ID <= 0 ? new Menu[0] : DataSource.SelectWhereArray<Menu, int>("RootItemID", ID, a => a.RootItemID);
            }
        }

        # endregion

        protected override bool IsEmptyRaw
        {
            get
            {
                // ID is not among the checked fields, so an item with only an ID set still counts
                // as empty. Each field is tested with the IsEmpty extension for its type.
                return
                    AkceID.IsEmpty()
                    && ClanekID.IsEmpty()
                    && ExternalSourceIdent.IsEmpty()
                    && IsPageType.IsEmpty()
                    && KategorieID.IsEmpty()
                    && MasterImageID.IsEmpty()
                    && MenuID.IsEmpty()
                    && Nazev.IsEmpty()
                    && NoDefaultLanguageVersion.IsEmpty()
                    && OtevritVNovemOkne.IsEmpty()
                    && PageID.IsEmpty()
                    && ParentItemID.IsEmpty()
                    && Poradi.IsEmpty()
                    && PrilohaID.IsEmpty()
                    && ProduktID.IsEmpty()
                    && Title.IsEmpty()
                    && URL.IsEmpty()
                    ;
            }
        }
        public override void CopyTo(MenuItem a)
        {
            // Base-class fields are copied first, then every column including ID, so the target
            // becomes a full duplicate of this row.
            CopyToEx(a);
            a.AkceID = this.AkceID;
            a.ClanekID = this.ClanekID;
            a.ExternalSourceIdent = this.ExternalSourceIdent;
            a.ID = this.ID;
            a.IsPageType = this.IsPageType;
            a.KategorieID = this.KategorieID;
            a.MasterImageID = this.MasterImageID;
            a.MenuID = this.MenuID;
            a.Nazev = this.Nazev;
            a.NoDefaultLanguageVersion = this.NoDefaultLanguageVersion;
            a.OtevritVNovemOkne = this.OtevritVNovemOkne;
            a.PageID = this.PageID;
            a.ParentItemID = this.ParentItemID;
            a.Poradi = this.Poradi;
            a.PrilohaID = this.PrilohaID;
            a.ProduktID = this.ProduktID;
            a.Title = this.Title;
            a.URL = this.URL;
        }
        public override bool Equals(MenuItem b)
        {
            // Equality means matching data, including ID; it does not compare object references.
            return EqualsDataEx(b);
        }
        public override bool EqualsDataEx(MenuItem b)
        {
            // A null argument is never equal. The base-class comparison in EqualsEx runs first,
            // and the column checks stop at the first difference.
            if (b == null) return false;
            if (EqualsEx(b) == false) return false;
            if (AkceID != b.AkceID) return false;
            if (ClanekID != b.ClanekID) return false;
            // Text columns are compared with EqualsNotNull rather than ==.
            if (ExternalSourceIdent.EqualsNotNull(b.ExternalSourceIdent) == false) return false;
            if (ID != b.ID) return false;
            if (IsPageType != b.IsPageType) return false;
            if (KategorieID != b.KategorieID) return false;
            if (MasterImageID != b.MasterImageID) return false;
            if (MenuID != b.MenuID) return false;
            if (Nazev.EqualsNotNull(b.Nazev) == false) return false;
            if (NoDefaultLanguageVersion != b.NoDefaultLanguageVersion) return false;
            if (OtevritVNovemOkne != b.OtevritVNovemOkne) return false;
            if (PageID != b.PageID) return false;
            if (ParentItemID != b.ParentItemID) return false;
            if (Poradi != b.Poradi) return false;
            if (PrilohaID != b.PrilohaID) return false;
            if (ProduktID != b.ProduktID) return false;
            if (Title.EqualsNotNull(b.Title) == false) return false;
            if (URL.EqualsNotNull(b.URL) == false) return false;
            return true;
        }
        /// <summary>
        /// Metoda vrací true v případě, že obsah <paramref name="strURL"/> se na tuto položku váže (tj. obě URL odkazují na stejnou).
        /// </summary>
        public bool IsUrlConnectedToThis(string strURL)
        {
            // The domains are compared first, case-insensitively; a different host returns false
            // without looking at paths. URLSureFull is used so that a relative menu URL also has a
            // domain to compare.
            string strThisDomain = Path.GetDomain(Path.GetFullDomain(URLSureFull));
            string strMatchDomain = Path.GetDomain(Path.GetFullDomain(strURL));
            if (strThisDomain.EqualsNoCase(strMatchDomain) == false) return false;
            // Query strings are dropped from both sides, so "/shop?page=2" and "/shop" reach the
            // loose path comparison as the same path.
            string strThisUrlRight = Path.GetURLRightPartWithoutParams(URLSureFull);
            string strMatchUrlRight = Path.GetURLRightPartWithoutParams(strURL);
            return Path.CompareURLLoose(strThisUrlRight, strMatchUrlRight);
        }
        public bool IsUrlConnectedToThisOrToKids(string strURL)
        {
            // Checks depth-first, this item before its descendants. KidsByPoradi keeps only
            // children visible in the current language, and each call renumbers and saves their
            // Poradi.
            if (IsUrlConnectedToThis(strURL)) return true;
            foreach (var kid in KidsByPoradi)
            {
                if (kid.IsUrlConnectedToThisOrToKids(strURL))
                    return true;
            }
            return false;
        }

        public Url IUrlLang
        {
            get
            {
                return UrlLang;
            }
        }
        public virtual Url UrlLang
        {
            get
            {
                // The link columns are tried in a fixed priority: Page, Produkt, Kategorie,
                // Clanek, Priloha. An item with both PageID 5 and ProduktID 9 resolves to the
                // page. Akce and MasterImage never provide a URL. When a link ID is non-zero, the
                // linked record is read without a null check.
                if (PageID != 0)
                    return this.Page.UrlLang;
                if (ProduktID != 0)
                    return this.Produkt.UrlLang;
                if (KategorieID != 0)
                    return this.Kategorie.UrlLang;
                if (ClanekID != 0)
                    return this.Clanek.UrlLang;
                if (PrilohaID != 0)
                    return this.Priloha.UrlLang;
                return null;
            }
        }
        public virtual string URLLang
        {
            get
            {
                var url = UrlLang;
                if (url != null)
                    return url.URL;
                return null;
            }
        }
        public virtual Url UrlThis
        {
            get
            {
                // Same priority as UrlLang, but returns each target's base Url instead of its
                // language-specific one; the language checks in GetIsThisLangUsed, TypOdkazu and
                // CurrentLangSpec start from this value.
                if (PageID != 0)
                    return this.Page.Url;
                if (ProduktID != 0)
                    return this.Produkt.Url;
                if (KategorieID != 0)
                    return this.Kategorie.Url;
                if (ClanekID != 0)
                    return this.Clanek.Url;
                if (PrilohaID != 0)
                    return this.Priloha.Url;
                return null;
            }
        }

        /// <summary>
        /// URL opravená podle potřeby k zobrazení na webu
        /// </summary>
        public virtual string URLForWeb
        {
            get
            {
                // The stored or linked URL is adjusted for display by the status object for the
                // current request.
                return DataSource.Status.GetURLForWeb(URLSure);
            }
        }
        /// <summary>
        /// URL bez nutnosti vytažení URL objektu
        /// </summary>
        public string URLSure
        {
            get
            {
                // A linked record's language URL wins; only items with no link or no language URL
                // fall back to the raw URL column, which is how external links are served.
                return UrlLang?.URL ?? URL;
            }
        }
        /// <summary>
        /// Surová URL jen v plné verzi
        /// </summary>
        public string URLSureFull
        {
            get
            {
                string strURL = URLSure;
                if (strURL == null) return null;
                // Only root-relative addresses are completed with the web root and protocol, e.g.
                // "/kontakt" is joined onto WebURL_WithProtocol; absolute or empty-prefixed
                // addresses are returned unchanged.
                if (strURL.StartsWith("/")) strURL = Path.JoinPaths(DataSource.Status.WebURL_WithProtocol, strURL);
                return strURL;
            }
        }

        /// <summary>
        /// Vrací TRUE v případě, že je tato položka menu použita v aktuální jazykové verzi.
        /// TRUE v případě pokud je uvedena URL a je URL k dispozici v aktuální jazykové verzi.
        /// TRUE pokud nemá URL, ale je externí odkaz.
        /// FALSE pokud má URL a URL není dostupná v aktuálním jazyku, ale není externí odkaz.
        /// </summary>
        public bool HasURL
        {
            get
            {
                // Checks only this item; HasURLItems also searches the subtree.
                return GetIsThisLangUsed();
            }
        }
        /// <summary>
        /// Vrací TRUE v případě, že je tato položka nebo některá z jejích podpoložek použita v aktuální jazykové verzi.
        /// </summary>
        public bool HasURLItems
        {
            get
            {
                // Builds a fresh visited set and walks the subtree, so the cost grows with the
                // number of descendants checked.
                return GetIsCurrLangUsed();
            }
        }

        public MenuItemLangSpec FindLanguageVersion(Language lang)
        {
            // Loads all language specs of this item and returns the first whose LanguageID
            // matches, or null when there is none.
            return this.Kids_MenuItemsLangSpecs.FirstOrDefault(spec => spec.LanguageID == lang.ID);
        }
        public bool HasLanguageVersion(Language lang)
        {
            // The default language is served by the MenuItem row itself, so it counts as present
            // even with no spec row.
            if (lang.IsDefaultLanguage) return true;
            return FindLanguageVersion(lang) != null;
        }
        /// <summary>
        /// Odstraní jazykovou specifikaci pro <paramref name="lang"/>, pokud existuje.
        /// </summary>
        public void RemoveLanguageVersion(Language lang)
        {
            MenuItemLangSpec spec = FindLanguageVersion(lang);
            // Nothing happens when no spec exists for the language.
            if (spec != null)
                spec.DeleteSmart();
        }

        /// <summary>
        /// Vrací true v případě že pořadí je větší než 1.
        /// jinak false
        /// </summary>
        public bool NeniPrvni
        {
            get
            {
                // Poradi counts from 1, so only items after the first position return true.
                return Poradi > 1;
            }
        }

        /// <summary>
        /// Vrací nejvyšší číslo pořadí z podřízených menu určovaného parametrem ParentItemID 
        /// pokud nemá MenuItem podřízené položky, vrací 0
        /// </summary>
        public int MaxPoradiInKids
        {
            get
            {
                // Uses all children regardless of language; with no children, or only children
                // with Poradi 0 or less, the result stays 0.
                int res = 0;
                foreach (MenuItem kid in this.Kids_MenuItems)
                {
                    if (kid.Poradi > res)
                        res = kid.Poradi;
                }
                return res;
            }
        }
        /// <summary>
        /// Najde a vrátí prvek menu podle názvu
        /// nebo vrací null pokud prvek nemá podřízenou položku daného názvu.
        /// </summary>
        public MenuItem FindChildByName(string strNazev)
        {
            // Queries direct children by ParentItemID and compares names with ==, so the match is
            // exact and case-sensitive, and the first child found wins when names repeat.
            return DataSource.SelectWhere<MenuItem, int>("ParentItemID", ID, a => a.ParentItemID).FirstOrDefault(a => a.Nazev == strNazev);
        }
        /// <summary>
        /// Vrací potomky prvku menu.
        /// </summary>
        public virtual MenuItem[] Kids
        {
            get
            {
                return this.Kids_MenuItems;
            }
        }
        /// <summary>
        /// Vrací všechny potomky prvku menu, které jsou v aktuální jazykové verzi.
        /// </summary>
        public virtual MenuItem[] KidsLangSpec
        {
            get
            {
                // Each child is tested with GetIsCurrLangUsed, so a child with no language version
                // of its own is still kept when some descendant has one.
                return this.Kids
                    .Where(a => a.GetIsCurrLangUsed())
                    .ToArray();
            }
        }
        /// <summary>
        /// Metoda vrací true v případě, že tato položka je použita v aktuální jazykové verzi.
        /// TRUE v případě pokud je uvedena URL a je URL k dispozici v aktuální jazykové verzi.
        /// TRUE pokud nemá URL, ale je externí odkaz.
        /// FALSE pokud má URL a URL není dostupná v aktuálním jazyku, ale není externí odkaz.
        /// NEBO v případě pokud nemá URL v aktuální jazykové verzi, ale má underlie item, který v aktuální jazykové verzi je.
        /// </summary>
        /// <returns></returns>
        public bool GetIsCurrLangUsed()
        {
            // A new set per call, so visited IDs never leak between separate checks.
            Mnozina<int> mnozUsed = new Mnozina<int>();
            return GetIsCurrLangUsedInternal(mnozUsed);
        }
        private bool GetIsCurrLangUsedInternal(Mnozina<int> mnozUsed)
        {
            // An item visible in the current language answers true at once, before its ID is
            // recorded or its children loaded.
            if (GetIsThisLangUsed()) return true;
            // Every item has a single ParentItemID, so meeting an ID twice in one walk means the
            // parent chain loops; the walk stops with an exception instead of recursing without
            // end.
            if (mnozUsed.Contains(ID))
                throw new Exception("Cyklické menu");
            mnozUsed.Add(ID);
            // The children's recursion shares one set, so any revisit is caught across the whole
            // subtree.
            foreach (MenuItem underlie in Kids)
            {
                if (underlie.GetIsCurrLangUsedInternal(mnozUsed)) return true;
            }
            return false;
        }
        /// <summary>
        /// Vrací true pokud se daný prvek (Přičemž nemusí mít nutně jazykovou verzi)
        /// v daném jazyku POUŽÍVÁ.
        /// </summary>
        public bool GetIsThisLangUsed()
        {
            // Visibility is decided by the linked target's Url, not by a MenuItemLangSpec row.
            Url url = this.UrlThis;
            // With no linked target, the item is visible only when it is an external link, i.e. it
            // has a raw URL.
            if (url == null) return GetIsExternal();
            Page page = url.Page;
            // A protected page is hidden from a customer who is not authorised for it, unless the
            // new-login module is active; in that case the language check below decides.
            if (page != null && page.JeChranenaSekce)
            {
                if (!page.JeCustomerAutorizovan(DataSource.Status.CurrentCustomer) && !DataSource.Status.Modules.MaNovyLogin)
                    return false; // chráněná stránka se v menu nezobrazí neautorizovanému zákazníkovi
            }
            // Visible when the linked Url has a version for the current language.
            return url.HasLanguageVersion(DataSource.Status.CurrentLanguage);
        }
        public bool GetIsExternal()
        {
            // Same test as the IsExternal property; both depend on TypOdkazu.
            return this.TypOdkazu == UrlType.EType.External;
        }

        public System.Collections.Generic.IEnumerable<MenuItem> SelfAndAllChildren
        {
            get
            {
                // Lazy pre-order walk: this item, then each child's whole subtree in Poradi order.
                // KidsByPoradiAll renumbers and saves children at every level reached, so
                // enumerating has write effects.
                yield return this;
                foreach (MenuItem item in this.KidsByPoradiAll)
                {
                    foreach (MenuItem descendant in item.SelfAndAllChildren)
                    {
                        yield return descendant;
                    }
                }
            }
        }

        public virtual MenuItem[] Kids_ForWeb
        {
            get
            {
                // Sorted copy for output; unlike KidsByPoradi, it does not renumber or save
                // anything.
                return
                    KidsLangSpec
                    .GetSortAsc(a => a.Poradi)
                    .ToArray();
            }
        }
        public virtual bool HasKids
        {
            get
            {
                // Builds and sorts the full filtered list just to test for one element, including
                // the language check of every child subtree.
                return Kids_ForWeb.Any();
            }
        }
        /// <summary>
        /// Setříděný seznam podřízených prvků v aktuální jazykové verzi; pořadí prvků se při tom přečísluje.
        /// </summary>
        public virtual MenuItem[] KidsByPoradi
        {
            get
            {
                // Only children visible in the current language are numbered, so hidden siblings
                // keep their old Poradi and can share numbers with visible ones.
                MenuItem[] kids =
                    KidsLangSpec
                    .GetSortAsc(a => a.Poradi)
                    .ToArray();
                // Renumbering happens on every read, so reading this property can write to the
                // database.
                UpdatePoradiOfKids(kids);
                return kids;
            }
        }
        private static void UpdatePoradiOfKids(MenuItem[] arrItems)
        {
            // Assigns positions 1..n in sorted order. Example: sorted Poradi 2, 5, 9 become 1, 2,
            // 3 and cause three saves; an already numbered 1, 2, 3 causes none.
            for (int i = 0; i < arrItems.Length; i++)
            {
                int nPoradi = i + 1;
                MenuItem item = arrItems[i];
                // Only rows whose number actually changes are saved, which keeps repeated reads
                // from writing again.
                if (item.Poradi != nPoradi)
                {
                    item.Poradi = nPoradi;
                    item.UpdateSmart();
                }
            }
        }
        /// <summary>
        /// Setříděný seznam všech podřízených prvků bez ohledu na jazykovou verzi; pořadí prvků se při tom přečísluje.
        /// </summary>
        public MenuItem[] KidsByPoradiAll
        {
            get
            {
                // Same renumbering as KidsByPoradi but over all children regardless of language,
                // so hidden items also get a position.
                MenuItem[] kids =
                    Kids_MenuItems
                    .GetSortAsc(a => a.Poradi)
                    .ToArray();
                UpdatePoradiOfKids(kids);
                return kids;
            }
        }
        /// <summary>
        /// Informace zda je prvek platný. Prvek je vždy aktivní.
        /// </summary>
        public bool Aktivni
        {
            get
            {
                // Constant, with no stored flag behind it.
                return true;
            }
        }

        public virtual ImageOriginal Image
        {
            get
            {
                {
                    // Images are tried in a fixed order: the item's own MasterImage, then the
                    // linked category's, then the linked product's, then the linked article's
                    // Image. The first non-null wins, and null is returned when none exists.
                    ImageOriginal res = MasterImage;
                    if (res != null)
                        return res;
                }

                {
                    // The null-conditional avoids an exception when the item has no category link.
                    ImageOriginal res = Kategorie?.MasterImage;
                    if (res != null)
                        return res;
                }

                {
                    ImageOriginal res = Produkt?.MasterImage;
                    if (res != null)
                        return res;
                }

                {
                    ImageOriginal res = Clanek?.Image;
                    if (res != null)
                        return res;
                }

                return null;
            }
        }

        /// <summary>
        /// Metoda převádí marker #ID# na číslo prvku v menu
        /// </summary>
        public string ReplaceTextMarks(string strText)
        {
            // Text without any '#' is returned untouched, as is null or empty text. Example: ID 42
            // turns "item-#ID#" into "item-42".
            if ((strText.IsEmpty()) || (!strText.Contains('#'))) return strText;
            return strText.Replace("#ID#", ID.ToString());
        }

        public System.Collections.Generic.IEnumerable<ME.EShop.DataEx.DrobeckovaNavigaceItem> GetDrobeckovaNavigaceItems()
        {
            // Yields the current item first and then its ancestors upward, so the trail runs from
            // the deepest item toward the top.
            yield return GetDrobeckovaNavigaceItem();
            var it = this.ParentItem;
            // The walk stops at a missing parent or at the menu's root item, and the root itself
            // is never yielded.
            while (it != null && !it.IsRoot)
            {
                yield return it.GetDrobeckovaNavigaceItem();
                it = it.ParentItem;
            }
        }
        public DrobeckovaNavigaceItem GetDrobeckovaNavigaceItem()
        {
            // Name and title use the current-language values, and the link uses the
            // display-adjusted URL.
            return new DrobeckovaNavigaceItem()
            {
                Nazev = NazevLang,
                URLForWeb = URLForWeb,
                Title = TitleLang
            };
        }

        /// <summary>
        /// Vrací sebe, protože je master
        /// </summary>
        public ILangObject MasterLangVersion
        {
            get
            {
                // MenuItem is the master language object; MenuItemLangSpec rows are its
                // per-language slaves.
                return this;
            }
        }
        /// <summary>
        /// Vrací všechny Slave konkrétní objekty v jazykových specifikacích
        /// </summary>
        public virtual ILangObject[] SlaveLangSpec
        {
            get
            {
                // Loads every MenuItemLangSpec and filters in memory, unlike
                // Kids_MenuItemsLangSpecs, which queries by MenuItemID.
                var query = DataSource.SelectAll<MenuItemLangSpec>();
                var queryq = query.Where((a) =>
                    a.MenuItemID == this.ID
                    );
                return queryq.ToArray();
            }
        }

        /// <summary>
        /// Vytvoří a vloží konkrétní jazykovou verzi pro <paramref name="lang"/>.
        /// </summary>
        public virtual ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            // The new spec starts as a copy of the master's Nazev and Title, which can then be
            // translated.
            var res = new MenuItemLangSpec(DataSource)
            {
                LanguageID = lang.ID,
                MenuItemID = ID,
                Nazev = Nazev,
                Title = Title,
            };
            // Inserted immediately, so the returned object already has a database ID.
            res.Insert();
            return res;
        }

        /// <summary>
        /// Metoda zjistí zda je aktuální prvek vybraný podle aktuální URL
        /// </summary>
        public virtual bool IsSelected
        {
            get
            {
                // Compares against the URL of the request currently in DataSource.Status.
                return this.MenuLikeJeSelected(DataSource.Status.CurrentUrl);
            }
        }
        /// <summary>
        /// Vrací true, pokud je prvek externím odkazem.
        /// </summary>
        public bool IsExternal
        {
            get
            {
                return this.TypOdkazu == UrlType.EType.External;
            }
        }
        /// <summary>
        /// Vrací _blank pokud má prvek nastaveno otevření v novém okně. Jinak vrací null.
        /// </summary>
        public EAnchorTargetType? TargetType
        {
            get
            {
                // Typed form; Target and ATarget below give the same choice as plain text and as a
                // ready-made HTML attribute.
                return OtevritVNovemOkne ? EAnchorTargetType._blank : null;
            }
        }
        /// <summary>
        /// Vrací _blank pokud má prvek nastaveno otevření v novém okně. Jinak vrací prázdný řetězec.
        /// </summary>
        public string Target
        {
            get
            {
                // Returns an empty string rather than null, so templates can output it directly.
                if (OtevritVNovemOkne)
                    return "_blank";
                else
                    return "";
            }
        }
        /// <summary>
        /// Vrací atribut target pokud má prvek nastaveno otevření v novém okně. Jinak vrací prázdný řetězec.
        /// </summary>
        public string ATarget
        {
            get
            {
                // The trailing space lets the result be pasted straight between other anchor
                // attributes.
                if (OtevritVNovemOkne)
                    return "target=\"_blank\" ";
                else
                    return "";
            }
        }

        public string ErrIdent
        {
            get
            {
                // Builds a readable path for error messages. Example: under menu "Main", child "A"
                // of the root gives "Main : A", and its child "B" gives "Main : A / B". The root
                // name is not included because a root parent adds only its own prefix.
                MenuItem parent = ParentItem;
                if (parent != null)
                {
                    if (parent.IsRoot)
                        return parent.ErrIdent + Nazev;
                    else
                        return parent.ErrIdent + " / " + Nazev;
                }
                else
                    return Menu.Nazev + " : ";
            }
        }

        /// <summary>
        /// TRUE pokud prvek nemá rodiče a je kořenovým prvkem svého menu (Menu.RootItemID).
        /// </summary>
        public bool IsRoot
        {
            get
            {
                // A parent link rules out root status before Menu is loaded, so the Menu record is
                // read only for top-level items.
                if (ParentItemID != 0) return false;
                return (Menu.RootItemID == ID);
            }
        }
        /// <summary>
        /// Metoda vrací true, pokud je hledaný prvek tímto prvkem nebo některým z jeho rodičů.
        /// </summary>
        /// <param name="nMatchID"></param>
        public bool IsKidOrSelf(int nMatchID)
        {
            // Walks up from this item, so it answers whether nMatchID is this item or one of its
            // ancestors.
            if (nMatchID == ID) return true;
            MenuItem parent = ParentItem;
            if (parent != null) return parent.IsKidOrSelf(nMatchID);
            return false;
        }
        /// <summary>
        /// Obdobná metoda jako IsKidOrSelf, ale prováděná v opačném směru.
        /// </summary>
        public bool IsParentOrSelfOf(MenuItem match)
        {
            // Walks up from match instead, answering whether this item is match or one of match's
            // ancestors.
            if (match.ID == ID) return true;
            var parent = match.ParentItem;
            if (parent != null)
                return IsParentOrSelfOf(parent);
            return false;
        }

        public UrlType.EType TypOdkazu
        {
            get
            {
                // A linked target's Url type takes precedence over the raw URL column.
                Url url = UrlThis;
                if (url != null)
                    return url.UrlTyp.Typ;
                // With no linked target, any non-empty URL counts as an external link; with
                // neither, the type is Undefined.
                if (ME.Ut.Text.IsNotEmpty(URL))
                    return UrlType.EType.External;
                return UrlType.EType.Undefined;
            }
        }
        public string FullPathPlusSlash
        {
            get
            {
                // Example: a root gives "/", a child "A" of the root gives "/ A", and its child
                // "B" gives "/ A / B".
                string str = FullPath;
                return str.IsNotEmpty() ? "/ " + str : "/";
            }
        }
        public string FullPath
        {
            get
            {
                // Top-level items return an empty string, so names start below the root and the
                // root name never appears.
                if (ParentItemID == 0)
                    return "";
                string str = ParentItem.FullPath;
                if (str.Length > 0)
                    str += " / ";
                return str += NazevLang;
            }
        }

        public virtual IMenuItemLangSpecData CurrentLangSpec
        {
            get
            {
                {
                    // Looks for the language-specific data of the current language first.
                    IMenuItemLangSpecData res = this.FindLangCommonData<MenuItem, IMenuItemLangSpecData>(DataSource.Status.CurrentLanguage);
                    if (res != null)
                        return res;
                }
                {
                    IMenuItemLangSpecData res = this.FindLangCommonData<MenuItem, IMenuItemLangSpecData>(DataSource.Status.CurrentLanguage);
                    if (res != null)
                        return res;
                }
                // založit pokud je root
                if (IsRoot)
                {
                    // A root item with no spec gets one created for the current language.
                    object res0 = this.FindOrCreateLanguageVersion(DataSource.Status.CurrentLanguage, true);
                    return res0 as IMenuItemLangSpecData;
                }
                else
                {
                    // For other items a spec is returned only when the linked target has a URL in
                    // the current language.
                    if (UrlThis != null)
                    {
                        Url url = UrlThis.GetUrlForCurrentLang();
                        if (url != null)
                        {
                            object res = this.FindLanguageVersion(DataSource.Status.CurrentLanguage);
                            IMenuItemLangSpecData spec = res as IMenuItemLangSpecData;
                            if (spec != null)
                                return spec;
                        }
                    }
                }

                // In every other case the master row itself serves as the language data, which is
                // why MenuItem implements IMenuItemLangSpecData.
                return this; // jako záložní varianta
            }
        }

        public virtual string NazevLang
        {
            get
            {
                // The null-conditional returns null instead of throwing if CurrentLangSpec yields
                // nothing.
                return CurrentLangSpec?.Nazev;
            }
            set
            {
                // Writes into whatever object CurrentLangSpec returns, which can be this master
                // row or a spec row; nothing is saved here.
                CurrentLangSpec.Nazev = value;
            }
        }
        public virtual string TitleLang
        {
            get
            {
                return CurrentLangSpec?.Title;
            }
            set
            {
                CurrentLangSpec.Title = value;
            }
        }
        public Language Language
        {
            get
            {
                // Always the default language, because this object is the master version.
                return DataSource.Status.DefaultLanguage;
            }
        }
        public string NazevForWeb
        {
            get
            {
                return this.NazevLang;
            }
        }
        public string TitleForWeb
        {
            get
            {
                return this.TitleLang;
            }
        }


        /// <summary>
        /// Vytvoří jazykovou specifikaci pro aktuální jazyk s názvem převzatým z odkazované stránky, produktu nebo článku.
        /// </summary>
        public void Cisteni()
        {
            // Only page, product and article links provide a name; other link types, or no link,
            // leave strNazev null and nothing is inserted.
            Url url = UrlThis;
            string strNazev = null;
            if (url != null)
            {
                switch (url.Typ)
                {
                    case UrlType.EType.Page:
                        strNazev = url.Page?.NazevLang;
                        break;
                    case UrlType.EType.Produkt:
                        strNazev = url.Produkt?.NazevForWeb;
                        break;
                    case UrlType.EType.Clanek:
                        strNazev = url.Clanek?.NazevLang;
                        break;
                }
            }
            // The new spec gets only a name for the current language; Title stays unset.
            if (strNazev != null)
            {
                MenuItemLangSpec spec = new MenuItemLangSpec(DataSource)
                {
                    MenuItemID = ID,
                    Nazev = strNazev,
                    LanguageID = DataSource.Status.CurrentLanguage.ID
                };
                spec.Insert();
            }
        }


        /// <summary>
        /// The data manager passed here is used by every lookup, insert and delete in this class.
        /// </summary>
        public MenuItem(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
        {

        }

        public virtual string GetCestaSOdkazyHTML(string strURLPrefix, bool bStartFromParent)
        {
            // A root item has no breadcrumb and yields an empty string.
            if (IsRoot)
            {
                return "";
            }
            else
            {
                // Collects items from this one upward; the top-level ancestor, whose ParentItemID
                // is 0, is left out of the list.
                List<MenuItem> list = new List<MenuItem>();
                MenuItem item = this;
                while (item.ParentItemID != 0)
                {
                    list.Add(item);
                    item = item.ParentItem;
                }
                StringBuilder sb = new StringBuilder();
                // Iterates backwards so the output runs from the top ancestor down to this item,
                // which is list[0].
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    MenuItem it = list[i];
                    // && binds before ||, so an entry is plain text when it is this item and
                    // bStartFromParent is set, or when it has no language URL; every other entry
                    // becomes a link prefixed with strURLPrefix.
                    if (bStartFromParent && (i == 0) || (it.UrlLang == null))
                    {
                        sb.Append(it.NazevLang);
                    }
                    else
                    {
                        sb.Append("<a href=\"");
                        sb.Append(strURLPrefix);
                        sb.Append(it.UrlLang.URL);
                        sb.Append("\">");
                        sb.Append(it.NazevLang);
                        sb.Append("</a>");
                    }
                    // The separator goes between entries only, never after the last one.
                    if (i > 0)
                        sb.Append(" » ");
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Smaže prvek včetně všech podřízených prvků a všech přiřazených jazykových verzí.
        /// </summary>
        public override void Delete()
        {
            // Children and language specs are deleted before the row itself, so no row is left
            // pointing at a removed parent ID. Children are deleted through DeleteSmart, which
            // handles their own subtrees.
            MenuItem[] items = this.Kids_MenuItems;
            foreach (MenuItem item in items)
                item.DeleteSmart();
            MenuItemLangSpec[] langSpecItems = this.Kids_MenuItemsLangSpecs;
            foreach (MenuItemLangSpec item in langSpecItems)
                item.DeleteSmart();
            // Deletes only this row; related rows were removed above.
            DataSource.DeleteRaw<MenuItem>(this);
            // Resetting ID marks the object as unsaved, so the Kids_ getters return empty arrays
            // afterwards.
            ID = 0;
        }
        public void Delete(FentaNex.Data.RemoteSql.TransactionRequest transactionRequest)
        {
            // Same order as Delete(), but every step joins the given transaction request, and
            // children recurse through this same overload.
            MenuItem[] items = this.Kids_MenuItems;
            foreach (MenuItem item in items)
                item.Delete(transactionRequest);
            MenuItemLangSpec[] langSpecItems = this.Kids_MenuItemsLangSpecs;
            foreach (MenuItemLangSpec item in langSpecItems)
                item.DeleteRaw(transactionRequest);
            // The item's own row is queued last, after its children and language specs.
            DeleteRaw(transactionRequest);
            ID = 0;
        }



        /// <summary>
        /// Typ IMenuLike. Je MenuItem
        /// </summary>
        public MenuLikeType MenuLikeTyp
        {
            get
            {
                return MenuLikeType.MenuItem;
            }
        }
        /// <summary>
        /// Je NazevLang
        /// </summary>
        public string MenuLikeNazev
        {
            get
            {
                return NazevLang;
            }
        }
        /// <summary>
        /// Je URLForWeb
        /// </summary>
        public string MenuLikeURL
        {
            get
            {
                return URLForWeb;
            }
        }
        /// <summary>
        /// Je OtevritVNovemOkne
        /// </summary>
        public bool MenuLikeOtevritVNovemOkne
        {
            get
            {
                return OtevritVNovemOkne;
            }
        }
        /// <summary>
        /// Je "menu-item-id-" + ID.ToString()
        /// </summary>
        public string MenuLikeID
        {
            get
            {
                // Example: ID 7 gives "menu-item-id-7".
                return "menu-item-id-" + ID.ToString();
            }
        }
        /// <summary>
        /// Je TitleLang
        /// </summary>
        public string MenuLikeTitle
        {
            get
            {
                return TitleLang;
            }
        }
        /// <summary>
        /// Je GetMenuLikeKids()
        /// </summary>
        public System.Collections.Generic.IEnumerable<IMenuLike> MenuLikeKids
        {
            get
            {
                return GetMenuLikeKids();
            }
        }
        public System.Collections.Generic.IEnumerable<IMenuLike> GetMenuLikeKids()
        {
            // Own children come first, in renumbered order.
            foreach (MenuItem kid in KidsByPoradi)
            {
                yield return kid;
            }
            // After the own children come the menu-like children of the linked target. An item
            // without a language URL, or whose URL has no menu-like object, ends after its own
            // children.
            Url url = UrlLang;
            if (url == null) yield break;
            IMenuLike kidLike = url.GetIMenuLike();
            if (kidLike == null) yield break;
            foreach (IMenuLike kid in kidLike.MenuLikeKids)
            {
                yield return kid;
            }
        }

        public string GetNazev(Language a)
        {
            // Resolves through CurrentLangSpec, so the name follows
            // DataSource.Status.CurrentLanguage.
            return NazevLang;
        }
    }
}
