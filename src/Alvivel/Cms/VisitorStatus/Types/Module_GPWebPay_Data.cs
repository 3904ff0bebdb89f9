/*
 * Holds a GPWebPay module's payment-request list, created on demand.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.Types;

namespace Alvivel.Cms.VisitorStatus.Types
{
    internal class Module_GPWebPay_Data : Alvivel.Interfaces.Cms.VisitorStatus.Types.I_Module_GPWebPay_Data 
    {
        public I_ListPaymentRequests_Data ListPaymentRequests { get; set; }

        /// <summary>
        /// Creates a ListPaymentRequests_Data only when none is set; an existing instance is
        /// returned unchanged.
        /// </summary>
        public I_ListPaymentRequests_Data Ensure_ListPaymentRequests()
        {
            if (this.ListPaymentRequests == null)
                this.ListPaymentRequests = new ListPaymentRequests_Data();
            return this.ListPaymentRequests;
        }
    }
}
