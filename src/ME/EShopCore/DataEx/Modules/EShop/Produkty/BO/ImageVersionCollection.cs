/*
 * Groups image versions by MasterID and, for an original image, returns all of its versions or
 * picks the single version to use.
 */
using ME.EShop.DataEx;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME.EShopCore.DataEx.Modules.EShop.Produkty.BO
{
    public class ImageVersionCollection
    {
        public ImageVersion[] All;
        private ILookup<int, ImageVersion> _lookupByMasterID;

        /// <summary>
        /// Built from All on first use and then kept, so changes to the public All array after that
        /// are not seen.
        /// </summary>
        private ILookup<int, ImageVersion> LookupByMasterID
        {
            get
            {
                if (_lookupByMasterID == null)
                    _lookupByMasterID = All.ToLookup(a => a.MasterID, a => a);

                return _lookupByMasterID;
            }
        }

        public ImageVersionCollection(IEnumerable<ImageVersion> all)
        {
            if (all == null) throw new ArgumentNullException(nameof(all));
            All = all.ToArray();
        }

        /// <summary>
        /// An original with no versions yields an empty array, because an ILookup returns an empty
        /// group for a missing key.
        /// </summary>
        public ImageVersion[] GetForImageOriginal(ImageOriginal imageOriginal)
        {
            if (imageOriginal == null) throw new ArgumentNullException(nameof(imageOriginal));
            return LookupByMasterID[imageOriginal.ID].ToArray();
        }

        /// <summary>
        /// Returns the first version whose TrueWidth and TrueHeight match the original, or else the
        /// widest, keeping the earliest on ties. Example: for an 800x600 original with versions
        /// 400x300 and 1200x900, 1200x900 wins. Returns null when there are no versions.
        /// </summary>
        public ImageVersion GetBestForImageOriginal(ImageOriginal imageOriginal)
        {
            if (imageOriginal == null) throw new ArgumentNullException(nameof(imageOriginal));

            ImageVersion[] imageVersions = GetForImageOriginal(imageOriginal);

            ImageVersion bestImageVersion = null;

            foreach (var iv in imageVersions)
            {
                if (iv.TrueWidth == imageOriginal.Width && iv.TrueHeight == imageOriginal.Height)
                    return iv;

                if (bestImageVersion == null)
                {
                    bestImageVersion = iv;
                }
                else if (bestImageVersion.TrueWidth < iv.TrueWidth)
                    bestImageVersion = iv;
            }

            return bestImageVersion;
        }
    }
}
