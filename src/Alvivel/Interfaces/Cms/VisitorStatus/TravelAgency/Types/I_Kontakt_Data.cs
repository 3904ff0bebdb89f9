/*
 * Holds thirteen independent settable strings: five Email, three Telefon, three Mobil, one Fax and
 * one Web. Because the slots are numbered fields rather than a list, the maximum per kind is fixed
 * by the type, and Email3 to Email5 are declared after Web.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_Kontakt_Data
    {
        string Email1       { get; set; }                    
        string Email2       { get; set; }                    
        string Telefon1     { get; set; } 
        string Telefon2     { get; set; }
        string Telefon3     { get; set; }
        string Mobil1       { get; set; }
        string Mobil2       { get; set; }
        string Mobil3       { get; set; }
        string Fax          { get; set; }
        string Web          { get; set; }
        string Email3       { get; set; }
        string Email4       { get; set; }
        string Email5       { get; set; }
    }
}
