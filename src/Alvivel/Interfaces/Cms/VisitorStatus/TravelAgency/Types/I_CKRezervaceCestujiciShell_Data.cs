/*
 * Wraps one Cestujici record together with its OsobaShell. Both properties are get-only, so parts
 * come from Create_Cestujici and Create_OsobaShell.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_CKRezervaceCestujiciShell_Data
    {
        I_CKRezervaceCestujici_Data Cestujici { get; }
        I_OsobaShell_Data           OsobaShell { get; }
        
        I_CKRezervaceCestujici_Data Create_Cestujici();
        I_OsobaShell_Data           Create_OsobaShell();

        string NonemptyObject();
    }
}
