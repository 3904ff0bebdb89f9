/*
 * Records, per entity type, which new ID each original ID from imported data was given, and looks
 * them up again.
 */
using FentaNex.Collections.Generic;
using System;

namespace ME.EShopCore.ImportExport
{
    public class ClassIDRemap
    {
        /// <summary>
        /// Both methods treat a null from this indexer as "no map for this type yet".
        /// </summary>
        private SafeDictionary<Type, SafeDictionary<int, int>> ArrTypesOrigToNewIDs { get; } = new SafeDictionary<Type, SafeDictionary<int, int>>();

        /// <summary>
        /// Keeps each type's map one-to-one: a repeated original ID, or a new ID already used as a
        /// target, throws ArgumentException and leaves the map unchanged.
        /// </summary>
        public void Add(Type type, int nOrigID, int nNewID)
        {
            SafeDictionary<int, int> sdic = ArrTypesOrigToNewIDs[type];

            if (sdic == null)
            {
                sdic = new SafeDictionary<int, int>();
                ArrTypesOrigToNewIDs[type] = sdic;
            }

            if (sdic.ContainsKey(nOrigID))
                throw new ArgumentException("Duplicitní nOrigID");

            if (sdic.ContainsValue(nNewID))
                throw new ArgumentException("Duplicitní nNewID");

            sdic[nOrigID] = nNewID;
        }

        /// <summary>
        /// Returns null when the type or the original ID has no entry.
        /// </summary>
        public int? FindNewIDByOrig(Type type, int nOrigID)
        {
            SafeDictionary<int, int> sdic = ArrTypesOrigToNewIDs[type];

            if (sdic == null)
                return null;

            if (sdic.ContainsKey(nOrigID))
                return sdic[nOrigID];

            return null;
        }
    }
}
