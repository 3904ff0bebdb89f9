/*
 * Carries four nullable integer IDs and a string-returning NonemptyObject, with no object
 * references.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_CustomerInfoEx_Data
{
    int? CustomerID { get; set; }
    int? LoginAccountID { get; set; }
    int? OsobaShellID { get; set; }
    int? AAPracovnikID { get; set; }
    string NonemptyObject();
}
