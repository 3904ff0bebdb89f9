/*
 * Holds four nullable document fields. Its NonemptyObject is called by CKRezervaceShell_Data for
 * each entry while scanning the Dokumenty list.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class CKRezervaceDokument_Data : I_CKRezervaceDokument_Data
    {
        #region Property

        public int? CKRezervaceID { get; set; }
        public int? TypDokumentuID { get; set; }
        public int? VystavilUserID { get; set; }
        public DateTime? DatumVystaveni { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// The first non-null field short-circuits to "CKRezervaceDokument". Null means all four
        /// are unset, as in a fresh instance from Add_Dokument.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.CKRezervaceID != null) return ("CKRezervaceDokument");
            if (this.TypDokumentuID != null) return ("CKRezervaceDokument");
            if (this.VystavilUserID != null) return ("CKRezervaceDokument");
            if (this.DatumVystaveni != null) return ("CKRezervaceDokument");
            return null;
        }
        #endregion
    }
}
