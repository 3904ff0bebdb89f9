/*
 * Links one Osoba to one Firma through nullable IDs and adds PoziceVeFirme as text and Poradi as
 * an int?.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_FirmaKontaktniOsoba_Data
    {
        int? OsobaID { get; set; }
        int? FirmaID { get; set; }
        string PoziceVeFirme { get; set; }
        int? Poradi { get; set; }

        string NonemptyObject();
    }
}
