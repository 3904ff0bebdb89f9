/*
 * Holds a snapshot of Produkt records, copied to an array at construction, and finds one by ID
 * through a dictionary built on first lookup.
 */
using ME.EShop.DataEx;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME.EShopCore.DataEx.Modules.EShop.Produkty.BO
{
    public class ProduktCollection
    {
        public Produkt[] All { get; }
        private IDictionary<int, Produkt> _dictionaryByID;

        /// <summary>
        /// Built from All on first use; duplicate IDs make ToDictionary throw on the first GetByID
        /// call.
        /// </summary>
        private IDictionary<int, Produkt> DictionaryByID
        {
            get
            {
                if (_dictionaryByID == null)
                    _dictionaryByID = All.ToDictionary(a => a.ID, a => a);

                return _dictionaryByID;
            }
        }

        public ProduktCollection(IEnumerable<Produkt> all)
        {
            if (all == null) throw new ArgumentNullException(nameof(all));
            All = all.ToArray();
        }

        /// <summary>
        /// Returns null for an unknown ID.
        /// </summary>
        public Produkt GetByID(int id)
        {
            if (DictionaryByID.TryGetValue(id, out Produkt d))
            {
                return d;
            }
            else return null;
        }
    }
}
