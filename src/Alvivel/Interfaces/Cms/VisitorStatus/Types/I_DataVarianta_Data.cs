/*
 * Exposes the item array through a get-only property with no add method, so the array cannot be
 * replaced or grown through this interface. VariantaID stays settable and nullable.
 */
using System.Runtime.CompilerServices;

namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_DataVarianta_Data
{
    I_DataVariantaPolozka_Data[] DataVariantaPolozky { get; }
    int? VariantaID { get; set; }
    string NonemptyObject();
}
