/*
 * Exposes five child contracts through get-only properties, so none of them can be assigned
 * through this interface. Each is paired with a Create_ method that returns the same type, plus a
 * string-returning NonemptyObject.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

public interface I_SubjektShell_Data
{
    I_Subjekt_Data Subjekt { get; }
    I_Adresa_Data Adresa { get; }
    I_Kontakt_Data Kontakt { get; }
    I_BankovniSpojeniShell_Data BankovniSpojeniShell { get; }
    I_LoginAccount_Data LoginAccount { get; }
    I_Subjekt_Data Create_Subjekt();
    I_Adresa_Data Create_Adresa();
    I_Kontakt_Data Create_Kontakt();
    I_BankovniSpojeniShell_Data Create_BankovniSpojeniShell();
    I_LoginAccount_Data Create_LoginAccount();
    string NonemptyObject();
}
