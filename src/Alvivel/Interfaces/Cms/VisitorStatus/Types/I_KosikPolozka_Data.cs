/*
 * Pairs a get-only ZboziSDoplnkyAVariantami with an Ensure_ method that returns the same type,
 * plus a nullable decimal Pocet.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_KosikPolozka_Data
{
    I_ZboziSDoplnkyAVariantami_Data ZboziSDoplnkyAVariantami { get; }
    I_ZboziSDoplnkyAVariantami_Data Ensure_ZboziSDoplnkyAVariantami();
    decimal? Pocet { get; set; }
    string NonemptyObject();
}
