/*
 * Describes the carrier's delivery-to-address option: a fixed display name, identifier and icon
 * path, no address-picking widget and no delivery abroad. No pickup point is chosen for this
 * option, so asking it for widget HTML throws NotSupportedException.
 */
using Alvivel.Interfaces.Cms.Carriers.BO;
using Alvivel.Interfaces.Cms.Carriers.DO;
using Alvivel.Interfaces.Cms.Carriers.PPL.Enums;
using System;

namespace Alvivel.Cms.Carriers.PPL.Services
{
    class PPL_DeliveryToAddress : PPL_Base, ICarrierManager
    {
        public string UserName { get => "PPL - doručení na adresu"; }
        public string UniqueIdentifier { get => "PPL_DeliveryToAddress"; }
        public string CarrierTypeIconPath { get => "/glm/module/eshop/icons/ppl.png"; }
        public bool NeedsAddressPickingWidget { get => false; }
        public bool DeliversAbroad { get => false; }

        public string GetWidgetCodeForHtmlBody()
        {
            throw new NotSupportedException();
        }
    }
}
