/*
 * Holds a subject's type, linked record IDs and note as plain settable values.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class Subjekt_Data : I_Subjekt_Data
    {
        public int? TypSubjektuID { get; set; }
        public int? LoginAccountID { get; set; }
        public int? AdresaID { get; set; }
        public int? KontaktID { get; set; }
        public int? BankovniSpojeniID { get; set; }
        public string Poznamka { get; set; }
    }
}
