/*
 * Doplnky and Varianty are get-only arrays, which cannot grow, so through this contract a Doplnek
 * is added only with Add_Doplnek, and Varianty has no add method at all.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_ZboziSDoplnkyAVariantami_Data
{
    I_DataDoplnek_Data[] Doplnky { get; }
    I_DataVarianta_Data[] Varianty { get; }
    I_DataDoplnek_Data[] Ensure_Doplnky();
    I_DataDoplnek_Data Add_Doplnek();
    int? Produkt_ID { get; set; }
    int? Verze_ID { get; set; }
    string NonemptyObject();
}
