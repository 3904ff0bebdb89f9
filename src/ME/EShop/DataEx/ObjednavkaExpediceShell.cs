/*
 * Holds an ObjednavkaExpedice and an editable in-memory list of its ObjednavkaExpedicePolozka
 * items, so items can be added, changed or dropped before anything is saved. Both constructors
 * load the record by ID and copy its stored items into ArrPolozky. Init fills an unsaved record
 * from an order's items that still have quantity left. UpdateSmart then saves the record, saves
 * each listed item with Pocet above zero, and deletes stored items that were not kept; HasChanged
 * compares the list against the stored state.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// není nutná implementace IDeletableSmart - protože vše je děláno pomocí Expedice (ta je master pro celou expedici)
    /// </summary>
    public class ObjednavkaExpediceShell : IHasChanged, IHasID, IHasStoredValue<ObjednavkaExpediceShell>, IHasUpdateSmart, IHasCopyTo<ObjednavkaExpediceShell>, IHasClone<ObjednavkaExpediceShell>
    {
        ME.EShop.Common.IDataManager DataSource { get; }

        public ObjednavkaExpedice Expedice { get; }

        /// <summary>
        /// ID is Expedice.ID; Init treats 0 as a record that has not been saved yet.
        /// </summary>
        public int ID { get { return Expedice.ID; } set { Expedice.ID = value; } }

        /// <summary>
        /// Returns a new array, so callers cannot add or remove list entries through it.
        /// </summary>
        public ObjednavkaExpedicePolozka[] Polozky { get { return ArrPolozky.ToArray(); } }
  
        #region Konstruktory
        /// <summary>
        /// A null expedice becomes ID 0; otherwise the record is read again from the data source by
        /// its ID instead of the passed object being used, which StoredValue relies on.
        /// </summary>
        public ObjednavkaExpediceShell(ME.EShop.Common.IDataManager dataSource, ObjednavkaExpedice expedice)
            :this(dataSource, expedice != null? expedice.ID : 0)
        {
        }

        List<ObjednavkaExpedicePolozka> ArrPolozky { get; } = new List<ObjednavkaExpedicePolozka>();

        public ObjednavkaExpediceShell(ME.EShop.Common.IDataManager dataSource, int nExpediceID)
        {
            DataSource = dataSource;

            Expedice = dataSource.SelectByID<ObjednavkaExpedice>(nExpediceID);
            // When SelectByID returns null, a new unsaved record is created.
            if (Expedice == null) Expedice = new ObjednavkaExpedice(dataSource);

            // Copies the stored items into a separate list, so adding or removing entries leaves
            // Expedice.Polozky as stored; the item objects themselves are shared.
            ArrPolozky = new List<ObjednavkaExpedicePolozka>(Expedice.Polozky);
        }
        #endregion Konstruktory

        /// <summary>
        /// vytvoření položek expedice z položk objednávky
        /// </summary>
        public void Init(Objednavka objednavka)
        {
            // Throws for any record that already has an ID; items are appended to ArrPolozky
            // without clearing it.
            if (ID != 0) throw new Exception("Inicializace inicializované objednávky");

            Expedice.Objednavka = objednavka;

            // Only order items with ZbyvaVyexpedovat above 0 get an entry, whose Pocet is that
            // remaining amount after RoundOptimal.
            foreach (PolozkaObjednavky polozkaObj in objednavka.Polozky.Where(a => a.ZbyvaVyexpedovat > 0))
            {
                ObjednavkaExpedicePolozka polozkaExpedice = new ObjednavkaExpedicePolozka(DataSource) { Pocet = polozkaObj.ZbyvaVyexpedovat.RoundOptimal(), PolozkaObjednavky = polozkaObj };
                ArrPolozky.Add(polozkaExpedice);
            }
        }

        public void UpdateSmart()
        {
            // A new record with no date set gets the current time before its first save.
            if (Expedice.ID == 0 && Expedice.DatumExpedice == DateTime.MinValue) Expedice.DatumExpedice = DateTime.Now;
            Expedice.UpdateSmart();

            // Items with Pocet 0 or below are neither saved nor kept; this array is the set that
            // survives.
            ObjednavkaExpedicePolozka[] arrPolozkyNove = ArrPolozky.Where(a => a.Pocet > 0).ToArray();

            foreach (ObjednavkaExpedicePolozka polozkaNova in arrPolozkyNove)
            {
                polozkaNova.Expedice = Expedice;
                polozkaNova.UpdateSmart();
            }

            // A set keyed by ID starts from the stored items and has the kept ones removed; for
            // stored IDs 1, 2, 3 with the list holding 1 (Pocet 2) and 3 (Pocet 0), items 2 and 3
            // are deleted.
            Mnozina<ObjednavkaExpedicePolozka> mnPolozkySmazat = new Mnozina<ObjednavkaExpedicePolozka>(a => a.ID);
            mnPolozkySmazat.AddRange(Expedice.Polozky);
            mnPolozkySmazat.RemoveRange(arrPolozkyNove);

            foreach (ObjednavkaExpedicePolozka polozkaSmazat in mnPolozkySmazat) polozkaSmazat.Delete();
        }

        public bool HasChanged()
        {
            if (Expedice.HasChanged()) return true;
            // A count that differs from the stored item count reports a change even when no single
            // item reports one.
            if (Expedice.Polozky.Length != ArrPolozky.Count) return true;

            return (ArrPolozky.FirstOrDefault(a => a.HasChanged()) != null);
        }

        public ObjednavkaExpediceShell StoredValue()
        {
            return new ObjednavkaExpediceShell(DataSource, Expedice);
        }

        public ObjednavkaExpediceShell Clone()
        {
            throw new NotImplementedException();
        }

        public void CopyTo(ObjednavkaExpediceShell obj)
        {
            throw new NotImplementedException();
        }
    }
}
