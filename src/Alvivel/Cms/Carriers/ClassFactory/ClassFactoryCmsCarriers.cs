/*
 * Maps a carrier type enum value to its cached manager, and adds every enum member that the
 * carrier-type store does not yet hold.
 */
using Alvivel.Interfaces.Cms;
using Alvivel.Interfaces.Cms.Carriers;
using Alvivel.Interfaces.Cms.Carriers.BO;
using Alvivel.Interfaces.Cms.Carriers.DO;
using System;

namespace Alvivel.Cms.Carriers.ClassFactory
{
    partial class ClassFactoryCmsCarriers : IClassFactoryCmsCarriers
    {
        #region public methods
        /// <summary>
        /// Only the three members handled below yield a manager. Every other value falls to the
        /// default branch and gets null, so callers have to expect null.
        /// </summary>
        public ICarrierManager GetCarrierManager(ETypDopravce carrierType)
        {
            switch (carrierType)
            {
                case ETypDopravce.PPL_Doruceni_na_adresu:
                    return PPL_DeliveryToAddress;

                case ETypDopravce.PPL_ParcelBox:
                    return PPL_ParcelBox;

                case ETypDopravce.PPL_ParcelShop:
                    return PPL_ParcelShop;

                default:
                    break;
            }
            return null;
        }

        public void UpdateCarrierTypes(ICarrierTypesDataObject dataObject)
        {
            // Enum.GetValues lists every declared member, so a member added to the enum is created
            // on the next call. Members already stored are skipped, so a repeated call adds
            // nothing new.
            var enumValues = Enum.GetValues(typeof(ETypDopravce));
            foreach (var enumValue in enumValues)
            {
                if (dataObject.CarrierTypeExistsInDB((ETypDopravce)enumValue))
                    continue;
                dataObject.CreateCarrierType((ETypDopravce)enumValue);
            }
        }
        #endregion public methods
    }
}
