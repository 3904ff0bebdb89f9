/*
 * Holds the values for one CurrencyID of the Cena identified by CenaID. CenaBezDPH and CenaSDPH
 * are separate nullable decimals, and DphID and ZaokrouhleniID are references by ID.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_CenaJedneMeny_Data
    {
        int?        CenaID                  { get; set; }
        int?        CurrencyID              { get; set; }
        int?        DphID                   { get; set; }
        int?        ZaokrouhleniID          { get; set; }
        decimal?    CenaBezDPH              { get; set; }
        decimal?    CenaSDPH                { get; set; }
        
        string NonemptyObject();
    }
}
