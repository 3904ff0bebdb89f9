/*
 * Each GetCollectionAll call runs SelectAll for ImageVersion records and wraps the result in a new
 * collection grouped by MasterID.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShopCore.DataEx.Modules.EShop.Produkty.BO
{
    public class ImageVersionManager
    {
        private readonly IDataManager _dataSource;

        public ImageVersionManager(IDataManager dataSource)
        {
            _dataSource = dataSource;
        }

        public ImageVersionCollection GetCollectionAll()
        {
            var imageVersions = _dataSource.SelectAll<ImageVersion>();
            return new ImageVersionCollection(imageVersions);
        }
    }
}
