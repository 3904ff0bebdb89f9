/*
 * Holds an address as four settable strings and a nullable CountryID. It has no logic, so any mix
 * of null values is accepted.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class Adresa_Data : I_Adresa_Data
    {
        #region Property

        public string Ulice { get; set; }
        public string CisloPopisne { get; set; }
        public string Obec { get; set; }
        public string PSC { get; set; }
        public int? CountryID { get; set; }

        #endregion
    }
}
