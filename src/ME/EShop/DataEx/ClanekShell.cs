/*
 * Presents one article (Clanek) as a single editable unit together with its Url record, its
 * EditableContent record and one ClanekLangSpecShell per language version. The constructor loads
 * or creates each part, and the property accessors forward straight to the Clanek. The
 * per-language getters and setters send the default language to the master records and any other
 * language to its matching language shell. UpdateSmart writes everything in dependency order: the
 * Url and EditableContent first, then the article, then the language versions, and finally it
 * removes stored language rows that no longer have a shell in memory. HasChanged reports whether
 * any of these parts differs from what was loaded.
 */
namespace ME.EShop.DataEx
{
    using ME.DataGridEx;
    using ME.EShop.Common;
    using ME.Ut;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using FentaNex.Collections.Generic;
    using FentaNex.Sys;
    using ME.WinForm;
    using System.Collections;

    public class ClanekShell : IDataObjectBase, IHasID, IHasInsert, IHasUpdate, IHasDelete, IShell, IHasChanged, IHasStoredValue<ClanekShell>, IHasUpdateSmart, ILangObjectEdit, ME.EShop.Common.IHasIDataManager, IHasLanguage, IHasNazev
    {
        #region ILangObject members
        public bool NoDefaultLanguageVersion => Clanek.NoDefaultLanguageVersion;
        /// <summary>
        /// Language reports the data source's current language rather than a stored value, and the
        /// master shell acts as its own MasterLangVersion.
        /// </summary>
        public Language Language => DataSource.Status.CurrentLanguage;
        public ILangObject MasterLangVersion => this;
        public ILangObject[] SlaveLangSpec => arrLangSpec.Values.ToArray();
        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => CreateLanguageVersionEx(lang, bNastavHodnoty);
        /// <summary>
        /// Builds a new language shell with ID 0, tied to this article, and registers it under the
        /// language's ID; nothing is written to storage until UpdateSmart. When bNastavHodnoty is
        /// true, its Nazev is derived from the master name by Language.GetUpdatedNazev; otherwise
        /// it is left as the shell constructs it.
        /// </summary>
        public ClanekLangSpecShell CreateLanguageVersionEx(Language lang, bool bNastavHodnoty)
        {
            var langVersion = new ClanekLangSpecShell(this, 0) { Language = lang, Clanek = this.Clanek };
            if (bNastavHodnoty)
                langVersion.Nazev = lang.GetUpdatedNazev(this.Clanek.Nazev);
            arrLangSpec.Add(lang.ID, langVersion);
            return langVersion;
        }
        #endregion // ILangObject members

        public string Nazev
        {
            get
            {
                return this.Clanek.Nazev;
            }
            set
            {
                this.Clanek.Nazev = value;
            }
        }

        public ClanekSkupina SkupinaClanku
        {
            get { return Clanek.SkupinaClanku; }
            set { Clanek.SkupinaClanku = value; }
        }

        /// <summary>
        /// Falls back to the template looked up by the name "default" when the article has no
        /// template assigned.
        /// </summary>
        public Sablona SablonaOrDefault
        {
            get
            {
                var sablona = Clanek.Sablona;
                if (sablona == null)
                    sablona = Sablona.FindByNazev("default", DataSource);
                return sablona;
            }
        }

        public Sablona SablonaVnejsi
        {
            get { return Clanek.SablonaVnejsi; }
        }

        public Sablona SablonaVnitrni
        {
            get { return Clanek.SablonaVnitrni; }
        }

        public string AuthorName
        {
            get { return Clanek.AuthorName; }
            set { Clanek.AuthorName = value; }
        }

        public DateTime DatumZobrazovatOd
        {
            get { return Clanek.DatumZobrazovatOd; }
            set { Clanek.DatumZobrazovatOd = value; }
        }
        public DateTime? DatumZobrazovatOdX
        {
            get { return Clanek.DatumZobrazovatOdX; }
            set { Clanek.DatumZobrazovatOdX = value; }
        }

