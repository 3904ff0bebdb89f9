/*
 * Holds a nullable item ID and a nullable decimal Count, so a count can have a fraction or be left
 * unset.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_DataVariantaPolozka_Data
{
    int? ProduktVariantaPolozkaID { get; set; }
    decimal? Count { get; set; }
    string NonemptyObject();
}
