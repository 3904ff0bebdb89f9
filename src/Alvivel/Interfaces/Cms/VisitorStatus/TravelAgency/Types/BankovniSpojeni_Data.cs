/*
 * Holds account and bank strings, IBAN, SWIFT and a nullable AdresaID as plain settable
 * properties, with no validation, formatting or emptiness check.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class BankovniSpojeni_Data : I_BankovniSpojeni_Data
    {
        #region Property

        public string NazevUctu { get; set; }
        public string PredcisliUctu { get; set; }
        public string CisloUctu { get; set; }
        public string KodBanky { get; set; }
        public string NazevBanky { get; set; }
        public int? AdresaID { get; set; }
        public string IBAN { get; set; }
        public string SWIFT { get; set; }

        #endregion
    }
}
