/*
 * Holds the values of one ObjednavkaEx record: type, status and delivery IDs, several dates,
 * CustomerID, the Neodeslano flag, Poznamka and further IDs. All of them are nullable, so an unset
 * value stays distinct from a default one. ObjednavkaShell_Data makes NonemptyObject its first
 * check.
 */
using System;

using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class ObjednavkaEx_Data : I_ObjednavkaEx_Data
    {
        #region Property

        public int? TypObjednavkyID { get; set; }
        public int? TypDopravyID { get; set; }
        public int? DodaciAdresaFirmaID { get; set; }
        public DateTime? DatumObjednani { get; set; }
        public DateTime? TerminDodani { get; set; }
        public DateTime? TerminDodani2 { get; set; }
        public int? CustomerID { get; set; }
        public DateTime? DatumVytvoreni { get; set; }
        public bool? Neodeslano { get; set; }
        public int? StavObjednavkyID { get; set; }
        public int? ZpusobDodaniID { get; set; }
        public string Poznamka { get; set; }
        public int? ModuleNamedID { get; set; }
        public int? TypPlatbyID { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Returns "ObjednavkaEx_Data", the nameof result, at the first non-null field. It returns
        /// null only when all 14 properties are unset.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.TypObjednavkyID != null) return (nameof(ObjednavkaEx_Data));
            if (this.TypDopravyID != null) return (nameof(ObjednavkaEx_Data));
            if (this.DodaciAdresaFirmaID != null) return (nameof(ObjednavkaEx_Data));
            if (this.DatumObjednani != null) return (nameof(ObjednavkaEx_Data));
            if (this.TerminDodani != null) return (nameof(ObjednavkaEx_Data));
            if (this.TerminDodani2 != null) return (nameof(ObjednavkaEx_Data));
            if (this.CustomerID != null) return (nameof(ObjednavkaEx_Data));
            if (this.DatumVytvoreni != null) return (nameof(ObjednavkaEx_Data));
            // Neodeslano = false is still non-null, so a record whose only value is this flag
            // counts as filled.
            if (this.Neodeslano != null) return (nameof(ObjednavkaEx_Data));
            if (this.StavObjednavkyID != null) return (nameof(ObjednavkaEx_Data));
            if (this.ZpusobDodaniID != null) return (nameof(ObjednavkaEx_Data));
            // An empty Poznamka counts as content, since only null is tested.
            if (this.Poznamka != null) return (nameof(ObjednavkaEx_Data));
            if (this.ModuleNamedID != null) return (nameof(ObjednavkaEx_Data));
            if (this.TypPlatbyID != null) return (nameof(ObjednavkaEx_Data));
            return null;
        }
        #endregion
    }
}
