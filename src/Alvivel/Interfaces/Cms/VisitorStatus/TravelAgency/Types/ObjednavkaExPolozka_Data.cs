/*
 * Holds ObjednavkaID, TypPolozkyID, Nazev, the JednotkovaCenaProdejID and JednotkovaCenaNakupID
 * references, a decimal Pocet and two further IDs, all nullable. ObjednavkaPolozkaShell_Data asks
 * its NonemptyObject before looking at the price shells.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class ObjednavkaExPolozka_Data : I_ObjednavkaExPolozka_Data
    {
        #region Property

        public int? ObjednavkaID { get; set; }
        public int? TypPolozkyID { get; set; }
        public string Nazev { get; set; }
        public int? JednotkovaCenaProdejID { get; set; }
        public int? JednotkovaCenaNakupID { get; set; }
        public decimal? Pocet { get; set; }
        public int? DatovySouborID { get; set; }
        public int? CopyCentrumProjektID { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Returns "ObjednavkaExPolozka_Data" at the first non-null field. Pocet = 0m is non-null,
        /// so a record whose only value is a zero Pocet still reports data.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.ObjednavkaID != null) return (nameof(ObjednavkaExPolozka_Data));
            if (this.TypPolozkyID != null) return (nameof(ObjednavkaExPolozka_Data));
            if (this.Nazev != null) return (nameof(ObjednavkaExPolozka_Data));
            if (this.JednotkovaCenaProdejID != null) return (nameof(ObjednavkaExPolozka_Data));
            if (this.JednotkovaCenaNakupID != null) return (nameof(ObjednavkaExPolozka_Data));
            if (this.Pocet != null) return (nameof(ObjednavkaExPolozka_Data));
            if (this.DatovySouborID != null) return (nameof(ObjednavkaExPolozka_Data));
            if (this.CopyCentrumProjektID != null) return (nameof(ObjednavkaExPolozka_Data));
            return null;
        }
        #endregion
    }
}
