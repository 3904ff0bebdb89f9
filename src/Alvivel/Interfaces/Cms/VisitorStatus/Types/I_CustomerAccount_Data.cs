/*
 * Adds only AccountName to I_Address_Data, so every implementer also carries all the address
 * members.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_CustomerAccount_Data : I_Address_Data
{
    string AccountName { get; set; }
}
