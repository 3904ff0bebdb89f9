/*
 * Base class that stores the data manager it is given, for derived managers to use.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace FentaNex.BO
{
    public class InfoHodnotaManager
    {
        protected readonly IDataManager _dataSource;
        public InfoHodnotaManager(IDataManager dataSource)
        {
            _dataSource = dataSource;
        }
    }
}
