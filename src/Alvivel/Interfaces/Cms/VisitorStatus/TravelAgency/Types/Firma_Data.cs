/*
 * Holds SubjektID and six string fields, all nullable. NonemptyObject reports whether any of them
 * is set, and FirmaShell_Data asks it first.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class Firma_Data : I_Firma_Data
    {
        #region Property

        public int? SubjektID { get; set; }
        public string Nazev { get; set; }
        public string IC { get; set; }
        public string DIC { get; set; }
        public string ObchodniRejstrik { get; set; }
        public string Jmeno { get; set; }
        public string Prijmeni { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Returns "Firma_Data" at the first non-null field, and empty strings count as set.
        /// Example: a record with only Prijmeni set fails the first six checks and returns at the
        /// seventh; a fully null record yields null.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.SubjektID != null) return (nameof(Firma_Data));
            if (this.Nazev != null) return (nameof(Firma_Data));
            if (this.IC != null) return (nameof(Firma_Data));
            if (this.DIC != null) return (nameof(Firma_Data));
            if (this.ObchodniRejstrik != null) return (nameof(Firma_Data));
            if (this.Jmeno != null) return (nameof(Firma_Data));
            if (this.Prijmeni != null) return (nameof(Firma_Data));
            return null;
        }
        #endregion
    }
}
