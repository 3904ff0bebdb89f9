/*
 * Uses the same pairing of a settable property and an Ensure_ method as
 * I_ListPaymentRequests_Data, one level up.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_Module_GPWebPay_Data
{
    I_ListPaymentRequests_Data ListPaymentRequests { get; set; }
    I_ListPaymentRequests_Data Ensure_ListPaymentRequests();
}
