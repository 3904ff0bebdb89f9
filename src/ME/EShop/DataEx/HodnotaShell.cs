/*
 * Wraps one property value (Hodnota) together with its language-specific text rows, which are kept
 * in a dictionary keyed by language ID. ValueLang reads and writes the value for the data source's
 * current language: text-typed values in a non-default language go to that language's row, and
 * everything else goes to the Hodnota itself. Clone and the copy constructor copy the value and
 * its rows with Clone, while Duplicate uses Duplicate on each. UpdateSmart saves the value first,
 * then each language row carrying the value's ID, and deletes stored rows that were not just
 * saved.
 */
namespace ME.EShop.DataEx
{
    using System.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using FentaNex.Collections.Generic;
    using ME.EShop.Common;
    using FentaNex.Sys;
    using ME.WinForm;

    [DebuggerDisplay("{DebugText}")]
    public class HodnotaShell : IShell, IHodnotaShell, IHasChanged, IHasUpdateSmart, IHasDelete, IHasClone<IHodnotaShell>
    {
        #region properties
        IDataManager DataSource { get; }
        public Hodnota Hodnota { get; private set; }
        SafeDictionary<int, HodnotaLangSpec> DictHodnotyLangSpec { get; } = new SafeDictionary<int, HodnotaLangSpec>();

        #region debug
        /// <summary>
        /// Shows "property name: value" in the debugger, or just the type name when either part is
        /// null.
        /// </summary>
        private string DebugText
        {
            get
            {
                if (this.Hodnota.Vlastnost?.Nazev == null
                            || this.Hodnota?.Value == null) return GetType().FullName;
                return this.Hodnota.Vlastnost?.Nazev + ": " + this.Hodnota?.Value?.ToString();
            }
        }
        #endregion debug

        // ===========================================  properties  ==========

        #region IHodnotaShell Members

        public int ID => this.Hodnota.ID;

        public Vlastnost Vlastnost
        {
            get { return Hodnota.Vlastnost; }
            set { Hodnota.Vlastnost = value; }
        }

        /// <summary>
        /// Only text-typed properties have per-language text. For other types, and when no row
        /// exists for the current language, the shared Hodnota.Value is returned.
        /// </summary>
        public object ValueLang
        {
            get
            {
                if (Hodnota.Vlastnost.Typ.Typ == TypVlastnosti_ETyp.typText)
                {
                    var hodnLang = CurrentLangSpec();
                    if (hodnLang != null)
                        return hodnLang.HodnotaText;
                }
                return Hodnota.Value;
            }

            [SuppressMessage("ReSharper", "RedundantCheckBeforeAssignment")]
            set
            {
                // A non-default language with no row yet gets a new, unsaved HodnotaLangSpec
                // registered under its language ID. The default language and non-text types write
                // Hodnota.Value instead.
                var lang = DataSource.Status.CurrentLanguage;
                if (Hodnota.Vlastnost.Typ.Typ == TypVlastnosti_ETyp.typText && !lang.IsDefaultLanguage)
                {
                    var hodnotaLangSpec = CurrentLangSpec();
                    if (hodnotaLangSpec == null)
                    {
                        hodnotaLangSpec = new HodnotaLangSpec(DataSource) { Hodnota = Hodnota, Language = lang };
                        hodnotaLangSpec.HodnotaText = value?.ToString();
                        DictHodnotyLangSpec.Add(lang.ID, hodnotaLangSpec);
                    }
                    else
                    {
                        // ReSharper disable once ConditionIsAlwaysTrueOrFalse
                        if (value != null)
                            hodnotaLangSpec.HodnotaText = value.ToString();
                        else
                            hodnotaLangSpec.HodnotaText = null;
                    }
                }
                else
                    Hodnota.Value = value;
            }
        }

        public bool JeVyctova { get { return false; } }

        public HodnotaShell(IDataManager dataSource, IHodnotaCommon hodnota)
            : this(dataSource, hodnota != null ? hodnota.ID : 0)
        {
        }

