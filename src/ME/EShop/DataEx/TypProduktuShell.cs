using System.Diagnostics;
using ME.WinForm;
using FentaNex.Sys;
using ME.EShop.Common;
using System;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Type Product shell.
    /// Implements the <see cref="ME.WinForm.IDataObjectBase" />
    /// Implements the <see cref="FentaNex.Sys.IHasStoredValue{TypProduktuShell}" />
    /// Implements the <see cref="FentaNex.Sys.IHasChanged" />
    /// Implements the <see cref="FentaNex.Sys.IHasUpdateSmart" />
    /// Implements the <see cref="FentaNex.Sys.IHasDuplicate{TypProduktuShell}" />
    /// Implements the <see cref="FentaNex.Sys.IHasCopyTo{TypProduktuShell}" />
    /// </summary>
    /// <seealso cref="ME.WinForm.IDataObjectBase" />
    /// <seealso cref="FentaNex.Sys.IHasStoredValue{TypProduktuShell}" />
    /// <seealso cref="FentaNex.Sys.IHasChanged" />
    /// <seealso cref="FentaNex.Sys.IHasUpdateSmart" />
    /// <seealso cref="FentaNex.Sys.IHasDuplicate{TypProduktuShell}" />
    /// <seealso cref="FentaNex.Sys.IHasCopyTo{TypProduktuShell}" />
    public class TypProduktuShell : IDataObjectBase,
        IHasStoredValue<TypProduktuShell>,
        IHasChanged, IHasUpdateSmart,
        IHasDuplicate<TypProduktuShell>,
        IHasCopyTo<TypProduktuShell>
    {
        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        private IDataManager DataSource { get; }

        /// <summary>
        /// Gets the group.
        /// </summary>
        /// <value>
        /// The group.
        /// </value>
        private BridgeShellGroup<TypProduktu> Group { get; }

        /// <summary>
        /// Gets or sets the info vlastnosti.
        /// </summary>
        /// <value>
        /// The info vlastnosti.
        /// </value>
        public BridgeShellList<TypProduktu, InfoVlastnostTypuProduktu> InfoVlastnosti { get; set; }
        /// <summary>
        /// Gets or sets the parametry verzi.
        /// </summary>
        /// <value>
        /// The parametry verzi.
        /// </value>
        public BridgeShellVazbaList<TypProduktu, TypProduktuParametrVerze, Vlastnost> ParametryVerzi { get; set; }
        /// <summary>
        /// Gets or sets the vyctove hodnoty verze1.
        /// </summary>
        /// <value>
        /// The vyctove hodnoty verze1.
        /// </value>
        public BridgeShellVazbaList<TypProduktu, Vlastnost1_Hodnota, HodnotaVyctova> VyctoveHodnotyVerze1 { get; set; }
        /// <summary>
        /// Gets or sets the vyctove hodnoty verze2.
        /// </summary>
        /// <value>
        /// The vyctove hodnoty verze2.
        /// </value>
        public BridgeShellVazbaList<TypProduktu, Vlastnost2_Hodnota, HodnotaVyctova> VyctoveHodnotyVerze2 { get; set; }
        /// <summary>
        /// Gets or sets the skupiny doplnku.
        /// </summary>
        /// <value>
        /// The skupiny doplnku.
        /// </value>
        public BridgeShellVazbaList<TypProduktu, TypProduktuSkupinaDoplnku, SkupinaDoplnku> SkupinyDoplnku { get; set; }

        /// <summary>
        /// Gets the typ produktu.
        /// </summary>
        /// <value>
        /// The typ produktu.
        /// </value>
        public TypProduktu TypProduktu { get => Group.Master; private set => Group.Master = value; }
        /// <summary>
        /// Determines whether [has changed].
        /// </summary>
        /// <returns></returns>
        public bool HasChanged()
        {
            // Covers the master type and all five lists added in the constructor.
            return Group.HasChanged();
        }
        /// <summary>
        /// Gets or sets the nazev.
        /// </summary>
        /// <value>
        /// The nazev.
        /// </value>
        public string Nazev { get => Group.Master.Nazev; set => Group.Master.Nazev = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypProduktuShell"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public TypProduktuShell(IDataManager dataSource)
            : this(dataSource, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypProduktuShell"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="typProduktu">The typ produktu.</param>
        public TypProduktuShell(IDataManager dataSource, TypProduktu typProduktu)
        {
            // Editing wrapper for one product type. It holds the master, its info properties,
            // variant parameters, enumerated values for both variant properties and accessory
            // groups, all checked and saved as one group.
            DataSource = dataSource;
            // An existing type is reloaded by ID. A null argument or an ID that finds nothing
            // gives a new empty type.
            TypProduktu realObject = null;
            if (typProduktu != null)
                realObject = dataSource.SelectByID<TypProduktu>(typProduktu.ID);
            if (realObject == null)
                realObject = new TypProduktu(dataSource);
            // Must come before any list is built, because TypProduktu reads Group.Master and would
            // throw a NullReferenceException while Group is still null.
            Group = new BridgeShellGroup<TypProduktu>(realObject);
            // FceGetData reads the TypProduktu property on each call, so every list follows the
            // group's current master.
            InfoVlastnosti = new BridgeShellList<TypProduktu, InfoVlastnostTypuProduktu>(TypProduktu)
            {
                FceGetData = () => TypProduktu.InfoVlastnostiTypuProduktu,
                FceSetMaster = (a, val) => a.TypProduktu = val
            };
            Group.Add(InfoVlastnosti);
            // The factory builds each new link through the data source, and FceInitVazba also
            // hands the link the data source. FceSetMaster and FceSetSlave return whether the
            // reference they set is non-null, and removed links go through DeleteSmart.
            ParametryVerzi = new BridgeShellVazbaList<TypProduktu, TypProduktuParametrVerze, Vlastnost>(TypProduktu,
                                                                                                        () => DataSource.CreateDataExObject<TypProduktuParametrVerze>())
            {
                FceGetData = () => TypProduktu.ParametryVerzi,
                FceGetObject = (a) => a.Vlastnost,
                FceSetMaster = (a, val) => { a.TypProduktu = val; return val != null; },
                FceSetSlave = (a, val) => { a.Vlastnost = val; return val != null; },
                FceInitVazba = (a) => a.DataSource = dataSource,
                FceDeleteVazba = (a) => a.DeleteSmart()
            };
            Group.Add(ParametryVerzi);

            // The master delegate also copies the type's Vlastnost1 onto the link, and it returns
            // false when the type has no first variant property.
            VyctoveHodnotyVerze1 = new BridgeShellVazbaList<TypProduktu, Vlastnost1_Hodnota, HodnotaVyctova>(TypProduktu,
                                                                                                        () => DataSource.CreateDataExObject<Vlastnost1_Hodnota>())
            {
                FceGetData = () => TypProduktu.Kids_Vlastnosti1_Hodnota,
                FceGetObject = (a) => a.HodnotaVyctova,
                FceSetMaster = (a, val) => { a.TypProduktu = val; a.Vlastnost = val.Vlastnost1; return a.Vlastnost != null; },
                FceSetSlave = (a, val) => { a.HodnotaVyctova = val; return val != null; },
                FceInitVazba = (a) => a.DataSource = dataSource,
                FceDeleteVazba = (a) => a.DeleteSmart()
            };
            Group.Add(VyctoveHodnotyVerze1);
            // Same as the first value list, but the link takes the type's Vlastnost2.
            VyctoveHodnotyVerze2 = new BridgeShellVazbaList<TypProduktu, Vlastnost2_Hodnota, HodnotaVyctova>(TypProduktu,
                                                                                                        () => DataSource.CreateDataExObject<Vlastnost2_Hodnota>())
            {
                FceGetData = () => TypProduktu.Kids_Vlastnosti2_Hodnota,
                FceGetObject = (a) => a.HodnotaVyctova,
                FceSetMaster = (a, val) => { a.TypProduktu = val; a.Vlastnost = val.Vlastnost2; return a.Vlastnost != null; },
                FceSetSlave = (a, val) => { a.HodnotaVyctova = val; return val != null; },
                FceInitVazba = (a) => a.DataSource = dataSource,
                FceDeleteVazba = (a) => a.DeleteSmart()
            };
            Group.Add(VyctoveHodnotyVerze2);


            SkupinyDoplnku = new BridgeShellVazbaList<TypProduktu, TypProduktuSkupinaDoplnku, SkupinaDoplnku>(TypProduktu,
                                                                                                        () => DataSource.CreateDataExObject<TypProduktuSkupinaDoplnku>())
            {
                FceGetData = () => TypProduktu.Kids_TypProduktuSkupinaDoplnku,
                FceGetObject = (a) => a.SkupinaDoplnku,
                FceSetMaster = (a, val) => { a.TypProduktu = val; return val != null; },
                FceSetSlave = (a, val) => { a.SkupinaDoplnku = val; return val != null; },
                FceInitVazba = (a) => a.DataSource = dataSource,
                FceDeleteVazba = (a) => a.DeleteSmart()
            };
            Group.Add(SkupinyDoplnku);
            // Runs once every list is added, so all five are loaded.
            Group.LoadData();
        }
        /// <summary>
        /// Updates the smart.
        /// </summary>
        public void UpdateSmart()
        {
            // The save goes through the group only; unlike the manufacturer shell, there is no URL
            // step.
            Group.UdateSmart();
        }

        /// <summary>
        /// Inserts this instance.
        /// </summary>
        public void Insert()
        {
            this.UpdateSmart();
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        public void Update()
        {
            this.UpdateSmart();
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public void Delete()
        {
            // Only the master type is deleted here; the linked lists are not touched by this
            // method.
            this.TypProduktu.Delete();
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public IDataObjectBase CloneX()
        {
            Debug.Assert(false, "Unimplemented");
            return null;
        }

        /// <summary>
        /// Gets the nazev do comba.
        /// </summary>
        /// <value>
        /// The nazev do comba.
        /// </value>
        public string NazevDoComba
        {
            get
            {
                return TypProduktu.NazevDoComba;
            }
        }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int ID { get { return this.TypProduktu.ID; } set { } }
        /// <summary>
        /// Storeds the value.
        /// </summary>
        /// <returns></returns>
        public TypProduktuShell StoredValue()
        {
            // Built from the type's ID, so an ID that finds nothing gives a shell around a new
            // empty type.
            return new TypProduktuShell(DataSource, this.TypProduktu);
        }

        /// <summary>
        /// Duplicates this instance.
        /// </summary>
        /// <returns></returns>
        public TypProduktuShell Duplicate()
        {
            // Starts from an empty shell, and CopyTo then fills its master fields from this type.
            var os = new TypProduktuShell(DataSource);
            this.TypProduktu.CopyTo(os.TypProduktu);
            // Must come after CopyTo, which could otherwise write the source ID back.
            os.TypProduktu.ID = 0;
            // Appended after CopyTo so the copied name is kept, for example "Boty" becomes "Boty
            // (kopie)". A null name gives " (kopie)", because string concatenation treats null as
            // empty.
            os.TypProduktu.Nazev += " (kopie)";
            // Each source list is copied item by item into the matching list of the new shell.
            // Info properties are copied into new objects and added with Add, as all copies share
            // ID 0; the other lists pass the same item objects through AddIfNotExists.
            foreach (var x in this.InfoVlastnosti.Objects)
            {
                var kopie = DataSource.CreateDataExObject<InfoVlastnostTypuProduktu>();
                x.CopyTo(kopie);
                kopie.ID = 0;
                os.InfoVlastnosti.Add(kopie);
            }
            foreach (var x in this.ParametryVerzi.Objects)
                os.ParametryVerzi.AddIfNotExists(x);
            foreach (var x in this.VyctoveHodnotyVerze1.Objects)
                os.VyctoveHodnotyVerze1.AddIfNotExists(x);
            foreach (var x in this.VyctoveHodnotyVerze2.Objects)
                os.VyctoveHodnotyVerze2.AddIfNotExists(x);
            foreach (var x in this.SkupinyDoplnku.Objects)
                os.SkupinyDoplnku.AddIfNotExists(x);
            return os;
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public void CopyTo(TypProduktuShell obj)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public TypProduktuShell Clone()
        {
            throw new NotImplementedException();
        }
    }
}
