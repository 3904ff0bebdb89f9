/*
 * Holds SubjektID, DatumNarozeni and seven string fields, all nullable. NonemptyObject reports
 * whether any of them is set, and OsobaShell_Data checks it first.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class Osoba_Data : I_Osoba_Data
    {
        #region Property

        public int? SubjektID { get; set; }
        public string Jmeno { get; set; }
        public string Prijmeni { get; set; }
        public string DruheJmeno { get; set; }
        public DateTime? DatumNarozeni { get; set; }
        public string CisloCestovnihoDokladu { get; set; }
        public string TitulPred { get; set; }
        public string TitulZa { get; set; }
        public string Osloveni { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Returns "Osoba_Data" at the first non-null field. Example: a record with only Osloveni
        /// set fails eight checks and returns at the ninth, while an all-null record returns null.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.SubjektID != null) return (nameof(Osoba_Data));
            if (this.Jmeno != null) return (nameof(Osoba_Data));
            if (this.Prijmeni != null) return (nameof(Osoba_Data));
            if (this.DruheJmeno != null) return (nameof(Osoba_Data));
            if (this.DatumNarozeni != null) return (nameof(Osoba_Data));
            if (this.CisloCestovnihoDokladu != null) return (nameof(Osoba_Data));
            if (this.TitulPred != null) return (nameof(Osoba_Data));
            if (this.TitulZa != null) return (nameof(Osoba_Data));
            if (this.Osloveni != null) return (nameof(Osoba_Data));
            return null;
        }
        #endregion
    }
}
