/*
 * Holds one address as four strings plus a nullable CountryID; every field is settable and the
 * type declares no methods.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_Adresa_Data
    {
        string Ulice { get; set; }
        string CisloPopisne { get; set; }
        string Obec { get; set; }
        string PSC { get; set; }
        int? CountryID { get; set; }
    }
}
