/*
 * Pairs an InfoHodnotaProduktu record with a HodnotaShell over that record's Hodnota. The record
 * is loaded by ID, or created new when the lookup returns null. Vlastnost and ValueLang pass
 * through to the shell's Hodnota. UpdateSmart saves the value first, then links the saved Hodnota
 * to the record and saves the record, which must already have a ProduktID. Delete removes the
 * record first and then the value.
 */
using ME.EShop.Common;
using ME.WinForm;
using System;
using System.Windows.Forms;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    //========================================
    public class InfoHodnotaProduktuShell : IDataObjectBase
    {
        IDataManager DataSource { get; }
        //==============================================
        private InfoHodnotaProduktu ihp = null;
        private HodnotaShell hodnotaShell = null;

        public bool HasChanged()
        {
            if (ihp.HasChanged()) return true;
            if (hodnotaShell.HasChanged()) return true;
            return false;
        }
        public InfoHodnotaProduktu InfoHodnotaProduktu
        {
            get { return ihp; }
        }
        public Vlastnost Vlastnost
        {
            get
            {
                return this.hodnotaShell.Hodnota.Vlastnost;
            }
            set
            {
                this.hodnotaShell.Hodnota.Vlastnost = value;
            }
        }
        public HodnotaShell HodnotaShell
        { 
            get
            {
                return hodnotaShell;
            }
        }
        public object ValueLang
        {
            get
            {
                return this.hodnotaShell.ValueLang;
            }
            set
            {
                this.hodnotaShell.ValueLang = value;
            }
        }
        /// <summary>
        /// A null record becomes ID 0, which goes through the not-found path and yields a new
        /// record.
        /// </summary>
        public InfoHodnotaProduktuShell(IDataManager dataSource, InfoHodnotaProduktu ihp) : this(dataSource , ihp != null ?  ihp.ID : 0)
        {
        }
        public InfoHodnotaProduktuShell(IDataManager dataSource, int nIhpID)
        {
            this.DataSource = dataSource;

            ihp = dataSource.SelectByID<InfoHodnotaProduktu>(nIhpID);
            // A missing record is replaced by a new unsaved one, so ihp is never null after
            // construction.
            if (ihp == null) ihp = new InfoHodnotaProduktu(dataSource);
            hodnotaShell = new HodnotaShell(dataSource, ihp.Hodnota);

        }
        public static InfoHodnotaProduktuShell CreateNew(Vlastnost vlast, IDataManager dataSource)
        {
            // Starts from ID 0 and then sets the property on the new value, so the product still
            // has to be assigned before saving.
            InfoHodnotaProduktuShell ihp = new InfoHodnotaProduktuShell(dataSource , 0);

            ihp.hodnotaShell.Hodnota.Vlastnost = vlast;

            return ihp;
        }
        public InfoHodnotaProduktuShell Duplicate()
        {
            // The record and shell made by the constructor are only placeholders; both are
            // replaced by duplicates of this object's parts.
            InfoHodnotaProduktuShell ret = new InfoHodnotaProduktuShell(this.DataSource , 0);
            ret.ihp = this.ihp.Duplicate();
            ret.hodnotaShell = this.hodnotaShell.Duplicate();       

            return ret;
        }
        public void UpdateSmart()
        {
            // The value is saved before it is attached. That way the record takes whatever Hodnota
            // the shell holds after saving.
            hodnotaShell.UpdateSmart();
            ihp.Hodnota = hodnotaShell.Hodnota;
            // This check runs after the value has already been saved. If no product is set, the
            // value stays stored but the record is not saved.
            if (ihp.ProduktID == 0) throw new Exception("Není nastaven produkt: InfoHodnotaProduktuShell.UpdateSmart()");
            ihp.UpdateSmart();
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
            this.ihp.Delete();
            this.hodnotaShell.Delete();
        }
        public IDataObjectBase CloneX()
        {
            System.Diagnostics.Debug.Assert(false, "Unimplemented");return null;
        }
        public string NazevDoComba
        {
            get { return Convert.ToString(this.hodnotaShell.ValueLang);  }
        }
        /// <summary>
        /// ID is the record's ID; setting it has no effect.
        /// </summary>
        public int ID { get { return this.ihp.ID; } set { } }
    }
}
