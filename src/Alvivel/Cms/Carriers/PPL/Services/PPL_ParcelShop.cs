/*
 * Describes the carrier's parcel-shop option with a fixed name, identifier and icon, and flags
 * that it needs the address-picking widget. Its widget HTML comes from the base builder, limited
 * to Czechia and preset to one filter, giving data-countries="cz" and
 * data-initialfilters="ParcelShop".
 */
using Alvivel.Interfaces.Cms.Carriers.BO;
using Alvivel.Interfaces.Cms.Carriers.DO;
using Alvivel.Interfaces.Cms.Carriers.PPL.Enums;

namespace Alvivel.Cms.Carriers.PPL.Services
{
    class PPL_ParcelShop : PPL_Base, ICarrierManager
    {
        public string UserName { get => "PPL - Parcelshop"; }
        public string UniqueIdentifier { get => "PPL_ParcelShop"; }
        public string CarrierTypeIconPath { get => "/glm/module/eshop/icons/ppl-parcelshop.png"; }
        public bool NeedsAddressPickingWidget { get => true; }
        public bool DeliversAbroad { get => false; }

        public string GetWidgetCodeForHtmlBody()
        {
            var filters = new EPPL_Filter[] { EPPL_Filter.ParcelShop };
            return base.GetWidgetCodeForHtmlBody(new EPPL_Country[] { EPPL_Country.Czechia }, Filters: filters);
        }
    }
}
