/*
 * Holds one Polozka of an ObjednavkaEx, linked through ObjednavkaID. It has a Nazev, a decimal?
 * Pocet that allows fractions, and its two unit prices as IDs rather than objects.
 */
using System.Security.Cryptography;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_ObjednavkaExPolozka_Data
    {
        int? ObjednavkaID { get; set; }
        int? TypPolozkyID { get; set; }
        string Nazev { get; set; }
        int? JednotkovaCenaProdejID { get; set; }
        int? JednotkovaCenaNakupID { get; set; }
        decimal? Pocet { get; set; }
        int? DatovySouborID { get; set; }
        int? CopyCentrumProjektID { get; set; }

        string NonemptyObject();
    }
}
