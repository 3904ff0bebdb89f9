/*
 * Holds HotelID, RezervacniJednotkaID and TypApartmanuID as nullable IDs and CisloApartmanu as a
 * string, which can therefore hold letters.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_CKApartman_Data
    {
        int?        HotelID                 { get; set; }
        int?        RezervacniJednotkaID    { get; set; }
        int?        TypApartmanuID          { get; set; }
        string      CisloApartmanu          { get; set; }
        
        string NonemptyObject();
    }
}