        public DateTime DatumClanku
        {
            get { return Clanek.DatumClanku; }
            set { Clanek.DatumClanku = value; }
        }
        public DateTime? DatumClankuX
        {
            get { return Clanek.DatumClankuX; }
            set { Clanek.DatumClankuX = value; }
        }

        public DateTime DatumZobrazovatDo
        {
            get { return Clanek.DatumZobrazovatDo; }
            set { Clanek.DatumZobrazovatDo = value; }
        }
        public DateTime? DatumZobrazovatDoX
        {
            get { return Clanek.DatumZobrazovatDoX; }
            set { Clanek.DatumZobrazovatDoX = value; }
        }

        public DateTime? ZacatekAkceX
        {
            get { return Clanek.ZacatekAkceX; }
            set { Clanek.ZacatekAkceX = value; }
        }

        public DateTime? KonecAkceX
        {
            get { return Clanek.KonecAkceX; }
            set { Clanek.KonecAkceX = value; }
        }

        public Sablona Sablona
        {
            get { return Clanek.Sablona; }
            set { Clanek.Sablona = value; }
        }

        public Sablona SablonaContent
        {
            get { return Clanek.SablonaContent; }
            set { Clanek.SablonaContent = value; }
        }

        public ImageOriginal Image
        {
            get { return Clanek.Image; }
            set { Clanek.Image = value; }
        }

        public IDataManager DataSource { get; }

        public Url Url { get; } = null;

        /// <summary>
        /// Reads the link records that point at this article's Url; the constructor always assigns
        /// Url, so it is never null here.
        /// </summary>
        public UrlOdkaz[] Odkazy => Url.Kids_UrlOdkazy_UrlTarget;

        public Clanek Clanek { get; } = null;

        /// <summary>
        /// Language shells keyed by Language.ID; the per-language accessors never look up the
        /// default language in here.
        /// </summary>
        private readonly SafeDictionary<int, ClanekLangSpecShell> arrLangSpec = new SafeDictionary<int, ClanekLangSpecShell>();

        private readonly EditableContent editableContent = null;

        public bool IsNew { get { return Clanek.ID == 0; } }

        /// <summary>
        /// Builds a new formatter on every access, with a single Nazev column headed "Název" and
        /// 150 wide.
        /// </summary>
        public static GridFormatter GridFormat
        {
            get
            {
                var gridFormat = new GridFormatter();
                gridFormat.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
                return gridFormat;
            }
        }

        #region IClanek members

        /// <summary>
        /// Only the ID of the given article is used, so the article is looked up again through the
        /// data source; a null article leads to ID 0.
        /// </summary>
        public ClanekShell(IDataManager dataSource, Clanek clanek)
            : this(dataSource, clanek != null ? clanek.ID : 0)
        {
        }

        /// <summary>
        /// Loads the article by ID, or creates a blank one when SelectByID returns null. It then
        /// takes the article's Url and EditableContent, or creates fresh unsaved ones, so Clanek,
        /// Url and editableContent are never null afterwards. Each language row is wrapped in a
        /// ClanekLangSpecShell keyed by its LanguageID.
        /// </summary>
        public ClanekShell(IDataManager dataSource, int nClanekID)
        {
            DataSource = dataSource;

            Clanek = dataSource.SelectByID<Clanek>(nClanekID); //v datasource
            if (Clanek == null)
                Clanek = new Clanek(dataSource);

            Url = Clanek.Url;
            if (Url == null)
            {
                Url = new Url(UrlType.EType.Clanek, dataSource);
            }

            editableContent = Clanek.EditableContent;
            if (editableContent == null)
            {
                editableContent = new EditableContent(dataSource);
            }

            arrLangSpec.Clear();
            foreach (var alang in Clanek.Kids_ClankyLangSpecs)
            {
                var langSpec = new ClanekLangSpecShell(this, alang);
                arrLangSpec.Add(alang.LanguageID, langSpec);
            }

        }//Clanek

        /// <summary>
        /// Rebuilds a shell from the same data source and article ID by running the constructor
        /// again. The copy's language versions come from Clanek.Kids_ClankyLangSpecs rather than
        /// from this shell's arrLangSpec.
        /// </summary>
        public ClanekShell StoredValue()
        {
            return new ClanekShell(this.DataSource, this.Clanek);
        }
        #endregion //IClanek members

