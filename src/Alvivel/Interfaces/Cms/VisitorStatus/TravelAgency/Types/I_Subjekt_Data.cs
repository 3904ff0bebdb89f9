/*
 * Refers to related records only by nullable integer IDs and has one string note, so no related
 * object can be reached through this contract.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

public interface I_Subjekt_Data
{
    int? TypSubjektuID { get; set; }
    int? LoginAccountID { get; set; }
    int? AdresaID { get; set; }
    int? KontaktID { get; set; }
    int? BankovniSpojeniID { get; set; }
    string Poznamka { get; set; }
}
