/*
 * Holds one Platba: Datum, CurrencyID, a decimal Castka, the VS, SS and KS strings, and SubjektID,
 * FakturaID, ObjednavkaID and TypPlatbyID. All of them are nullable. ObjednavkaShell_Data checks
 * each entry of ArrPlatby with NonemptyObject.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class Platba_Data : I_Platba_Data
    {
        #region Property

        public DateTime? Datum { get; set; }
        public int? CurrencyID { get; set; }
        public decimal? Castka { get; set; }
        public string VS { get; set; }
        public string SS { get; set; }
        public string KS { get; set; }
        public int? SubjektID { get; set; }
        public int? FakturaID { get; set; }
        public int? ObjednavkaID { get; set; }
        public int? TypPlatbyID { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Returns "Platba_Data" at the first non-null field and null otherwise. Castka = 0m counts
        /// as set, and no relation between Castka and CurrencyID is checked.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.Datum != null) return (nameof(Platba_Data));
            if (this.CurrencyID != null) return (nameof(Platba_Data));
            if (this.Castka != null) return (nameof(Platba_Data));
            if (this.VS != null) return (nameof(Platba_Data));
            if (this.SS != null) return (nameof(Platba_Data));
            if (this.KS != null) return (nameof(Platba_Data));
            if (this.SubjektID != null) return (nameof(Platba_Data));
            if (this.FakturaID != null) return (nameof(Platba_Data));
            if (this.ObjednavkaID != null) return (nameof(Platba_Data));
            if (this.TypPlatbyID != null) return (nameof(Platba_Data));
            return null;
        }
        #endregion
    }
}
