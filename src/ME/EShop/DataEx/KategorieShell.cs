/*
 * Edit wrapper over a Kategorie. It loads the category by ID or creates one, and wraps its Url in
 * a UrlCombo, creating a new category-type Url when none exists. It copies the category's language
 * variants and linked products into dictionaries keyed by language ID and product ID. Edits stay
 * in memory until UpdateSmart saves, in this order: URL, editable content, category, language
 * variants, product links. Reads and writes for the default language go to the Kategorie itself;
 * other languages go to their variant shell.
 */
using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.Data;
using ME.WinForm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Sys;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
    //------------------------------------------------------------------
    public class KategorieShell : IDataObjectBase, IShell, IHasStoredValue<KategorieShell>, IHasChanged, IHasUpdateSmart, ILangObjectEdit, IHasNazev
    {
        /// <summary>
        /// Variant shells keyed by language ID. The default language never has an entry here,
        /// because its values live on Kategorie.
        /// </summary>
        private readonly SafeDictionary<int, KategorieLangSpecShell> ArrLangSpec = new SafeDictionary<int, KategorieLangSpecShell>();
        private readonly EditableContent EditableContent;
        /// <summary>
        /// Customer groups keyed by ID; adding one whose ID is already present is ignored.
        /// </summary>
        private readonly SafeDictionary<int, CustomerGroup> ArrChsCustomerGroups = new SafeDictionary<int, CustomerGroup>();
        private readonly SafeDictionary<int, Priloha> ArrPrilohy = new SafeDictionary<int, Priloha>();
        /// <summary>
        /// Products linked to this category, keyed by product ID. They are loaded in the
        /// constructor and reconciled with stored links in UpdateSmart.
        /// </summary>
        private readonly SafeDictionary<int, Produkt> ArrProdukty = new SafeDictionary<int, Produkt>();

        public bool NoDefaultLanguageVersion
        {
            get { return this.Kategorie.NoDefaultLanguageVersion; }
        }
        public Language Language
        {
            get
            {
                return DataSource.Status.CurrentLanguage;
            }
        }
        /// <summary>
        /// The master language version is this shell itself.
        /// </summary>
        public ILangObject MasterLangVersion{ get { return this; } }
        public ILangObject[] SlaveLangSpec{  get { return ArrLangSpec.Values.ToArray(); } }
        /// <summary>
        /// Builds a variant shell from ID 0, so it is a new record. When bNastavHodnoty is set, its
        /// name is derived from the master name through GetUpdatedNazev. Nothing is written to
        /// storage here; UpdateSmart saves the new variant.
        /// </summary>
        public ILangObject CreateLanguageVersionAndInsert(Language lang , bool bNastavHodnoty)
        {
            KategorieLangSpecShell spec = new KategorieLangSpecShell(DataSource, 0);
            spec.Language = lang;
            spec.Kategorie = this.Kategorie;
            if (bNastavHodnoty)
            {
              spec.Nazev = lang.GetUpdatedNazev(this.Kategorie.Nazev);
            }

            ArrLangSpec.Add(lang.ID, spec);

            return spec;
        }

        //---------------------------
        public UrlCombo UrlCombo { get; private set; } 
        public Kategorie Kategorie { get; }
        //======================
        public string Title
        {
            get
            {
                return this.Kategorie.Title;
            }
            set
            {
                this.Kategorie.Title = value;
            }
        }
        public string Nazev
        {
            get
            {
                return this.Kategorie.Nazev;
            }
            set
            {
                this.Kategorie.Nazev = value;
            }
        }

        public string MetaDescription
        {
            get
            {
                return this.Kategorie.MetaDescription;
            }
            set
            {
                this.Kategorie.MetaDescription = value;
            }
        }
        public string ExternalSourceIdent
        {
            get
            {
                return this.Kategorie.ExternalSourceIdent;
            }
            set
            {
                this.Kategorie.ExternalSourceIdent = value;
            }
        }

        public string URL
        {
            get
            {
                return this.UrlCombo.URL;
            }
            set
            {
                this.UrlCombo.URL = value;
            }
        }
        public Sablona Sablona
        {
            get
            {
                return Kategorie.Sablona;
            }
            set
            {
                Kategorie.Sablona = value;
            }
        }
        public Sablona SablonaContent
        {
            get
            {
                return Kategorie.SablonaContent;
            }
            set
            {
                Kategorie.SablonaContent = value;
            }
        }
        public string MenuAnchorTitle
        {
            get
            {
                return this.UrlCombo.MenuAnchorTitle;
            }
            set
            {
                this.UrlCombo.MenuAnchorTitle = value;
            }
        }
        public IDataManager DataSource { get; }
        public Url UrlNeedLogin
        {
            get
            {
                return this.UrlCombo.UrlNeedLogin;
            }
            set
            {
                this.UrlCombo.UrlNeedLogin = value;
            }
        }
        public Url UrlUnauthorizedAccess
        {
            get
            {
                return this.UrlCombo.UrlUnauthorizedAccess;
            }
            set
            {
                this.UrlCombo.UrlUnauthorizedAccess = value;
            }
        }
        public CustomerGroup[] ChranenaSekceCustomerGroups
        {
            get
            {
                return this.ArrChsCustomerGroups.Values.ToArray();
            }
        }
        public Priloha[] Prilohy
        {
            get
            {
                return this.ArrPrilohy.Values.ToArray();
            }
        }
        public Produkt[] Produkty
        {
            get
            {
                return this.ArrProdukty.Values.ToArray();
            }
        }
        public Produkt[] ProduktyLang
        {
            get
            {
                // Keeps only products that have a version in the current language.
                return Produkty.Where(a => a.HasLanguageVersion(DataSource.Status.CurrentLanguage)).ToArray();
            }
        }
        
        public UrlOdkaz[] Odkazy
        {
            get
            {
                return UrlCombo.Odkazy;
            }
        }
        public IEnumerable<Kategorie> AllKidsAndSelf
        {
            get
            {
                return Kategorie.AllKidsAndSelf;
            }
        }
        public void AddChranenaSekceCustomerGroup(CustomerGroup group)
        {
            if (!this.ArrChsCustomerGroups.ContainsKey(group.ID)) ArrChsCustomerGroups.Add(group.ID, group);
        }
        public void RemoveChranenaSekceCustomerGroup(CustomerGroup group)
        {
            this.ArrChsCustomerGroups.Remove(group.ID);
        }
        public void AddPriloha(Priloha priloha)
        {
            if (!this.ArrPrilohy.ContainsKey(priloha.ID)) ArrPrilohy.Add(priloha.ID, priloha);
        }
        public void RemovePriloha(Priloha priloha)
        {
            this.ArrPrilohy.Remove(priloha.ID);
        }
        public void AddProdukt(Produkt produkt)
        {
            if (!this.ArrProdukty.ContainsKey(produkt.ID)) ArrProdukty.Add(produkt.ID, produkt);
        }
        public void RemoveProdukt(Produkt produkt)
        {
            this.ArrProdukty.Remove(produkt.ID);
        }
        public bool IsNew
        {
            // A category counts as new while its ID is still 0.
            get { return Kategorie.ID == 0; }
        }
        public static GridFormatter GridFormat
        {
            get
            {
                GridFormatter gridFormat = new GridFormatter();
                gridFormat.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
                return gridFormat;

            }
        }
        /// <summary>
        /// A null category becomes ID 0, which leads to a new Kategorie.
        /// </summary>
        public KategorieShell(IDataManager dataSource , Kategorie kategorie) : this(dataSource, kategorie != null ? kategorie.ID : 0)
        {
        }
        public void CreateAllLangVersions(bool bNastavHodnoty)
        {
            // Creates one variant for each language returned by UsedLanguage.Languages.
            foreach (var lang in UsedLanguage.Languages(DataSource))
            {
                this.CreateLanguageVersionAndInsert(lang , bNastavHodnoty);
            }
        }
        public KategorieShell(IDataManager dataSource, int nKategorieID )
        {
            DataSource = dataSource;

            this.Kategorie = dataSource.SelectByID<Kategorie>(nKategorieID);

            if (this.Kategorie == null ) this.Kategorie = new Kategorie(dataSource);

            // Uses the stored Url when there is one. Otherwise it uses a new, unsaved Url of
            // category type, which UpdateSmart saves and links.
            this.UrlCombo = this.Kategorie.Url != null ? new UrlCombo(this.Kategorie.Url, false) : new UrlCombo( new Url(dataSource) { ETyp = UrlType.EType.Kategorie  }, false);

            this.EditableContent = this.Kategorie.EditableContent;

            // A new EditableContent stays unsaved until UpdateSmart sees its ID of 0 and inserts
            // it.
            if (this.EditableContent == null) this.EditableContent = new EditableContent(dataSource);

            ArrLangSpec.Clear();
            foreach (KategorieLangSpec specX in this.Kategorie.Kids_KategorieLangSpecs)
            {
                KategorieLangSpecShell spec = new KategorieLangSpecShell(dataSource, specX , this);
                int a = specX.ID, b = spec.ID;
                // A mismatch between the record ID and the shell's ID is only logged, and the
                // variant is still added.
                if (!(a == b)) System.Diagnostics.Debug.WriteLine("Problem");
                // Keyed by the record's LanguageID, which is the key that HasLanguageVersion and
                // GetLangSpecShell look up.
                ArrLangSpec.Add(specX.LanguageID, spec);
            }
            ArrProdukty.Clear();
            foreach (ProduktKategorie polozkaProduktu in this.Kategorie.Kids_ProduktyKategorie)
            {
                Produkt produkt = polozkaProduktu.Produkt;
                this.ArrProdukty.Add(produkt.ID, produkt);
            }
        }

        //========================================
        public bool HasLanguageVersion(Language lang)
        {            
            // The default language always counts as present, because its values live on Kategorie.
            if (lang.IsDefaultLanguage) return true;
            return ArrLangSpec.ContainsKey(lang.ID);
        }
        public void RemoveLanguageVersion(Language lang)
        {
            ArrLangSpec.Remove(lang.ID);
        }

        //================================
        public Url UrlLang
        {
            get {
                Language lang = this.DataSource.Status.CurrentLanguage;
                if (lang.IsDefaultLanguage)
                    return this.Kategorie.Url;
                // For a non-default language this returns null when no variant shell is found.
                KategorieLangSpecShell Spec = GetLangSpecShell(lang);
                if (Spec == null) return null;
                return Spec.Url;
            }
        }
        /// <summary>
        /// Getters fall back to the master value when there is no variant. The matching setters
        /// instead do nothing when there is no variant.
        /// </summary>
        public string GetNazev(Language lang)
        {
            if (lang.IsDefaultLanguage) return this.Kategorie.Nazev;
            KategorieLangSpecShell Spec = GetLangSpecShell(lang);
            if (Spec == null) return this.Kategorie.Nazev;
            return Spec.Nazev;
        }
        public void SetNazev(string strNazev, Language lang)
        {
            if (lang.IsDefaultLanguage) this.Kategorie.Nazev = strNazev;
            else
            {
                KategorieLangSpecShell Spec = GetLangSpecShell(lang);
                if (Spec != null) Spec.Nazev = strNazev;
            }
        }
        public string GetTitle(Language lang)
        {
            if (lang.IsDefaultLanguage) return this.Kategorie.Title;
            KategorieLangSpecShell Spec = GetLangSpecShell(lang);
            if (Spec == null) return this.Kategorie.Title;
            return Spec.Title;
        }
        public void SetTitle(string strTitle, Language lang)
        {
            if (lang.IsDefaultLanguage) this.Kategorie.Title = strTitle;
            else
            {
                KategorieLangSpecShell Spec = GetLangSpecShell(lang);
                if (Spec != null) Spec.Title = strTitle;
            }
        }
        public string GetURL(Language lang)
        {
            if (lang.IsDefaultLanguage) return this.UrlCombo.URL;
            KategorieLangSpecShell Spec = GetLangSpecShell(lang);
            if (Spec == null) return this.UrlCombo.URL;
            return Spec.URL;
        }
        public void SetMetaDescription(string strMetaDescription, Language lang)
        {
            if (lang.IsDefaultLanguage) this.Kategorie.MetaDescription = strMetaDescription;
            else
            {
                KategorieLangSpecShell Spec = GetLangSpecShell(lang);
                if (Spec != null) Spec.MetaDescription = strMetaDescription;
            }
        }
        public string GetMetaDescription(Language lang)
        {
            if (lang.IsDefaultLanguage) return this.Kategorie.MetaDescription;
            KategorieLangSpecShell Spec = GetLangSpecShell(lang);
            if (Spec == null) return this.Kategorie.MetaDescription;
            return Spec.MetaDescription;
        }
        public void SetURL(string strURL, Language lang)
        {
            if (lang.IsDefaultLanguage) this.UrlCombo.URL = strURL;
            else
            {
                KategorieLangSpecShell Spec = GetLangSpecShell(lang);
                // Writes to the variant's own Url, not to the master UrlCombo.
                if (Spec != null) Spec.Url.URL = strURL;
            }
        }
        private KategorieLangSpecShell GetLangSpecShell(Language lang)
        {
            // The default language has no variant, so callers check IsDefaultLanguage before
            // calling this.
            if (lang.IsDefaultLanguage) throw new Exception("Chyba v datech: GetLangSpecShell()");
            return ArrLangSpec[lang.ID];
        }
        public bool HasChanged()
        {
            if (this.Kategorie.HasChanged()) return true;

            if (UrlCombo.HasChanged()) return true;

            if (EditableContent.HasChanged()) return true;

            // A differing count means a variant was added or removed in memory.
            if (this.Kategorie.Kids_KategorieLangSpecs.Length != ArrLangSpec.Count) return true;

            foreach (var spec in ArrLangSpec.Values)  if (spec.HasChanged()) return true;

           // Counts are compared first, then each stored product ID is looked up. Example: stored
           // {1,2} and in memory {1,3} have equal counts, but 2 is missing, so this reports a
           // change.
           if (this.Kategorie.Kids_ProduktyKategorie.Length != ArrProdukty.Count) return true;

           foreach (ProduktKategorie polozkaProduktu in Kategorie.Kids_ProduktyKategorie)
                if (!ArrProdukty.ContainsKey(polozkaProduktu.ProduktID)) return true;

            return false;
        }

        public void UpdateSmart()
        {
            // URL 

            this.UrlCombo.UpdateSmart(this.Kategorie.Nazev, DataSource.Status.DefaultLanguage);
            this.Kategorie.UrlID = this.UrlCombo.ID;

            // Editable element

            if (this.EditableContent.ID == 0)
            {
                // Nová položka EditableContent 
                this.EditableContent.Insert();
                this.Kategorie.EditableContentID = this.EditableContent.ID;
                
            }

            // Samotná KategorieShell

            this.Kategorie.UpdateSmart();

            // Collects the language IDs of the variants kept in memory.
            Mnozina<int> mnoz = new Mnozina<int>();

            foreach (KategorieLangSpecShell spec in ArrLangSpec.Values)
            {
                // Points every variant at the category, including variants created before the
                // category had an ID.
                spec.Kategorie = this.Kategorie;
                spec.UpdateSmart();
                mnoz.Add(spec.Language.ID);
            }

            // Stored variants whose language is no longer in memory are deleted.
            foreach (KategorieLangSpec specX in this.Kategorie.Kids_KategorieLangSpecs)
                if (!mnoz.Contains(specX.LanguageID)) specX.DeleteSmart();

            //==========================

            SafeDictionary<int, ProduktKategorie> puvSeznamProduktu = new SafeDictionary<int, ProduktKategorie>();

            foreach (ProduktKategorie polozkaProduktu in Kategorie.Kids_ProduktyKategorie)
            {
                puvSeznamProduktu.Add(polozkaProduktu.ProduktID, polozkaProduktu);
            }

            // Links are added for products in memory but not stored, and removed for stored
            // products no longer in memory. Example: stored {1,2} and in memory {1,3} adds 3 and
            // removes 2.
            foreach (Produkt produkt in this.ArrProdukty.Values)
            {
                if (!puvSeznamProduktu.ContainsKey(produkt.ID)) this.Kategorie.AddProdukt(produkt);
            }

            foreach (ProduktKategorie polozkaProduktu in puvSeznamProduktu.Values)
            {
                if (!this.ArrProdukty.ContainsKey(polozkaProduktu.ProduktID)) this.Kategorie.RemoveProdukt(polozkaProduktu.Produkt);
            }

        }
        public void Insert()
        {
            UpdateSmart();
        }
        public void Update()
        {
            UpdateSmart();
        }
        public void Delete()
        {
            // Deletes the category and then its URL.
            this.Kategorie.DeleteSmart();
            this.UrlCombo.DeleteSmart();
        }
        public IDataObjectBase CloneX()
        {
            System.Diagnostics.Debug.Assert(false, "Unimplemented"); return null;
        }
        public string NazevDoComba
        {
            get { return this.Kategorie.NazevDoComba; }
        }
        /// <summary>
        /// ID is the category's ID; setting it has no effect.
        /// </summary>
        public int ID { get { return this.Kategorie.ID; } set { } }
        public KategorieShell StoredValue()
        {
            // Builds a fresh shell from the category's ID. Its dictionaries are rebuilt from the
            // category's children, so unsaved additions and removals in this shell are not carried
            // over.
            return new KategorieShell(DataSource, this.Kategorie);
        }
    }
}
