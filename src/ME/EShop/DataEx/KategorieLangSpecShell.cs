/*
 * Wraps one language version of a category (KategorieLangSpec) together with its own Url and
 * EditableContent records. Texts such as Nazev, Title and MetaDescription forward to the language
 * record, and URL forwards to the Url. The ILangObject members that concern all languages are
 * passed on to the owning KategorieShell. UpdateSmart builds the address from the name, saves the
 * Url and the content record, links both to the language record and then saves it.
 */
namespace ME.EShop.DataEx
{
    using System;
    using System.Diagnostics;
    using ME.EShop.Common;
    using ME.Ut;
    using System.Runtime.CompilerServices;
    using FentaNex.Sys;
    using ME.WinForm;

    public class KategorieLangSpecShell : IDataObjectBase, IHasID, IHasInsert, IHasUpdate, IHasDelete, ILangObjectEdit, ME.EShop.Common.IHasIDataManager, IHasLanguage, IHasNazev, IHasUpdateSmart
    {

        #region ILangObject members
        public bool NoDefaultLanguageVersion => Kategorie.NoDefaultLanguageVersion;
        /// <summary>
        /// KategorieShell is assigned only by the three-argument constructor, and the members that
        /// concern all languages go through it.
        /// </summary>
        public ILangObject MasterLangVersion { get => this.KategorieShell; }
        public ILangObject[] SlaveLangSpec { get => this.KategorieShell.SlaveLangSpec; }
        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => KategorieShell.CreateLanguageVersionAndInsert(lang, bNastavHodnoty);
        private KategorieShell KategorieShell { get; }
        #endregion // ILangObject members

        /// <summary>
        /// Only the language record and its Url are compared with what was loaded.
        /// </summary>
        public bool HasChanged()
        {
            if (this.KategorieLangSpec.HasChanged())
                return true;
            if(this.Url.HasChanged())
                return true;
            return false;
        }

        public string Nazev
        {
            get
            {
                return KategorieLangSpec.Nazev;
            }
            set
            {
                KategorieLangSpec.Nazev = value;
            }
        }

        public Language Language
        {
            get
            {
                return KategorieLangSpec.Language;
            }
            set
            {
                KategorieLangSpec.Language = value;
            }
        }
        public Kategorie Kategorie
        {
            get
            {
                return KategorieLangSpec.Kategorie;
            }
            set
            {
                KategorieLangSpec.Kategorie = value;
            }
        }

        public string Title
        {
            get { return KategorieLangSpec.Title; }
            set { KategorieLangSpec.Title = value; }
        }
        public string MetaDescription
        {
            get { return KategorieLangSpec.MetaDescription; }
            set { KategorieLangSpec.MetaDescription = value; }
        }

        #region URL
        public string URL
        {
            get { return Url.URL; }
            set { Url.URL = value; }
        }
        #endregion //URL


        public IDataManager DataSource { get; }
        public KategorieLangSpec KategorieLangSpec { get; } = null;
        public Url Url { get; } = null;
        private readonly EditableContent editableContent = null;

        /// <summary>
        /// Only the ID of the passed record is used, so the record is looked up again; a null
        /// record leads to ID 0.
        /// </summary>
        public KategorieLangSpecShell(IDataManager dataSource, KategorieLangSpec spec, KategorieShell kategorieShell)
            : this(dataSource, spec != null ? spec.ID : 0)
        {
            this.KategorieShell = kategorieShell;
        }

        /// <summary>
        /// Loads the language record by ID, or creates a blank one when SelectByID returns null. It
        /// then takes the record's Url and EditableContent, or creates unsaved ones with the
        /// category-language Url type, so none of the three is null afterwards.
        /// </summary>
        public KategorieLangSpecShell(IDataManager dataSource, int nSpecID)
        {
            DataSource = dataSource;

            KategorieLangSpec = dataSource.SelectByID<KategorieLangSpec>(nSpecID); //v datasource
            if (KategorieLangSpec == null)
                KategorieLangSpec = new KategorieLangSpec(dataSource);

            Url = KategorieLangSpec.Url;
            if (Url == null)
            {
                Url = new Url(UrlType.EType.KategorieLangSpec, dataSource);
            }

            editableContent = KategorieLangSpec.EditableContent;
            if (editableContent == null)
            {
                editableContent = new EditableContent(dataSource);
            }
        }

        #region IHasUpdateSmart Members

        public void UpdateSmart()
        {
            // An empty language name falls back to the category's name, and the address is built
            // from that name with this record's language. For example, a language version with an
            // empty Nazev gets a URL derived from the category's Nazev.
            var strNazev = KategorieLangSpec.Nazev;
            if(strNazev.IsEmpty())
                strNazev = Kategorie.Nazev;

            Url.SetURLByNazevAndLang(strNazev, KategorieLangSpec.Language);
            Url.UpdateSmart(); //před volanim znova nacist zaznam pres llNazev)

            // A new content record is inserted once, and its ID is written to the language record
            // before that record is saved.
            if (editableContent.ID == 0)
            {
                editableContent.Insert();
                KategorieLangSpec.EditableContentID = editableContent.ID;
            }

            KategorieLangSpec.Url = Url; // Note: tady je nutne zajistit totez co v Clanku 
            //Note: Je nutné vytvořit a updatovat záznam do vedlejší tabulky až poté, kdy je
            //			updatován záznam hlavní df.

            KategorieLangSpec.UpdateSmart();
        }
        #endregion

        #region IHasInsert, IHasUpdateMySql Members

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
        /// The language record is deleted before its Url.
        /// </summary>
        public void Delete()
        {
            KategorieLangSpec.Delete();
            Url.Delete();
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

        /// <summary>
        /// Shows the language-specific name.
        /// </summary>
        public string NazevDoComba => KategorieLangSpec.Nazev;
        /// <summary>
        /// The ID can be read, but setting it throws.
        /// </summary>
        public int ID { get => this.KategorieLangSpec.ID;
            set => throw new NotImplementedException();
        }

        #endregion
    }
}