        #region lang spec
        /// <summary>
        /// The default language always counts as present because its texts live on the master
        /// records; any other language needs an entry in arrLangSpec.
        /// </summary>
        public bool HasLanguageVersion(Language lang)
        {
            if (lang.IsDefaultLanguage) return true;
            return arrLangSpec.ContainsKey(lang.ID);
        }

        public void RemoveLanguageVersion(Language lang)
        {
            arrLangSpec.Remove(lang.ID);
        }

        /// <summary>
        /// The default language reads the master article; any other language reads its language
        /// shell and falls back to the master value when it has none. The other getters below
        /// follow the same pattern.
        /// </summary>
        public string GetNazev(Language lang)
        {
            if (lang.IsDefaultLanguage) return this.Clanek.Nazev;
            var cls = GetLangSpecShell(lang);
            if (cls != null) return cls.Nazev;
            return this.Clanek.Nazev;
        }

        /// <summary>
        /// For a non-default language without a language shell, nothing is stored;
        /// CreateLanguageVersionEx has to create the version first.
        /// </summary>
        public void SetNazev(string strNazev, Language lang)
        {
            if (lang.IsDefaultLanguage) { this.Clanek.Nazev = strNazev; return; }
            var cls = GetLangSpecShell(lang);
            if (cls != null) cls.Nazev = strNazev;
        }

        public string GetTitle(Language lang)
        {
            if (lang.IsDefaultLanguage) return this.Clanek.Title;
            var cls = GetLangSpecShell(lang);
            if (cls != null) return cls.Title;
            return this.Clanek.Title;
        }

        public void SetTitle(string strTitle, Language lang)
        {
            if (lang.IsDefaultLanguage) { this.Clanek.Title = strTitle; return; };
            var cls = GetLangSpecShell(lang);
            if (cls != null) cls.Title = strTitle;
        }

        /// <summary>
        /// The default language uses the article's own Url record, while each language shell
        /// carries a separate Url.
        /// </summary>
        public string GetURL(Language lang)
        {
            if (lang.IsDefaultLanguage) return this.Url.URL;
            var cls = GetLangSpecShell(lang);
            if (cls != null) return cls.Url.URL;
            return this.Url.URL;
        }
        public void SetMetaDescription(string strMetaDescription, Language lang)
        {
            if (lang.IsDefaultLanguage) { this.Clanek.MetaDescription = strMetaDescription; return; };
            var cls = GetLangSpecShell(lang);
            if (cls != null) cls.MetaDescription = strMetaDescription;
        }
        public string GetMetaDescription(Language lang)
        {
            if (lang.IsDefaultLanguage) return this.Clanek.MetaDescription;
            var cls = GetLangSpecShell(lang);
            if (cls != null) return cls.MetaDescription;
            return this.Clanek.MetaDescription;
        }
        public void SetAnotace(string strAnotace, Language lang)
        {
            if (lang.IsDefaultLanguage) { this.Clanek.Anotace = strAnotace; return; };
            var cls = GetLangSpecShell(lang);
            if (cls != null) cls.Anotace = strAnotace;
        }
        public string GetAnotace(Language lang)
        {
            if (lang.IsDefaultLanguage) return this.Clanek.Anotace;
            var cls = GetLangSpecShell(lang);
            if (cls != null) return cls.Anotace;
            return this.Clanek.Anotace;
        }
        public void SetURL(string strURL, Language lang)
        {
            if (lang.IsDefaultLanguage) { this.Url.URL = strURL; return; };
            var cls = GetLangSpecShell(lang);
            if (cls != null) cls.Url.URL = strURL;
        }

        /// <summary>
        /// Only valid for non-default languages, since passing the default language throws. The
        /// result is whatever arrLangSpec's indexer yields for the language ID, and every caller
        /// treats null as "no language version".
        /// </summary>
        private ClanekLangSpecShell GetLangSpecShell(Language lang)
        {
            if (lang.IsDefaultLanguage) throw new Exception("Chyba v datech: GetLangSpecShell()");
            return arrLangSpec[lang.ID];
        }
        #endregion

