/*
 * Pairs an Osoba with its SubjektShell. Both properties are get-only, so new parts come from
 * Create_Osoba and Create_SubjektShell.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_OsobaShell_Data
    {
        I_Osoba_Data                Osoba { get; }
        I_SubjektShell_Data         SubjektShell { get; }
        
        I_Osoba_Data Create_Osoba();
        I_SubjektShell_Data Create_SubjektShell();

        string NonemptyObject();
    }
}
