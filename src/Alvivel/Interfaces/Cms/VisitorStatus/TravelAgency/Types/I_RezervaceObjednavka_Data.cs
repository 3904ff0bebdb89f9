/*
 * Links one Rezervace to one Objednavka through two nullable IDs.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_RezervaceObjednavka_Data
    {
        int?        RezervaceID     { get; set; }
        int?        ObjednavkaID    { get; set; }
        
        string NonemptyObject();
    }
}
