#region Includes
using System;
using FentaNex.Sys;
using ME.EShop.Common;

#endregion


namespace ME.EShop.DataEx
{
    /// <summary>
    /// Editing wrapper for one manufacturer. The master record, its language texts and its URL are
    /// registered in one group, so change checks and saves go through that group together.
    /// </summary>
    public class VyrobceShell : IHasStoredValue<VyrobceShell>, IHasChanged, IHasUpdateSmart, IHasDuplicate<VyrobceShell>, ILangObjectEdit
    {/// <summary>
        /// Gets the language.
        /// </summary>
        /// <value>The language.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public Language Language { get { return DataSource.Status.CurrentLanguage; } }
        /// <summary>
        /// Gets the master language version.
        /// </summary>
        /// <value>The master language version.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public ILangObject MasterLangVersion { get { return this; } }
        /// <summary>
        /// Gets the slave language spec.
        /// </summary>
        /// <value>The slave language spec.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public ILangObject[] SlaveLangSpec { get { return new ILangObject[0]; } }
        /// <summary>
        /// Creates the and get language version.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="bNastavHodnoty">If set to <c>true</c> [b nastav hodnoty].</param>
        /// <returns>ILangObjectEdit.</returns>
        /// <exception cref="System.NotImplementedException"></exception>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public ILangObjectEdit CreateAndGetLanguageVersion(Language a, bool bNastavHodnoty)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <value>The data source.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public IDataManager DataSource { get; }

        /// <summary>
        /// Gets the vyrobce.
        /// </summary>
        /// <value>The vyrobce.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public Vyrobce Vyrobce { get; }
        /// <summary>
        /// Gets the group.
        /// </summary>
        /// <value>The group.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        private BridgeShellGroup<Vyrobce> Group { get; }

        /// <summary>
        /// Gets or sets the language spec list.
        /// </summary>
        /// <value>The language spec list.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        private BridgeShellList<Vyrobce, VyrobceLangSpec> LangSpecList { get; set; }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        private BridgeShellUpObject<Vyrobce, Url> Url { get; set; }

        /// <summary>
        /// Gets or sets the nazev lang.
        /// </summary>
        /// <value>The nazev lang.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public string NazevLang
        {
            // Reads the text of the default-language entry when one exists, and otherwise falls
            // back to the master record's own name. The setter writes to the same place, so a
            // value set here reads back unchanged.
            get { if (LangSpec != null) return LangSpec.Nazev; else return Vyrobce?.Nazev; }
            set { if (LangSpec != null) LangSpec.Nazev = value; else Vyrobce.Nazev = value; }
        }
        /// <summary>
        /// Gets or sets the priorita.
        /// </summary>
        /// <value>The priorita.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public int Priorita
        {
            get { return Vyrobce.Priorita; }
            set { Vyrobce.Priorita = value; }
        }
        /// <summary>
        /// Gets or sets the web lang.
        /// </summary>
        /// <value>The web lang.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public string WebLang
        {
            // Uses the same fallback as the name. The default-language entry wins, and the
            // master's Web value is used only when no entry exists.
            get { return LangSpec?.Web ?? Vyrobce.Web; }
            set { if (LangSpec != null) LangSpec.Web = value; else Vyrobce.Web = value; }
        }
        /// <summary>
        /// Gets or sets the popis lang.
        /// </summary>
        /// <value>The popis lang.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public string PopisLang
        {
            get { if (LangSpec != null) return LangSpec.Popis; else return Vyrobce.Popis; }
            set { if (LangSpec != null) LangSpec.Popis = value; else Vyrobce.Popis = value; }
        }

        /// <summary>
        /// Gets the language spec.
        /// </summary>
        /// <value>The language spec.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public VyrobceLangSpec LangSpec => LangSpecList.Find(a => a.Language.ID == DataSource.Status.DefaultLanguage.ID);

