/*
 * Holds two parallel sets of name and address strings, the second prefixed Dodaci, plus company,
 * ID and note strings.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_Address_Data
{
    string Jmeno { get; set; }
    string Prijmeni { get; set; }
    string Ulice { get; set; }
    string CisloPopisne { get; set; }
    string Obec { get; set; }
    string PSC { get; set; }
    string Telefon { get; set; }
    string Email { get; set; }
    string DodaciAdresaNadpis { get; set; }
    /// <summary>
    /// This and NakupujiProFirmu are bool?, so they have three states, and any code that reads them
    /// must decide how null is treated next to false.
    /// </summary>
    bool? JinaDodaciAdresa { get; set; }
    string DodaciJmeno { get; set; }
    string DodaciPrijmeni { get; set; }
    string DodaciUlice { get; set; }
    string DodaciCisloPopisne { get; set; }
    string DodaciObec { get; set; }
    string DodaciPSC { get; set; }
    string DodaciFirma { get; set; }
    bool? NakupujiProFirmu { get; set; }
    string Firma { get; set; }
    string IC { get; set; }
    string DIC { get; set; }
    string Poznamka { get; set; }
}
