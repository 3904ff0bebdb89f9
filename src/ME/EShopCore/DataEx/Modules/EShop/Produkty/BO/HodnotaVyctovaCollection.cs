/*
 * Holds a snapshot of HodnotaVyctova records, copied to an array at construction, and finds one by
 * ID through a dictionary built on first lookup.
 */
using ME.EShop.DataEx;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME.EShopCore.DataEx.Modules.EShop.Produkty.BO
{
    public class HodnotaVyctovaCollection
    {
        public HodnotaVyctova[] All { get; }
        private IDictionary<int, HodnotaVyctova> _dictionaryByID;

        /// <summary>
        /// Built from All on first use; duplicate IDs make ToDictionary throw on the first GetByID
        /// call.
        /// </summary>
        private IDictionary<int, HodnotaVyctova> DictionaryByID
        {
            get
            {
                if (_dictionaryByID == null)
                    _dictionaryByID = All.ToDictionary(a => a.ID, a => a);

                return _dictionaryByID;
            }
        }

        public HodnotaVyctovaCollection(IEnumerable<HodnotaVyctova> all)
        {
            if (all == null) throw new ArgumentNullException(nameof(all));
            All = all.ToArray();
        }

        /// <summary>
        /// Returns null for an unknown ID.
        /// </summary>
        public HodnotaVyctova GetByID(int id)
        {
            if (DictionaryByID.TryGetValue(id, out HodnotaVyctova d))
            {
                return d;
            }
            else return null;
        }
    }
}
