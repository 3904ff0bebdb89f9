/*
 * Pairs an OsobaShell with its FirmaKontaktniOsoba link record; both properties are settable.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_FirmaKontaktniOsobaShell_Data
    {
        I_OsobaShell_Data OsobaShell { get; set; }
        I_FirmaKontaktniOsoba_Data Fko { get; set; }

        string NonemptyObject();
    }
}
