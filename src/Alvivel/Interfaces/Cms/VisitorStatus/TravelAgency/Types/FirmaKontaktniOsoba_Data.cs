/*
 * Links OsobaID and FirmaID with PoziceVeFirme and Poradi, all nullable. NonemptyObject reports
 * whether any of them is set.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class FirmaKontaktniOsoba_Data : I_FirmaKontaktniOsoba_Data
    {
        #region Property

        public int? OsobaID { get; set; }
        public int? FirmaID { get; set; }
        public string PoziceVeFirme { get; set; }
        public int? Poradi { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Returns "FirmaKontaktniOsoba_Data" through nameof at the first non-null field. Poradi =
        /// 0 is non-null and counts, so only a record with all four fields null yields null.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.OsobaID != null) return (nameof(FirmaKontaktniOsoba_Data));
            if (this.FirmaID != null) return (nameof(FirmaKontaktniOsoba_Data));
            if (this.PoziceVeFirme != null) return (nameof(FirmaKontaktniOsoba_Data));
            if (this.Poradi != null) return (nameof(FirmaKontaktniOsoba_Data));
            return null;
        }
        #endregion
    }
}
