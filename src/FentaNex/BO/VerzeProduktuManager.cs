/*
 * Resolves the property values of a product variant, one for each variant slot numbered by
 * EVlastnostVerzeNo. A lookup runs from the variant to its product, then to the product type, then
 * to the property the type assigns to the slot. That property decides whether the slot's value ID
 * is read from the enumerated-value collection or the ordinary value collection.
 * EnumerateHodnotyAll calls GetHodnota for each slot; GetHodnota calls GetJeVyctova, which calls
 * GetTypProduktu. All lookups use the collections the caller passes in.
 */
using System;
using System.Collections.Generic;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.EShopCore.DataEx.Modules.EShop.Produkty.BO;

namespace FentaNex.BO
{
    public class VerzeProduktuManager
    {
        protected readonly IDataManager _dataSource;

        public VerzeProduktuManager(IDataManager dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// Yields one value per variant slot in enum order, skipping the V_END marker, unset slots
        /// and, if requested, empty ones.
        /// </summary>
        public IEnumerable<IHodnotaCommon> EnumerateHodnotyAll(
            VerzeProduktu verzeProduktu,
            ProduktCollection produktCollection,
            TypProduktuCollection typProduktuCollection,
            VlastnostCollection vlastnostCollection,
            HodnotaCollection hodnotaCollection,
            HodnotaVyctovaCollection hodnotaVyctovaCollection,
            bool omitEmptyValues
            )
        {
            if (verzeProduktu == null) throw new ArgumentNullException(nameof(verzeProduktu));
            if (typProduktuCollection == null) throw new ArgumentNullException(nameof(typProduktuCollection));
            if (vlastnostCollection == null) throw new ArgumentNullException(nameof(vlastnostCollection));
            if (hodnotaCollection == null) throw new ArgumentNullException(nameof(hodnotaCollection));
            if (hodnotaVyctovaCollection == null) throw new ArgumentNullException(nameof(hodnotaVyctovaCollection));
            // Enum.GetValues returns the members sorted by their underlying value, so slots are
            // visited in numeric order. The product and its type are looked up again for every
            // slot.
            foreach (EVlastnostVerzeNo noVlastnostiVerze in Enum.GetValues(typeof(EVlastnostVerzeNo)))
            {
                // V_END closes the enum and is not a real slot, so it is never resolved.
                if (noVlastnostiVerze == EVlastnostVerzeNo.V_END) continue;
                var hodnota = GetHodnota(
                    verzeProduktu,
                    noVlastnostiVerze,
                    produktCollection,
                    typProduktuCollection,
                    vlastnostCollection,
                    hodnotaCollection,
                    hodnotaVyctovaCollection
                    );
                // GetHodnota returns null when the slot's ID column is 0. Such slots are skipped
                // even when omitEmptyValues is false.
                if (hodnota == null) continue;
                if (omitEmptyValues)
                {
                    // The name check runs before HodnotaManager.IsEmpty, and either one can drop
                    // the value. Both checks apply only when omitEmptyValues is true.
                    if (string.IsNullOrEmpty(hodnota.Nazev)) continue;
                    if (HodnotaManager.IsEmpty(hodnota, vlastnostCollection)) continue;
                }
                yield return hodnota;
            }
        }

        public IHodnotaCommon GetHodnota(
            VerzeProduktu verzeProduktu,
            EVlastnostVerzeNo no,
            ProduktCollection produktCollection,
            TypProduktuCollection typProduktuCollection,
            VlastnostCollection vlastnostCollection,
            HodnotaCollection hodnotaCollection,
            HodnotaVyctovaCollection hodnotaVyctovaCollection
            )
        {
            // Whether the slot holds an enumerated value depends on the product type's property,
            // so the matching ID column is read.
            var jeVyctova = GetJeVyctova(verzeProduktu, no, produktCollection, typProduktuCollection, vlastnostCollection);
            if (jeVyctova)
            {
                // Only the ID column that matches the property kind is read, and the other is
                // ignored. For example, if the slot's property is enumerated and its enumerated ID
                // is 0, the result is null even when the ordinary ID is nonzero.
                var hodnotaVyctovaID = verzeProduktu.GetHodnotaVyctovaID(no);
                // An ID of 0 means the slot is unset.
                if (hodnotaVyctovaID == 0) return null;
                return hodnotaVyctovaCollection.GetByID(hodnotaVyctovaID);
            }
            else
            {
                // When the property is missing, or the type assigns none to the slot, GetJeVyctova
                // returns false, so the ordinary ID column is used.
                var hodnotaNormalniID = verzeProduktu.GetHodnotaNormalniID(no);
                if (hodnotaNormalniID == 0) return null;
                return hodnotaCollection.GetByID(hodnotaNormalniID);
            }
        }

        /// <summary>
        /// An unassigned slot or a missing property counts as not enumerated.
        /// </summary>
        public bool GetJeVyctova(VerzeProduktu verzeProduktu, EVlastnostVerzeNo no, ProduktCollection produktCollection, TypProduktuCollection typProduktuCollection, VlastnostCollection vlastnostCollection)
        {
            var typProduktu = GetTypProduktu(verzeProduktu, produktCollection, typProduktuCollection);
            // The product type maps each slot to a property ID, and 0 means no property is
            // assigned to that slot.
            var vlastnostVerzeID = typProduktu.GetVlastnostVerzeID(no);
            if (vlastnostVerzeID == 0) return false;
            var vlastnost = vlastnostCollection.GetByID(vlastnostVerzeID);
            return vlastnost?.JeVyctova ?? false;
        }

        public TypProduktu GetTypProduktu(VerzeProduktu verzeProduktu, ProduktCollection produktCollection, TypProduktuCollection typProduktuCollection)
        {
            if (verzeProduktu == null) throw new ArgumentNullException(nameof(verzeProduktu));
            if (typProduktuCollection == null) throw new ArgumentNullException(nameof(typProduktuCollection));
            // The product is found through the variant's ProduktID, and its TypProduktuID then
            // selects the type.
            var produkt = produktCollection.GetByID(verzeProduktu.ProduktID);
            // A variant whose product cannot be found is reported as out of range, not as null.
            if (produkt == null) throw new ArgumentOutOfRangeException(nameof(verzeProduktu.ProduktID));
            return typProduktuCollection.GetByID(produkt.TypProduktuID);
        }
    }
}
