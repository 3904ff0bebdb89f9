/*
 * Each GetCollectionAll call runs SelectAll for ImageOriginal records and wraps the result in a
 * new collection for lookups by ID.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShopCore.DataEx.Modules.EShop.Produkty.BO
{
    public class ImageOriginalManager
    {
        private readonly IDataManager _dataSource;

        public ImageOriginalManager(IDataManager dataSource)
        {
            _dataSource = dataSource;
        }

        public ImageOriginalCollection GetCollectionAll()
        {
            var originalImages = _dataSource.SelectAll<ImageOriginal>();
            return new ImageOriginalCollection(originalImages);
        }
    }
}
