/*
 * Holds a Firma's text fields Nazev, IC, DIC and ObchodniRejstrik, plus Jmeno and Prijmeni. It
 * links to its Subjekt only through the nullable SubjektID, the one field that is not a string.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_Firma_Data
    {
        int?    SubjektID               { get; set; }
        string  Nazev                   { get; set; }
        string  IC                      { get; set; }
        string  DIC                     { get; set; }
        string  ObchodniRejstrik        { get; set; }
        string  Jmeno                   { get; set; }
        string  Prijmeni                { get; set; }
        
        string NonemptyObject();
    }
}
