/*
 * Loads all Hodnota records into a HodnotaCollection and decides whether a value counts as empty
 * from the type of the property it belongs to.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;
using System;

namespace ME.EShopCore.DataEx.Modules.EShop.Produkty.BO
{
    public class HodnotaManager
    {
        private readonly IDataManager _dataSource;

        public HodnotaManager(IDataManager dataSource)
        {
            _dataSource = dataSource;
        }

        public HodnotaCollection GetCollectionAll()
        {
            var hodnoty = _dataSource.SelectAll<Hodnota>();
            return new HodnotaCollection(hodnoty);
        }


        /// <summary>
        /// Looks up the property by hodnota.VlastnostID; an unknown ID throws
        /// ArgumentOutOfRangeException. Enum, integer and decimal values are never empty. A date is
        /// empty without a value, and text is empty when null or "". Any other type throws
        /// NotImplementedException.
        /// </summary>
        public static bool IsEmpty(IHodnotaCommon hodnota, VlastnostCollection vlastnostCollection)
        {
            if (hodnota == null) throw new ArgumentNullException(nameof(hodnota));
            if (vlastnostCollection == null) throw new ArgumentNullException(nameof(vlastnostCollection));

            Vlastnost vlastnost = vlastnostCollection.GetByID(hodnota.VlastnostID);
            if (vlastnost == null) throw new ArgumentOutOfRangeException(nameof(vlastnost));

            switch (vlastnost.Typ.Typ)
            {
                case TypVlastnosti_ETyp.typEnum:
                case TypVlastnosti_ETyp.typInteger:
                case TypVlastnosti_ETyp.typDecimal:
                    return false;
                case TypVlastnosti_ETyp.typDateTime:
                    return !hodnota.HodnotaDateTimeX.HasValue;
                case TypVlastnosti_ETyp.typText:
                    return String.IsNullOrEmpty(hodnota.HodnotaText);
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
