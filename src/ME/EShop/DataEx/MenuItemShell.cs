/*
 * Wraps one MenuItem together with its per-language specs, which are held in a dictionary keyed by
 * language ID, so that names and titles can be edited per language. The default language reads and
 * writes the MenuItem itself, and every other language goes through its MenuItemLangSpec. The set
 * of languages kept in the dictionary is the wanted set: UpdateSmart saves the item and then each
 * kept spec, and deletes the stored specs whose language is no longer in the dictionary. Adding or
 * removing a language version changes only memory until UpdateSmart runs.
 */
using ME.WinForm;
using FentaNex.Collections.Generic;

using System;
using System.Linq;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public partial class MenuItemShell : IDataObjectBase, IHasID, IHasInsert, IHasUpdate, IHasDelete, IShell, IHasChanged, IHasStoredValue<MenuItemShell>, IHasUpdateSmart, ILangObjectEdit, ILangObject, IHasIDataManager, IHasLanguage, IHasNazev
    {
        public bool NoDefaultLanguageVersion => MenuItem.NoDefaultLanguageVersion;

        /// <summary>
        /// The shell always presents itself as the default-language master, and the specs are its
        /// slave versions.
        /// </summary>
        public Language Language => DataSource.Status.DefaultLanguage;
        public ILangObject MasterLangVersion => this;
        public ILangObject[] SlaveLangSpec => ArrLangSpec.Values.ToArray();

        /// <summary>
        /// Creates the spec only in memory and registers it under the language ID; it is stored by
        /// the next UpdateSmart. When bNastavHodnoty is true, the new name is built from the
        /// default name by GetUpdatedNazev.
        /// </summary>
        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            MenuItemLangSpec langSpec = new MenuItemLangSpec(DataSource) { LanguageID = lang.ID, MenuItem = Item };
            if (bNastavHodnoty) langSpec.Nazev = lang.GetUpdatedNazev(Item.Nazev);
            ArrLangSpec.Add(lang.ID, langSpec);
            return langSpec;
        }

        public IDataManager DataSource { get; }

        private MenuItem Item { get; }

        /// <summary>
        /// Never holds the default language, because its values live on Item.
        /// </summary>
        private SafeDictionary<int, MenuItemLangSpec> ArrLangSpec { get; } = new SafeDictionary<int, MenuItemLangSpec>();
        public MenuItem MenuItem => Item;
        // default kultura
        public string Title { get => Item.Title; set => Item.Title = value; }

        /// <summary>
        /// Uses the current language of DataSource.Status. Reading falls back to the default name
        /// when no spec comes back, and writing does nothing in that case.
        /// </summary>
        public string NazevLang
        {
            get
            {
                Language lang = DataSource.Status.CurrentLanguage;
                if (lang.IsDefaultLanguage) return Item.Nazev;
                MenuItemLangSpec spec = GetLangSpec(lang);
                if (spec != null) return spec.Nazev;
                return Item.Nazev;
            }
            set
            {
                Language lang = DataSource.Status.CurrentLanguage;
                if (lang.IsDefaultLanguage) Item.Nazev = value;
                else
                {
                    MenuItemLangSpec spec = GetLangSpec(lang);
                    if (spec != null) spec.Nazev = value;
                }
            }
        }

        public string Nazev { get => Item.Nazev; set => Item.Nazev = value; }

        public string TitleLang
        {
            get
            {
                Language lang = DataSource.Status.CurrentLanguage;
                if (lang.IsDefaultLanguage) return Item.Title;
                MenuItemLangSpec spec = GetLangSpec(lang);
                if (spec != null) return spec.Title;
                return Item.Title;
            }
            set
            {
                Language lang = DataSource.Status.CurrentLanguage;
                if (lang.IsDefaultLanguage) Item.Title = value;
                else
                {
                    MenuItemLangSpec spec = GetLangSpec(lang);
                    if (spec != null) spec.Title = value;
                }
            }
        }

        public string ExternalSourceIdent { get => Item.ExternalSourceIdent; set => Item.ExternalSourceIdent = value; }

        /// <summary>
        /// An ID of 0 means the item has not been stored yet.
        /// </summary>
        public bool IsNew => Item.ID == 0;

        public static ME.DataGridEx.GridFormatter GridFormat
        {
            get
            {
                ME.DataGridEx.GridFormatter gf = new ME.DataGridEx.GridFormatter();
                gf.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
                return gf;
            }
        }

        /// <summary>
        /// Goes through the ID constructor, so the item is looked up again by ID, and a null item
        /// becomes ID 0.
        /// </summary>
        public MenuItemShell(IDataManager dataSource, MenuItem item) : this(dataSource, item != null ? item.ID : 0)
        {
        }

        public MenuItemShell(IDataManager dataSource, int nMenuItemID)
        {
            this.DataSource = dataSource;
            Item = dataSource.SelectByID<MenuItem>(nMenuItemID);
            // When the lookup gives null, a new unsaved MenuItem is used, with no specs.
            if (Item == null) Item = new MenuItem(dataSource);
            ArrLangSpec.Clear();
            foreach (MenuItemLangSpec spec in Item.Kids_MenuItemsLangSpecs)
            {
                ArrLangSpec.Add(spec.LanguageID, spec);
            }
        }

        /// <summary>
        /// Builds a fresh shell through the ID constructor, so the item and its specs are read
        /// again with SelectByID.
        /// </summary>
        public MenuItemShell StoredValue()
        {
            return new MenuItemShell(DataSource, Item);
        }

        public bool HasLanguageVersion(Language lang)
        {
            // The default language always counts as present.
            if (lang.IsDefaultLanguage) return true;
            return ArrLangSpec.ContainsKey(lang.ID);
        }

        public void RemoveLanguageVersion(Language lang)
        {
            // Drops the spec only from memory. The stored spec is deleted when UpdateSmart finds
            // its language missing.
            ArrLangSpec.Remove(lang.ID);
        }

        private MenuItemLangSpec GetLangSpec(Language lang)
        {
            // Default-language values belong on Item, so callers must check IsDefaultLanguage
            // before calling this.
            if (lang.IsDefaultLanguage) throw new Exception("Chyba v datech: GetLangSpec()");
            return ArrLangSpec[lang.ID];
        }

        public string GetNazev(Language lang)
        {
            if (lang.IsDefaultLanguage) return Item.Nazev;
            MenuItemLangSpec spec = GetLangSpec(lang);
            if (spec != null) return spec.Nazev;
            return Item.Nazev;
        }

        public void SetNazev(string strNazev, Language lang)
        {
            if (lang.IsDefaultLanguage) Item.Nazev = strNazev;
            else
            {
                MenuItemLangSpec spec = GetLangSpec(lang);
                if (spec != null) spec.Nazev = strNazev;
            }
        }

        public string GetTitle(Language lang)
        {
            if (lang.IsDefaultLanguage) return Item.Title;
            MenuItemLangSpec spec = GetLangSpec(lang);
            if (spec != null) return spec.Title;
            return Item.Title;
        }

        public void SetTitle(string strTitle, Language lang)
        {
            if (lang.IsDefaultLanguage) Item.Title = strTitle;
            else
            {
                MenuItemLangSpec spec = GetLangSpec(lang);
                if (spec != null) spec.Title = strTitle;
            }
        }

        public bool HasChanged()
        {
            if (Item.HasChanged()) return true;
            // A different count means versions were added or removed since loading. For example,
            // two stored specs with one removed gives 1 against 2.
            if (Item.Kids_MenuItemsLangSpecs.Length != ArrLangSpec.Count) return true;
            foreach (MenuItemLangSpec spec in ArrLangSpec.Values) if (spec.HasChanged()) return true;
            return false;
        }

        /// <summary>
        /// The item is saved before its specs, and each spec is pointed at Item before its own
        /// save.
        /// </summary>
        public void UpdateSmart()
        {
            this.Item.UpdateSmart();

            Mnozina<Language> mnozLanguages = new Mnozina<Language>(a => a.ID);
            foreach (MenuItemLangSpec spec in ArrLangSpec.Values)
            {
                spec.MenuItem = Item;
                spec.UpdateSmart();

                mnozLanguages.Add(spec.Language);
            }

            // Stored specs whose language is not among the kept ones are deleted, which is how
            // RemoveLanguageVersion reaches storage.
            foreach (MenuItemLangSpec specOld in Item.Kids_MenuItemsLangSpecs)
                if (!mnozLanguages.Contains(specOld.Language)) specOld.DeleteSmart();
        }

        public void Insert()
        {
            UpdateSmart();
        }

        public void Update()
        {
            UpdateSmart();
        }

        /// <summary>
        /// Deletes only the item through DeleteSmart; nothing here touches the specs.
        /// </summary>
        public void Delete()
        {
            Item.DeleteSmart();
        }

        public IDataObjectBase CloneX()
        {
            System.Diagnostics.Debug.Assert(false, "Unimplemented");
            return null;
        }

        public string NazevDoComba => Item.NazevDoComba;

        /// <summary>
        /// The setter ignores the value, because the ID always comes from Item.
        /// </summary>
        public int ID { get => Item.ID; set { } }
    }
}