        /// <summary>
        /// Determines whether [has changed].
        /// </summary>
        /// <returns><c>true</c> if [has changed]; otherwise, <c>false</c>.</returns>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public bool HasChanged()
        {
            // Covers the master and every part added to the group in the constructor.
            return Group.HasChanged();
        }
        /// <summary>
        /// Gets or sets the nazev.
        /// </summary>
        /// <value>The nazev.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public string Nazev
        {
            get { return Vyrobce.Nazev; }
            set { Vyrobce.Nazev = value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="VyrobceShell" /> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public VyrobceShell(IDataManager dataSource)
            : this(dataSource, null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="VyrobceShell" /> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="vyrobce">The vyrobce.</param>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public VyrobceShell(IDataManager dataSource, Vyrobce vyrobce)
        {
            // An existing manufacturer is reloaded by ID rather than wrapped as passed in. If the
            // argument is null or the ID finds nothing, a new empty record is used, so Vyrobce is
            // never null after construction.
            DataSource = dataSource;
            if (vyrobce != null)
                Vyrobce = dataSource.SelectByID<Vyrobce>(vyrobce.ID);
            if (Vyrobce == null)
                Vyrobce = new Vyrobce(dataSource);
            Group = new BridgeShellGroup<Vyrobce>(Vyrobce);
            // The list reads the children through FceGetData each time, and FceSetMaster attaches
            // any entry added through it to this manufacturer.
            LangSpecList = new BridgeShellList<Vyrobce, VyrobceLangSpec>(Vyrobce)
            {
                FceGetData = () => Vyrobce.Kids_VyrobciLangSpecs,
                FceSetMaster = (a, mast) => a.Vyrobce = mast

            };
            Group.Add(LangSpecList);
            // A manufacturer without an address gets a new Url typed as a manufacturer address.
            // FceSetToMaster is how that new object is assigned to the master.
            Url = new BridgeShellUpObject<Vyrobce, Url>(Vyrobce, Vyrobce.Url ?? new Url(dataSource) { ETyp = UrlType.EType.Vyrobce })
            {
                FceSetToMaster = (a, val) => a.Url = val
            };
            Group.Add(this.Url);
            // Runs only after both parts are added to the group, so the load covers the language
            // list and the URL.
            Group.LoadData();
        }
        /// <summary>
        /// Updates the smart.
        /// </summary>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public void UpdateSmart()
        {
            // The address is rebuilt on every save from the master name, not the language text,
            // and from the default language in Nastaveni, so renaming the manufacturer changes its
            // URL. It is set before the URL and the group are saved.
            Url.Object.SetURLByNazevAndLang(Vyrobce.Nazev, DataSource.Nastaveni.DefaultLanguage);
            Url.Object.UpdateSmart();
            Group.UdateSmart();
        }
        /// <summary>
        /// Inserts this instance.
        /// </summary>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public void Insert()
        {
            // Insert and Update share one path, with no separate insert logic.
            this.UpdateSmart();
        }
        /// <summary>
        /// Updates this instance.
        /// </summary>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public void Update()
        {
            this.UpdateSmart();
        }
        /// <summary>
        /// Deletes this instance.
        /// </summary>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public void Delete()
        {
            // Only the master record is deleted here; the language entries and URL are not touched
            // by this method.
            this.Vyrobce.Delete();
        }
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>ME.WinForm.IDataObjectBase.</returns>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public ME.WinForm.IDataObjectBase Clone()
        {
            System.Diagnostics.Debug.Assert(false, "Unimplemented");
            return null;
        }
        /// <summary>
        /// Gets the nazev do comba.
        /// </summary>
        /// <value>The nazev do comba.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public string NazevDoComba
        {
            get { return Vyrobce.NazevDoComba; }
        }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public int ID { get { return this.Vyrobce.ID; } set { } }
        /// <summary>
        /// Gets or sets the URL identifier.
        /// </summary>
        /// <value>The URL identifier.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        /// <exception cref="System.NotImplementedException"></exception>
        public int UrlID { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        /// <summary>
        /// Storeds the value.
        /// </summary>
        /// <returns>VyrobceShell.</returns>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public VyrobceShell StoredValue()
        {
            // Built from the record's ID, so the result is loaded through the data source rather
            // than taken from this shell's edits. An ID that finds nothing gives a shell around a
            // new empty record.
            return new VyrobceShell(DataSource, this.Vyrobce);
        }

        /// <summary>
        /// Determines whether the specified a has language version.
        /// </summary>
        /// <param name="a">A.</param>
        /// <returns><c>true</c> if the specified a has language version; otherwise, <c>false</c>.</returns>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public bool HasLanguageVersion(Language a)
        {
            return true;
        }

        /// <summary>
        /// Creates the language version and insert.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <param name="bNastavHodnoty">If set to <c>true</c> [b nastav hodnoty].</param>
        /// <returns>ILangObject.</returns>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Removes the language version.
        /// </summary>
        /// <param name="a">A.</param>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public void RemoveLanguageVersion(Language a)
        {
        }
        /// <summary>
        /// Duplicates this instance.
        /// </summary>
        /// <returns>VyrobceShell.</returns>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public VyrobceShell Duplicate()
        {
            // The new shell loads the record by ID, and then its ID is set to 0 and its name
            // cleared on that loaded object.
            var os = new VyrobceShell(DataSource, Vyrobce);
            os.Vyrobce.ID = 0;
            os.Vyrobce.Nazev = null;

            return os;
        }

        /// <summary>
        /// Gets the nazev.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.NotImplementedException"></exception>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public string GetNazev(Language lang)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sets the nazev brutal.
        /// </summary>
        /// <param name="strNazev">Name of the string nazev.</param>
        /// <param name="lang">The language.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public void SetNazevBrutal(string strNazev, Language lang)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Creates the language version.
        /// </summary>
        /// <param name="strNazev">Name of the string nazev.</param>
        /// <param name="langNewTarget">The language new target.</param>
        /// <param name="langSource">The language source.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public void CreateLanguageVersion(string strNazev, Language langNewTarget, Language langSource)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Gets the URL language.
        /// </summary>
        /// <param name="lang">The language.</param>
        /// <returns>Url.</returns>
        /// <exception cref="System.NotImplementedException"></exception>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public Url GetUrlLang(Language lang)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public void CopyTo(VyrobceShell obj)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Gets a value indicating whether [no default language version].
        /// </summary>
        /// <value><c>true</c> if [no default language version]; otherwise, <c>false</c>.</value>
        /// Version: 1.0.2
        /// Date: Sunday, August 26, 2012
        public bool NoDefaultLanguageVersion => Vyrobce.NoDefaultLanguageVersion;
    }
}
