/*
 * Pairs a BankovniSpojeni with an Adresa. Both properties are read-only, so new parts come from
 * Create_BankovniSpojeni and Create_Adresa rather than from assignment.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_BankovniSpojeniShell_Data
    {
        I_BankovniSpojeni_Data BankovniSpojeni { get; }
        I_Adresa_Data          Adresa { get; }

        I_BankovniSpojeni_Data Create_BankovniSpojeni();
        I_Adresa_Data          Create_Adresa();
    }
}
