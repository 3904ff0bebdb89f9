/*
 * The list is a settable reference, so it can be replaced or set to null.
 * Ensure_ListObjednavkaPaymentRequestID returns the same List<int> type.
 */
using System.Collections.Generic;

namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_ListPaymentRequests_Data
{
    List<int> ListObjednavkaPaymentRequestID { get; set; }
    List<int> Ensure_ListObjednavkaPaymentRequestID();
}
