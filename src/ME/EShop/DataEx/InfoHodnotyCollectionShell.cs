/*
 * Gathers the info values of one product into a SortedList keyed by name. Values already attached
 * to a saved product are loaded first. Then each info property of the product type that is not yet
 * present gets a new, empty Hodnota. The string indexer reads or writes a value by name and throws
 * for names not in the list. UpdateSmart saves every value and adds a product link record for any
 * value that lacks one.
 */
using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.Data;
using ME.WinForm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    //=======================================================================
    public class InfoHodnotyCollectionShell : IDataObjectBase
    {
        /// <summary>
        /// Maps a name to a Hodnota. A SortedList keeps the entries ordered by that name.
        /// </summary>
        private SortedList ArrInfoHodnoty { get; } = new SortedList();
        IDataManager DataSource { get; }
        private Produkt Produkt { get; }

        public object this[string strName]
        {
            get
            {
                // Unknown names throw instead of returning null, and the setter below does the
                // same.
                if (ArrInfoHodnoty.ContainsKey(strName)) return (ArrInfoHodnoty[strName] as Hodnota).Value;
                throw new Exception("Produkt \"" + Produkt.Nazev + "\"neobsahuje info hodnotu \"" + strName + "\"");
            }
            set
            {
                if (ArrInfoHodnoty.ContainsKey(strName)) (ArrInfoHodnoty[strName] as Hodnota).Value = value;
                else throw new Exception("Produkt \"" + Produkt.Nazev + "\"neobsahuje info hodnotu \"" + strName + "\"");
            }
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
        //=====================================================
        public InfoHodnotyCollectionShell(IDataManager dataSource, ProduktShell produktShell)
        {
            DataSource = dataSource;
            this.Produkt = produktShell.Produkt;

            // A null or unsaved product (ID 0) has no stored values, so only new empty ones are
            // added below.
            if ((this.Produkt != null) && (this.Produkt.ID != 0))
            {
                // máme k dispozici produkt            

                foreach (InfoHodnotaProduktu polozkaIHP in this.Produkt.Kids_InfoHodnotyProduktu)
                {
                    // Stored values are keyed by Hodnota.Name. If two share a name, the later one
                    // overwrites the earlier.
                    ArrInfoHodnoty[polozkaIHP.Hodnota.Name] = polozkaIHP.Hodnota;
                }
            }

            foreach (Vlastnost vlast in produktShell.TypProduktu.VlastnostiInfoHodnot)
            {
                // Properties whose Nazev already appears as a key keep the loaded value and get no
                // new empty one.
                if (ArrInfoHodnoty.ContainsKey(vlast.Nazev)) {
                    continue;
                }
                //---------------------
                Hodnota hodnota = new Hodnota(dataSource);
                // A new value carries only the property ID until it is saved.
                hodnota.VlastnostID = vlast.ID;
                ArrInfoHodnoty[vlast.Nazev] = hodnota;

            }
        }
        public void UpdateSmart()
        {           
            foreach (Hodnota hodnota in ArrInfoHodnoty.Values)
            {
                hodnota.UpdateSmart();

                // Pokud probíhalo duplikování produktu tak info hodnouty nalezneme v DatRec nesedí
                // quick fix
                var polozky = hodnota.Kids_InfoHodnotyProduktu;
                // A value with no link children gets a new link to this product. The product's ID
                // is read at save time, so the product must have been saved first for the link to
                // be valid.
                if (polozky.Length == 0)
                {
                    InfoHodnotaProduktu nihp = new InfoHodnotaProduktu(this.DataSource);

                    nihp.HodnotaID = hodnota.ID;
                    nihp.ProduktID = this.Produkt.ID;
                    nihp.UpdateSmart();                    
                }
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
            // Deletes the whole product, not just its info values.
            this.Produkt.Delete();
        }
        public IDataObjectBase CloneX()
        {
            System.Diagnostics.Debug.Assert(false, "Unimplemented"); return null;
        }
        public string NazevDoComba
        {
            get { return this.Produkt.NazevDoComba; }
        }
        /// <summary>
        /// Always reports 0, and setting ID has no effect.
        /// </summary>
        public int ID { get { return 0; } set { } }
    }
}
