/*
 * Holds CenaID, CurrencyID, DphID, ZaokrouhleniID and the CenaBezDPH and CenaSDPH amounts as
 * nullable values. No relation between the two amounts is computed or checked here.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class CenaJedneMeny_Data : I_CenaJedneMeny_Data
    {
        #region Property

        public int? CenaID { get; set; }
        public int? CurrencyID { get; set; }
        public int? DphID { get; set; }
        public int? ZaokrouhleniID { get; set; }
        public decimal? CenaBezDPH { get; set; }
        public decimal? CenaSDPH { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// nameof yields the literal "CenaJedneMeny_Data", so the label follows a rename of the
        /// class. It is returned at the first non-null field, and null is returned otherwise.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.CenaID != null) return (nameof(CenaJedneMeny_Data));
            if (this.CurrencyID != null) return (nameof(CenaJedneMeny_Data));
            if (this.DphID != null) return (nameof(CenaJedneMeny_Data));
            if (this.ZaokrouhleniID != null) return (nameof(CenaJedneMeny_Data));
            if (this.CenaBezDPH != null) return (nameof(CenaJedneMeny_Data));
            if (this.CenaSDPH != null) return (nameof(CenaJedneMeny_Data));
            return null;
        }
        #endregion
    }
}