        #region IHasChanged Members

        /// <summary>
        /// Checks the article, the Url and the editable content first. A different count between
        /// stored language rows and in-memory shells then counts as a change, meaning a version was
        /// added or removed. Finally each language shell is asked in turn.
        /// </summary>
        public bool HasChanged()
        {
            if (Clanek.HasChanged())
                return true;
            if (Url.HasChanged())
                return true;
            if (editableContent.HasChanged())
                return true;
            if (Clanek.Kids_ClankyLangSpecs.Length != arrLangSpec.Count)
                return true;
            foreach (var shLspec in arrLangSpec.Values)
            {
                if (shLspec.HasChanged())
                    return true;
            }
            return false;
        }

        #endregion

        #region IHasUpdateSmart Members

        /// <summary>
        /// The Url comes first: its address is built from the article name with no language, and it
        /// is saved so that its ID can be copied into Clanek.UrlID.
        /// </summary>
        public void UpdateSmart()
        {
            Url.SetURLByNazevAndLang(Clanek.Nazev, null);
            Url.UpdateSmart(); //před volanim znova nacist zaznam pres llNazev)

            //Note: Je nutné vytvořit a updatovat záznam do vedlejší tabulky až poté, kdy je
            //			updatován záznam hlavní df. 16.1.2009
            Clanek.UrlID = Url.ID;

            // A new editable content record is inserted once, and its ID is linked to the article
            // before the article itself is saved.
            if (editableContent.ID == 0)
            {
                editableContent.Insert();
                Clanek.EditableContentID = editableContent.ID;
            }

            Clanek.UpdateSmart();

            // Collects the language IDs of the versions saved below; SortedList.Add throws on a
            // duplicate key.
            var urlList = new SortedList();

            foreach (var objSpec in arrLangSpec.Values)
            {
                // Re-links each version to this article, which has just been saved.
                objSpec.Clanek = this.Clanek;
                objSpec.UpdateSmart();
                urlList.Add(objSpec.Language.ID, true);
            }

            // Stored language rows whose language no longer has a shell, for example after
            // RemoveLanguageVersion, are deleted here; this is how removals reach storage.
            foreach (var specSrc in this.Clanek.Kids_ClankyLangSpecs)
            {
                if (!urlList.ContainsKey(specSrc.LanguageID))
                    specSrc.DeleteSmart();
            }
        }
        #endregion

        #region IHasInsert, IHasUpdateMySql Members

        /// <summary>
        /// Insert and Update both go through UpdateSmart, so each performs the same full save.
        /// </summary>
        public void Insert()
        {
            UpdateSmart();
        }

        public void Update()
        {
            UpdateSmart();
        }
        #endregion

        #region IHasDelete Members

        /// <summary>
        /// The article is removed before the Url it references.
        /// </summary>
        public void Delete()
        {
            Clanek.DeleteSmart();
            Url.DeleteSmart();
        }
        #endregion

        #region IHasClone Members

        public IDataObjectBase CloneX()
        {
            Debug.Assert(false, "Unimplemented"); //Note: 28.4.2010 Obecna metoda, nepouzivat
            return null;
        }
        #endregion

        #region IHasObjectID Members

        public string NazevDoComba => this.Clanek.NazevDoComba;
        /// <summary>
        /// The setter ignores its value, so the ID always comes from Clanek.
        /// </summary>
        public int ID { get { return this.Clanek.ID; } set { } }

        #endregion

        public void CreateLanguageVersion(string strNazev, Language langNewTarget, Language langSource)
        {
            throw new NotImplementedException();
        }

        public void SetNazevBrutal(string strNazev, Language lang)
        {
            throw new NotImplementedException();
        }

        public Url GetUrlLang(Language lang)
        {
            throw new NotImplementedException();
        }

        public void CopyTo(ClanekShell obj)
        {
            throw new NotImplementedException();
        }

        public ClanekShell Clone()
        {
            throw new NotImplementedException();
        }
    }//Clanek
}//ME.EShop.DataEx
