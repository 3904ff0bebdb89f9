using System;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Represents an additional service (doplnkova sluzba) shell object.
    /// </summary>
    public class DoplnkovaSluzbaShell : FentaNex.Sys.IHasStoredValue<DoplnkovaSluzbaShell>, FentaNex.Sys.IHasChanged,
        FentaNex.Sys.IHasUpdateSmart, FentaNex.Sys.IHasDuplicate<DoplnkovaSluzbaShell>, FentaNex.Sys.IHasCopyTo<DoplnkovaSluzbaShell>, FentaNex.Sys.IHasClone<DoplnkovaSluzbaShell>

    {
        #region [ private_properties ]

        /// <summary>
        /// Gets the data manager.
        /// </summary>
        private ME.EShop.Common.IDataManager DataSource { get; } 
        private DoplnkovaSluzba Sluzba { get; } 
        private BridgeShellGroup<DoplnkovaSluzba> Group { get; } 
        /// <summary>
        /// The setter is used only by the constructor and by Duplicate.
        /// </summary>
        private BridgeShellUpObject<DoplnkovaSluzba, CenaShell> Cena { get; set; }
        #endregion [ private_properties ]

        #region [ public_properties ]

        /// <summary>
        /// Gets the additional service object.
        /// </summary>
        /// <value>The doplnkova sluzba.</value>
        public DoplnkovaSluzba DoplnkovaSluzba
        {
            get 
            {
                // This is the instance selected by ID in the constructor, which need not be the
                // same object the caller passed in.
                return Sluzba;
            }
        }

        /// <summary>
        /// Gets or sets the price without VAT for the web.
        /// </summary>
        /// <value>The cena bez D p h_ for web.</value>
        public decimal CenaBezDPH_ForWeb
        {
            // Currency and customer price group are read from DataSource.Status on every access,
            // so the value follows the current status.
            get { return GetCenaBezDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku); }
            set { SetCenaBezDPH(DataSource.Status.CurrentCurrency,DataSource.Status.CurrentCenovaSkupinaZakazniku,value); }
        }

        /// <summary>
        /// Gets the cena bez D p h.
        /// </summary>
        /// <param name="currency">The currency.</param>
        /// <param name="skupina">The skupina.</param>
        /// <returns>System.Decimal.</returns>
        public decimal GetCenaBezDPH(Currency currency, CenovaSkupinaZakazniku skupina) {
            // All price and VAT accessors delegate to the CenaShell held by the bridge, which the
            // constructor always assigns.
            return this.Cena.Object.GetCenaBezDPH(currency, skupina);
        }
        /// <summary>
        /// Sets the cena bez D p h.
        /// </summary>
        /// <param name="currency">The currency.</param>
        /// <param name="skupina">The skupina.</param>
        /// <param name="decCenaBezDPH">The DEC cena bez D p h.</param>
        public void SetCenaBezDPH(Currency currency, CenovaSkupinaZakazniku skupina,  decimal decCenaBezDPH) {
            this.Cena.Object.SetCenaBezDPH(currency, skupina, decCenaBezDPH);
        }


        /// <summary>
        /// Gets the DPH proc.
        /// </summary>
        /// <param name="currency">The currency.</param>
        /// <param name="skupina">The skupina.</param>
        /// <returns>System.Decimal.</returns>
        public decimal DPHProc(Currency currency, CenovaSkupinaZakazniku skupina) {
            return this.Cena.Object.DPHProc(currency, skupina);
        }
        /// <summary>
        /// Sets the DPH proc.
        /// </summary>
        /// <param name="currency">The currency.</param>
        /// <param name="skupina">The skupina.</param>
        /// <param name="decDPHProc">The DEC D p h proc.</param>
        public void SetDPHProc(Currency currency, CenovaSkupinaZakazniku skupina,  decimal decDPHProc) {
            this.Cena.Object.SetDPHProc(currency, skupina, decDPHProc);
        }

        /// <summary>
        /// Gets or sets the dph for web.
        /// </summary>
        /// <value>The dph_ for web.</value>
        public CiselnikDPH Dph_ForWeb
        {
            // Like CenaBezDPH_ForWeb, this reads the current currency and price group on each get
            // and set.
            get { return Dph(DataSource.Status.CurrentCurrency,DataSource.Status.CurrentCenovaSkupinaZakazniku); }
            set { SetDph(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, value); }
        }

        /// <summary>
        /// Gets the dph.
        /// </summary>
        /// <param name="currency">The currency.</param>
        /// <param name="skupina">The skupina.</param>
        /// <returns>CiselnikDPH.</returns>
        public CiselnikDPH Dph(Currency currency, CenovaSkupinaZakazniku skupina) {
            return this.Cena.Object.GetDph(currency, skupina);
        }

        /// <summary>
        /// Sets the dph.
        /// </summary>
        /// <param name="currency">The currency.</param>
        /// <param name="skupina">The skupina.</param>
        /// <param name="dph">The DPH.</param>
        public void SetDph(Currency currency, CenovaSkupinaZakazniku skupina,  CiselnikDPH dph) {
            this.Cena.Object.SetDph(currency, skupina, dph);
        }
   
        /// <summary>
        /// Are there any object changes from the last time they are saved?
        /// </summary>
        public bool HasChanged() {
            // The group holds the service and the price bridge, so a price change also counts as a
            // change.
            return Group.HasChanged();
        }

        /// <summary>
        /// The name of the additional service.
        /// </summary>
        public string Nazev { get { return this.DoplnkovaSluzba.Nazev; } set { this.DoplnkovaSluzba.Nazev =value; } }


        #endregion [ public_properties ]


        #region [ construktor ]
        /// <summary>
        /// Initializes a new instance of the <see cref="DoplnkovaSluzbaShell" /> class.
        /// It always creates a new shell object.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public DoplnkovaSluzbaShell(ME.EShop.Common.IDataManager dataSource) : this(dataSource, null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoplnkovaSluzbaShell" /> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="DoplnkovaSluzba">The additional service object.</param>
        public DoplnkovaSluzbaShell(ME.EShop.Common.IDataManager dataSource, DoplnkovaSluzba DoplnkovaSluzba)
        {
            DataSource = dataSource;

            // novy objekt ( a-> ma id <> 0 nebo id je pouze v groupe
            if(DoplnkovaSluzba != null) Sluzba = dataSource.SelectByID<DoplnkovaSluzba>(DoplnkovaSluzba.ID );
            // If no service was passed, or the lookup by its ID gave null, a new service is
            // created, so Sluzba is never null past this line.
            if (Sluzba == null) Sluzba = new DoplnkovaSluzba(dataSource);
            // The group wraps Sluzba, which may be the reselected instance and not the object
            // passed in.
            Group = new BridgeShellGroup<DoplnkovaSluzba>(Sluzba);

            // vytvoìit struktury nebo objekty pokud je to nutné
            CenaShell Cena = new CenaShell(dataSource, Sluzba.Cena);
            if(Cena == null)  Cena = new CenaShell(dataSource, 0);
            // When the bridge writes back to the master, this lambda copies the price shell's Cena
            // into the service's Cena property.
            this.Cena = new BridgeShellUpObject<DoplnkovaSluzba, CenaShell>(Sluzba, Cena) { FceSetToMaster = new Action<DoplnkovaSluzba, CenaShell>((a, val) => a.Cena = val.Cena) };

            // nacist data z databaze z modelu
            Group.Add(this.Cena);
            // Cena is added to the group before LoadData runs, so the load runs over a group that
            // already holds the price bridge.
            Group.LoadData();
        }

        /// <summary>
        /// Updates the individual subobjects and relations to unit database objects.
        /// </summary>
        public void UpdateSmart() {
            Group.UdateSmart();
        }

        /// <summary>
        /// Inserts this instance into the database.
        /// </summary>
        public void Insert() {
            // Insert and Update both go through UpdateSmart; there is no separate insert path in
            // this class.
            UpdateSmart();
        }

        /// <summary>
        /// Updates this instance in the database.
        /// </summary>
        public void Update() {
            UpdateSmart();
        }

        /// <summary>
        /// Deletes this instance from the database.
        /// </summary>
        public void Delete() {
            // Only the service object's Delete is called here; the price shell in the group is not
            // touched.
            Sluzba.Delete();
        }

        /// <summary>
        /// Not implemented; always returns null.
        /// </summary>
        /// <returns></returns>
        public WinForm.IDataObjectBase Clone() { System.Diagnostics.Debug.Assert(false, "Unimplemented"); return null; }


        /// <summary>
        /// Gets the name for combo box.
        /// </summary>
        /// <value>The name of the additional service for the combo.</value>
        public string NazevDoComba { get { return Sluzba.NazevDoComba; } }

        /// <summary>
        /// Zajisti zìskání ID ze vztahového parametru, ale nenastavuje ho
        /// </summary>
        /// <value>The ID.</value>
        public int ID { get { return this.DoplnkovaSluzba.ID; } set { } }

        /// <summary>
        /// Returns an object that is used to store the values in the database for restore.
        /// </summary>
        /// <returns></returns>
        public DoplnkovaSluzbaShell StoredValue() {
            // This builds a separate shell by selecting the service again by ID through the data
            // source, rather than returning this instance.
            return new DoplnkovaSluzbaShell(DataSource, Sluzba);
        }

        /// <summary>
        /// Create new instance from current and set parameter ID = 0.
        /// </summary>
        /// <returns></returns>
        public DoplnkovaSluzbaShell Duplicate() {
            // The copy is built through the constructor, so its service is selected again by ID
            // from the data source.
            DoplnkovaSluzbaShell ret = new DoplnkovaSluzbaShell(DataSource, DoplnkovaSluzba);
            // An ID of 0 marks the copy as a new record for the next save.
            ret.DoplnkovaSluzba.ID = 0;
            // The name is cleared, so the caller has to set a name on the duplicate.
            ret.DoplnkovaSluzba.Nazev = null;
            // The copy gets a copy of the price (IDs 0), saved as a new price and not over the
            // original's. The loaded price part stays in the group unchanged, so it stores nothing;
            // this part, added after it, is saved after it and sets the copy's price last.
            ret.Cena = new BridgeShellUpObject<DoplnkovaSluzba, CenaShell>(ret.Sluzba, ret.Cena.Object.Duplicate()) { FceSetToMaster = ret.Cena.FceSetToMaster };
            ret.Group.Add(ret.Cena);
            return ret;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <returns></returns>
        DoplnkovaSluzbaShell FentaNex.Sys.IHasClone<DoplnkovaSluzbaShell>.Clone() {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(DoplnkovaSluzbaShell obj) {
            throw new NotImplementedException();
        }

        #endregion [ construktor ]
    }
}