        /// <summary>
        /// Loads the value by ID, or creates a blank one when SelectByID returns null, then indexes
        /// its stored language rows by LanguageID.
        /// </summary>
        public HodnotaShell(IDataManager dataSource, int nID)
        {
            DataSource = dataSource;

            Hodnota = dataSource.SelectByID<Hodnota>(nID);
            if (Hodnota == null)
                Hodnota = new Hodnota(dataSource);

            foreach (HodnotaLangSpec hodnLangSpec in Hodnota.Kids_HodnotyLangSpecs)
                DictHodnotyLangSpec.Add(hodnLangSpec.LanguageID, hodnLangSpec);
        }

        /// <summary>
        /// Copies the value and each language row through Clone, keying each copied row by its own
        /// LanguageID.
        /// </summary>
        public HodnotaShell(IDataManager dataSource, HodnotaShell src) // copy constructor
        {
            DataSource = dataSource;

            Hodnota = src.Hodnota.Clone();    // copy

            // copy list of langspec
            foreach (HodnotaLangSpec spec in src.DictHodnotyLangSpec.Values)
            {
                var specClone = spec.Clone();
                DictHodnotyLangSpec.Add(specClone.LanguageID, specClone);
            }
        }

        /// <summary>
        /// Starts from a blank shell and replaces its value with Hodnota.Duplicate(), then adds a
        /// Duplicate of each language row. The result shares this shell's data source.
        /// </summary>
        public HodnotaShell Duplicate()
        {
            var hodShell = new HodnotaShell(DataSource, 0) { Hodnota = Hodnota.Duplicate() };

            foreach (var lang in this.DictHodnotyLangSpec.Values)
                hodShell.DictHodnotyLangSpec.Add(lang.LanguageID, lang.Duplicate());    // copy

            return hodShell;
        }

        public HodnotaShell Clone()
        {
            return new HodnotaShell(DataSource, this);
        }

        /// <summary>
        /// Creates a blank, unsaved value bound to the given property.
        /// </summary>
        public static HodnotaShell CreateNew(Vlastnost vlast, IDataManager dataSource)
        {
            var hodnotaShell = new HodnotaShell(dataSource, 0);
            hodnotaShell.Hodnota.Vlastnost = vlast;
            return hodnotaShell;
        }

        #region IHasChanged Members

        public bool HasChanged()
        {
            if (Hodnota.HasChanged())
                return true;

            // Check lang specific
            foreach (HodnotaLangSpec hodnLang in DictHodnotyLangSpec.Values)
            {
                if (hodnLang.HasChanged())
                    return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Returns null for the default language, which keeps its value on Hodnota itself.
        /// </summary>
        public HodnotaLangSpec CurrentLangSpec()
        {
            var lang = DataSource.Status.CurrentLanguage;
            if (lang.IsDefaultLanguage) return null;
            return FindLangSpec(lang);
        }

        public HodnotaLangSpec FindLangSpec(Language lang)
        {
            return DictHodnotyLangSpec[lang.ID];
        }

        #region IHasUpdateSmart Members

        public void UpdateSmart()
        {
            // The value is saved first so that its ID can be written into each language row as
            // HodnotaID.
            Hodnota.UpdateSmart();

            SortedList updatedList = new SortedList();

            // Update lang specific
            foreach (HodnotaLangSpec objSpec in DictHodnotyLangSpec.Values)
            {
                objSpec.HodnotaID = Hodnota.ID;
                objSpec.UpdateSmart();
                // Rows are recorded by the ID read after saving them; stored rows missing from
                // this list are deleted below.
                updatedList.Add(objSpec.ID, true);
            }

            // Delete rest
            foreach (HodnotaLangSpec specSrc in Hodnota.Kids_HodnotyLangSpecs)
            {
                if (!updatedList.ContainsKey(specSrc.ID))
                    specSrc.DeleteSmart();      //Should be only one!!!!
            }

        }
        #endregion

        #region IHasDelete Members

        /// <summary>
        /// Clearing the in-memory language rows means a later HasChanged or UpdateSmart sees only
        /// the Hodnota.
        /// </summary>
        public void Delete()
        {
            Hodnota.Delete();
            DictHodnotyLangSpec.Clear();
        }
        #endregion

        #endregion

        #endregion properties

        /// <summary>
        /// Explicit interface implementation, so callers going through
        /// IHasClone&lt;IHodnotaShell&gt; get the same copy as Clone().
        /// </summary>
        IHodnotaShell IHasClone<IHodnotaShell>.Clone()
        {
            return this.Clone();
        }

    } // HodnotaShell
} // ME.EShop.DataEx
