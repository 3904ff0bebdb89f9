/*
 * Holds the fields of one Oznameni entry, including Email. NonemptyObject reports whether any
 * field is set, and CKRezervaceShell_Data calls it for each entry of its Oznameni list.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class CKRezervaceOznameni_Data : I_CKRezervaceOznameni_Data
    {
        #region Property

        public int? CKRezervaceID { get; set; }
        public int? TypOznameniID { get; set; }
        public int? VystavilUserID { get; set; }
        public string Email { get; set; }
        public DateTime? DatumVystaveni { get; set; }
        #endregion
        #region NonemptyObject()

        /// <summary>
        /// Returns "CKRezervaceOznameni" at the first non-null field and null otherwise. An empty
        /// Email string is not null and therefore counts as content.
        /// </summary>
        public string NonemptyObject()
        {
            if (this.CKRezervaceID != null) return ("CKRezervaceOznameni");
            if (this.TypOznameniID != null) return ("CKRezervaceOznameni");
            if (this.VystavilUserID != null) return ("CKRezervaceOznameni");
            if (this.Email != null) return ("CKRezervaceOznameni");
            if (this.DatumVystaveni != null) return ("CKRezervaceOznameni");
            return null;
        }
        #endregion
    }
}
