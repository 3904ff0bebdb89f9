/*
 * Holds one lazily created carrier manager for each of the carrier's three delivery options:
 * delivery to an address, parcel box and parcel shop. Each property builds its service object on
 * first read, stores it in its backing field and returns that same instance on every later read.
 * Any state kept inside a manager is therefore shared by all callers of one factory object.
 */
using Alvivel.Interfaces.Cms;
using Alvivel.Interfaces.Cms.Carriers;
using Alvivel.Interfaces.Cms.Carriers.BO;
using Alvivel.Interfaces.Cms.Carriers.DO;

namespace Alvivel.Cms.Carriers.ClassFactory
{
    partial class ClassFactoryCmsCarriers : IClassFactoryCmsCarriers
    {
        #region PPL
        #region private variables
        /// <summary>
        /// These backing fields stay null until the matching property is first read.
        /// </summary>
        ICarrierManager _ppl_DeliveryToAddress;
        ICarrierManager _ppl_ParcelBox;
        ICarrierManager _ppl_ParcelShop;
        #endregion private variables
        #region public properties

        public ICarrierManager PPL_DeliveryToAddress
        {
            get
            {
                if (_ppl_DeliveryToAddress == null)
                    _ppl_DeliveryToAddress = new Carriers.PPL.Services.PPL_DeliveryToAddress();
                return _ppl_DeliveryToAddress;
            }
        }

        public ICarrierManager PPL_ParcelBox
        {
            get
            {
                if (_ppl_ParcelBox == null)
                    _ppl_ParcelBox = new Carriers.PPL.Services.PPL_ParcelBox();
                return _ppl_ParcelBox;
            }
        }

        public ICarrierManager PPL_ParcelShop
        {
            get
            {
                if (_ppl_ParcelShop == null)
                    _ppl_ParcelShop = new Carriers.PPL.Services.PPL_ParcelShop();
                return _ppl_ParcelShop;
            }
        }
        #endregion public properties
        #endregion PPL
    }
}
