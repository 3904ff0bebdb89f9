/*
 * Holds a list of payment-request IDs, created on demand.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.Types;
using System.Collections.Generic;

namespace Alvivel.Cms.VisitorStatus.Types
{
    internal class ListPaymentRequests_Data : Alvivel.Interfaces.Cms.VisitorStatus.Types.I_ListPaymentRequests_Data 
    {
        public List<int> ListObjednavkaPaymentRequestID { get; set; }

        /// <summary>
        /// Creates the list once if it is null and returns that same list, so callers can add to it
        /// directly.
        /// </summary>
        public List<int> Ensure_ListObjednavkaPaymentRequestID()
        {
            if (this.ListObjednavkaPaymentRequestID == null)
                this.ListObjednavkaPaymentRequestID = new List<int>();
            return this.ListObjednavkaPaymentRequestID;
        }
    }
}
