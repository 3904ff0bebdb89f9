/*
 * Each GetCollectionAll call runs SelectAll for HodnotaVyctova records and wraps the result in a
 * new collection for lookups by ID.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShopCore.DataEx.Modules.EShop.Produkty.BO
{
    public class HodnotaVyctovaManager
    {
        private readonly IDataManager _dataSource;

        public HodnotaVyctovaManager(IDataManager dataSource)
        {
            _dataSource = dataSource;
        }

        public HodnotaVyctovaCollection GetCollectionAll()
        {
            var hodnoty = _dataSource.SelectAll<HodnotaVyctova>();
            return new HodnotaVyctovaCollection(hodnoty);
        }
    }
}
